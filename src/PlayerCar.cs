/*
 * Handles the car's trigger contacts. A BikeOff zone hands control from the car to the on-foot
 * character, a CheckPoint activates an object in the current level, and a finishLine sets
 * GameManager.win. Each contact object is destroyed or deactivated, so it acts once.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {
	public GameManager GM;
	public GameObject ChildAnimals;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("BikeOff")) {
			// The character appears 3, 2, 3 world units away from the car and faces the car's
			// heading; the camera then follows the character instead.
			GM.Character[0].transform.position = transform.position + new Vector3 (3, 2, 3);
			GM.Character[0].transform.rotation = this.transform.rotation;
			GM.Character[0].SetActive (true);
			GM.JoyStick.SetActive(true);
			GM.RunFast.SetActive(true);
			GM.MainCamera.GetComponent<VehicleCamera> ().target = GM.Character [0].transform;
			GM.playerCar [0].GetComponent<Animator> ().enabled = true;
			// Drag 5 brings the abandoned car to a stop; the finish line does the same.
			this.GetComponent<Rigidbody> ().drag = 5;
			GM.ManAngle ();
			GM.levels[GM.Level-1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
			GM.rccCanvas.enabled = false;
			if(GM.Level==4)
			{
				// On level 4 only, the ChildAnimals child at the current character index is
				// hidden.
				GM.playerCar[0].GetComponent<PlayerCar>().ChildAnimals.transform.GetChild(gameplay.count).gameObject.SetActive(false);
			}
			Destroy (other.gameObject);

		}
        if (other.gameObject.CompareTag("CheckPoint"))
        {
            Destroy(other.gameObject);
            GM.levels[GM.Level-1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        }
        if (other.gameObject.CompareTag("finishLine"))
		{
            other.gameObject.SetActive(false);
            this.GetComponent<Rigidbody>().drag = 5;
            GM.win = true;
		}

	}
	
}
