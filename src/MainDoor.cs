/*
 * Opens the door pair animated by this object's first two children while a Player- or
 * Customer-tagged collider is inside, and closes it when such a collider leaves. closeDoor works
 * as a one-second pulse: the exit sets it and the closing coroutine clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainDoor : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {

    }
    /// <summary>
    /// Runs on every physics step while a collider is inside, so if one of two occupants leaves,
    /// the one still inside sets openDoor back to true on the next step.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Customer"))
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("openDoor", true);
            transform.GetChild(1).GetComponent<Animator>().SetBool("openDoor", true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player")|| other.gameObject.CompareTag("Customer"))
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("openDoor", false);
            transform.GetChild(0).GetComponent<Animator>().SetBool("closeDoor", true);
            transform.GetChild(1).GetComponent<Animator>().SetBool("openDoor", false);
            transform.GetChild(1).GetComponent<Animator>().SetBool("closeDoor", true);
            StartCoroutine(closing());
        }
    }
    IEnumerator closing()
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(0).GetComponent<Animator>().SetBool("closeDoor", false);
        transform.GetChild(1).GetComponent<Animator>().SetBool("closeDoor", false);
    }
}
