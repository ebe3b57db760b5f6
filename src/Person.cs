/*
 * Turns this character's trigger contacts into level progress, choosing the effect by GM.Level,
 * the collider's tag and, on some levels, the collider's name. Hits drive Animator bools, the
 * joystick, the camera switch, buttons and car drag through the shared GameManager and LevelTastks
 * objects, and they set flags there such as win, allow and the level part flags. Longer sequences
 * run as coroutines after fixed waits. level2merge increments GM.Level only at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Person : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the Animator on this object, so an Inspector value is not kept.
    /// </summary>
    public Animator anim;
    public GameManager GM;
    public int countChecks;
    int i;
    int count;
    public GameObject temp;
    public bool rotateMe;
    public GameObject ChildBroom;
    public GameObject[] successPos;
    public LevelTastks ltasks;
    // Start is called before the first frame update
    void Start()
    {
        rotateMe = false;
        anim = GetComponent<Animator>();
        countChecks = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if(rotateMe) { 
            // Vector3.down makes this a turn of -30 degrees per second about Y, scaled by frame
            // time so the speed does not depend on frame rate.
            transform.Rotate(Vector3.down * Time.deltaTime * 30);
        }
        // Runs every frame after any spin and zeroes the X angle, so the body never pitches
        // forward or back; Y and Z are kept.
        transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
    }
    private void OnTriggerStay(Collider other)
    {
        // The sit button stays shown only while inside a "sit" trigger; OnTriggerExit hides it
        // again.
        if (other.gameObject.CompareTag("sit"))
        {
            GM.sitBtn.SetActive(true);
        }
        // OnTriggerStay repeats every physics step while overlapping, so on levels 2, 7 and 8 this
        // keeps running until the delayed destroy removes the checkpoint after 0.5 s.
        if (GM.Level == 2 && gameObject.tag == "Player" && other.gameObject.tag == "CheckPoint")
        {
            Destroy(other.gameObject, 0.5f);
            // GM.levels is indexed with Level - 1, so Level counts from 1. This shows the second
            // child of the first child of the current level object.
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }
        if (GM.Level == 7 && gameObject.tag == "Player" && other.gameObject.tag == "CheckPoint")
        {
            Destroy(other.gameObject, 0.5f);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }
        if (GM.Level == 8 && gameObject.tag == "Player" && other.gameObject.tag == "CheckPoint")
        {
            Destroy(other.gameObject, 0.5f);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }
        if(other.gameObject.CompareTag("SitOnBike"))
        {
            // Remembers the last bike seat touched in GM.temp; leaving the seat does not clear the
            // value.
            GM.temp = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("sit"))
        {
            GM.sitBtn.SetActive(false);
        }
        if(other.gameObject.CompareTag("SitOnBike"))
        {

        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("CheckPoint"))
        {
            if (GM.Level == 1)
            {

                // Level 1 seats the character at the checkpoint, switches the camera to mode 2,
                // hides the joystick and run button, shows the chat and menu buttons, and destroys
                // the checkpoint at once.
                GM.MainCamera.GetComponent<VehicleCamera>().Switch = 2;
                GM.JoyStick.SetActive(false);
                GM.JoyStick.GetComponent<EasyJoystick>().enable=false;
                GM.RunFast.SetActive(false);
                GM.Character[0].transform.position = other.transform.position + new Vector3(0,1,0);
                GM.Character[0].transform.rotation = other.transform.rotation;
                transform.position = other.transform.position;
                transform.rotation = other.transform.rotation;

                anim.SetBool("sit", true);
                ltasks.openchatbtn.SetActive(true);
                GM.openMenuBtn.SetActive(true);
                Destroy(other.gameObject);
            }
            // Level 3 opens the office door by playing its animation clip and reveals the finish
            // line.
            if (GM.Level == 3)
            {
                ltasks.officedoor.GetComponent<Animation>().Play("officedooropen");
                Destroy(other.gameObject);
                ltasks.finishline.SetActive(true);
            }
            if (GM.Level == 5)
            {
                // Level 5 picks by checkpoint name. "2" and any unmatched name each turn the
                // character to a stored checkpoint and set the next part flag, while "3" shows the
                // start-scene button instead.
                if (other.name == "2")
                {
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.Character[0].transform.rotation = ltasks.level5CheckPoint2.transform.rotation;
                    Destroy(other.gameObject,0.5f);
                    ltasks.level5Part3 = true;
                }
                else if(other.name == "3")
                {
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.Character[0].transform.rotation = ltasks.level5CheckPoint3.transform.rotation;
                    Destroy(other.gameObject,0.5f);
                    ltasks.startsceneBtn.SetActive(true);
                }
                else
                {
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.Character[0].transform.rotation = ltasks.level5CheckPoint1.transform.rotation;
                    Destroy(other.gameObject,.5f);
                    ltasks.level5Part2 = true;
                }
            }
            if (GM.Level == 6)
            {
                // Level 6 follows the same pattern but only for the names "2" and "3". Here "2"
                // uses level6CheckPoint1, and any other name does nothing in this block.
                if (other.name == "2")
                {
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.Character[0].transform.rotation = ltasks.level6CheckPoint1.transform.rotation;
                    Destroy(other.gameObject,0.5f);
                    ltasks.level6Part2 = true;
                }
                else if (other.name == "3")
                {
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.Character[0].transform.rotation = ltasks.level6CheckPoint2.transform.rotation;
                    Destroy(other.gameObject,0.5f);
                    ltasks.startsceneBtn.SetActive(true);

                }

            }
            if (GM.Level == 8)
            {
                if (other.gameObject.name == "sit")
                {
                    GM.MainCamera.GetComponent<VehicleCamera>().Switch = 2;
                    GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                    GM.RunFast.SetActive(false);
                    GM.Character[0].transform.position = other.transform.position + new Vector3(0, 1, 0);
                    GM.Character[0].transform.rotation = other.transform.rotation;
                    transform.position = other.transform.position;
                    transform.rotation = other.transform.rotation;

                    anim.SetBool("sit", true);
                    GM.openMenuBtn.SetActive(true);
                    ltasks.openchatbtn.SetActive(true);
                    Destroy(other.gameObject);
                }
                else if(other.gameObject.name == "dooropen")
                {
                    ltasks.newsRoomDoor.GetComponent<Animation>().Play("newsdoor");
                    Destroy(other.gameObject);
                    ltasks.finish.SetActive(true);
                }
                else if (other.gameObject.name == "carstop")
                {
                    // Raising drag to 5 slows playerCar[2] while carstoplevel8 waits 2 s before
                    // putting the character back on foot.
                    GM.playerCar[2].GetComponent<Rigidbody>().drag = 5;
                    GM.rccCanvas.enabled = false;
                    StartCoroutine(carstoplevel8());
                }
            }
            // Runs after the level branches for every checkpoint touched by a Player-tagged
            // object, on any level. Those checkpoints also get this delayed destroy and the level
            // child activation.
            if (gameObject.tag == "Player")
            {
                Destroy(other.gameObject,0.5f);
                GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        if (other.gameObject.CompareTag("finishLine"))
        {

            // Deactivating the finish line first stops this block from running twice for the same
            // line.
            other.gameObject.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
            if (GM.Level == 2)
            {
                // Levels 2 and 7 end in a car: drag 5 slows playerCar[0] or playerCar[1], and the
                // RCC canvas is hidden before the delayed follow-up.
                GM.playerCar[0].GetComponent<Rigidbody>().drag = 5;
                GM.rccCanvas.enabled = false;
                StartCoroutine(level2merge());
            }
            else if (GM.Level == 3)
            {
                GM.MainCamera.GetComponent<VehicleCamera>().Switch = 2;
                GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
                GM.RunFast.SetActive(false);
                GM.Character[0].transform.position = other.transform.position + new Vector3(0, 1.3f, 0);
                GM.Character[0].transform.rotation = other.transform.rotation;
                anim.SetBool("sit", true);
                Destroy(other.gameObject);
                StartCoroutine(level2merge());

            }else if(GM.Level == 7)
            {
                GM.playerCar[1].GetComponent<Rigidbody>().drag = 5;
                GM.rccCanvas.enabled = false;
                StartCoroutine(LevelUp());
            }
            else
            {
                StartCoroutine(LevelUp());
            }

        }

    }

    IEnumerator LevelUp()
    {
        yield return new WaitForSeconds(2f);

        GM.win = true;
    }

    IEnumerator carstoplevel8()
    {
        yield return new WaitForSeconds(2f);
        GM.Character[0].SetActive(true);
        // Puts the character 1 unit to the side of and 1 unit above the car, then restores the
        // joystick and run button.
        GM.Character[0].transform.position = GM.playerCar[2].transform.position + new Vector3(1, 1, 0);
        GM.JoyStick.GetComponent<EasyJoystick>().enable = true;
        GM.RunFast.SetActive(true);
        GM.ManAngle();
        GM.RunFast.SetActive(true);
    }

    IEnumerator level2merge()
    {
        yield return new WaitForSeconds(4f);
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        anim.SetBool("sit", false);
        GM.MainCamera.transform.GetChild(0).gameObject.SetActive(false);
        GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
        GM.rccCanvas.enabled = false;
        GM.JoyStick.GetComponent<EasyJoystick>().enable = false;
        // Example with GM.Level 2: levels[1] is destroyed, progress is saved with 1, levels[2] is
        // activated, the character moves to LevelPositions[2], and Level then becomes 3.
        Destroy(GM.levels[GM.Level - 1]);
        GM.GetComponent<CLProgress>().updateLevel("Quest",GM.Level-1);
        GM.levels[GM.Level].SetActive(true);
        GM.Character[0].SetActive(true);
        GM.Character[0].transform.position = GM.LevelPositions[GM.Level].transform.position;
        GM.Character[0].transform.rotation = GM.LevelPositions[GM.Level].transform.rotation;
        GM.ManAngle();
        // Must stay after the index uses above; moving it earlier would destroy and activate the
        // wrong level objects.
        GM.Level++;
        print(GM.Level + 1);
        ltasks.allow = true;


    }
}
