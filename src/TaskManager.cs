/*
 * Only caches the GameManager on the same object at start.
 */
using UnityEngine;

public class TaskManager : MonoBehaviour {
	GameManager GM;

	void Start () {
		GM=GetComponent<GameManager>();
	}

	void Update () {

	}
	
}
