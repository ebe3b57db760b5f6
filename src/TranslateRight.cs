using UnityEngine;

/// <summary>
/// Moves right at 10 units per second and forward starting at 30, slowing by 2 each second.
/// </summary>
public class TranslateRight : MonoBehaviour {
	public Transform target;
	float forwardSpeed;
	// Use this for initialization
	void Start () {
		forwardSpeed = 30f;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.right * Time.deltaTime * 10);
		transform.Translate (Vector3.forward * Time.deltaTime* forwardSpeed);
		// Forward speed reaches zero after 15 seconds and then reverses.
		forwardSpeed-=Time.deltaTime*2;
		transform.LookAt(target);
	}
}
