/*
 * Moves right at 2 per second and forward at a speed falling from 2, which hits zero after two
 * seconds, while facing target.
 */
using UnityEngine;

public class planeTransform : MonoBehaviour {
	public Transform target;
	float forwardSpeed;

	void Start () 
	{
		forwardSpeed = 2f;
	}
	
	void Update () 
	{
		transform.Translate (Vector3.right * Time.deltaTime * 2);
		transform.Translate (Vector3.forward * Time.deltaTime * forwardSpeed);
		transform.LookAt(target);
		forwardSpeed -= Time.deltaTime;
	}
}
