using UnityEngine;

/// <summary>
/// Moves the object forward in local space at a constant 2 units per second.
/// </summary>
public class ObjMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * 2);
	}
}
