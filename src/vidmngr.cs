/*
 * On the first run of Start in an app session, shows maincam for six seconds and then switches to
 * the loading canvas. The static vid flag makes later loads show the canvas at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vidmngr : MonoBehaviour {
	
	public GameObject loadingCanvas;
	public GameObject maincam;
	public static bool vid;
	// Use this for initialization
	IEnumerator Start () {
		if(!vid)
		{
			loadingCanvas.gameObject.SetActive(false);
			maincam.gameObject.SetActive(true);
			yield return new WaitForSeconds(6);
			loadingCanvas.gameObject.SetActive(true);
			maincam.gameObject.SetActive(false);
			vid = true;

		}
		else if(vid)
		{
			loadingCanvas.gameObject.SetActive(true);
			maincam.gameObject.SetActive(false);

		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
