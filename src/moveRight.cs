/*
 * Each frame lowers both speeds before moving forward and left while facing target; forward 2 and
 * side 1 both reach zero after four seconds, then reverse.
 */
using UnityEngine;

public class moveRight : MonoBehaviour {

	public Transform target;
	float forwardSpeed;
	float sideSpeed;
	void Start () 
	{
		forwardSpeed = 2f;
		sideSpeed = 1f;
	}
	
	void Update () 
	{
		forwardSpeed -= Time.deltaTime / 2;
		sideSpeed -= Time.deltaTime / 4;
		transform.Translate (Vector3.forward * Time.deltaTime* forwardSpeed);
		transform.Translate (Vector3.left * Time.deltaTime * sideSpeed);
		transform.LookAt(target);
	}
}
