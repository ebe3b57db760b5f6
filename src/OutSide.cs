/*
 * When a Player or Uncle collider enters, plays the parent's door-in animation: openDoorIn is held
 * for four seconds, then closeDoorIn is raised for two seconds and cleared, so the door closes on
 * a timer rather than on exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OutSide : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Uncle"))
		{
			this.transform.parent.GetComponent<Animator>().SetBool("openDoorIn", true);
			StartCoroutine(ClosingDoor());
		}
	}
	IEnumerator ClosingDoor ()
	{
		yield return new WaitForSeconds(4f);
		this.transform.parent.GetComponent<Animator>().SetBool("openDoorIn", false);
		this.transform.parent.GetComponent<Animator>().SetBool("closeDoorIn", true);
		yield return new WaitForSeconds(2f);
		this.transform.parent.GetComponent<Animator>().SetBool("closeDoorIn", false);
	}
}
