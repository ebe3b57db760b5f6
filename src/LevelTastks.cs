/*
 * Runs scripted story sequences for levels 3, 4, 5, 6, 9 and 10 by polling GM.Level and a set of
 * one-shot bool flags in Update. When a flag is true, Update starts that step's coroutine and
 * clears the flag in the same frame, so each setting of a flag starts the step once. Each
 * coroutine paces its scene with WaitForSeconds while it toggles GameObjects, Animator bools,
 * cameras and the dialogue text. Public methods such as level3chat, startscene, takebreak and
 * level10choice either start a chat coroutine at once or set a part flag that Update acts on in
 * the next frame. Each chat step hides its own button and finally shows the next one in its array,
 * so the buttons appear strictly in order. Level 9 reports its outcome through GM.damage and
 * GM.win.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelTastks : MonoBehaviour {

	/// <summary>
	/// Must be true for Update to start the current level's opening coroutine; Update clears it in
	/// the same frame, so the opening runs again only if it is set to true again.
	/// </summary>
	public bool allow;
	/// <summary>
	/// Shared GameManager. It supplies the level number, the main camera, joystick, map, dialogue
	/// box and text, the player character array, the per-level root objects and the damage and win
	/// flags.
	/// </summary>
	public GameManager GM;

	public GameObject sentPannel;
	public GameObject receivedPannel;

	[Header("Level 3")]
	public GameObject level3Char;
	public GameObject level3mobile;
	public GameObject dialogueBox;
	public GameObject checkpoint;
	public GameObject finishline;
	public GameObject officedoor;
	public GameObject openchatbtn;
	/// <summary>
	/// Element 0 is shown when the level 3 greeting ends and element 1 after chat step 1, so the
	/// array needs at least two entries.
	/// </summary>
	public GameObject[] level3chatbtns;

	[Header("Level4")]
	public GameObject level4CharM;
	public GameObject level4CharF;
	public GameObject level4CharM1;
	public GameObject level4CharF1;
	/// <summary>
	/// manpos and femalepos are the spots where the player and the actress are placed when the
	/// level 4 photoshoot begins.
	/// </summary>
	public Transform manpos;
	public Transform manpos1;
	public Transform femalepos;
	public GameObject photoCamera;
	public GameObject takePhotobtn;
	public GameObject capturebtn;
	public GameObject[] level4chatbtns;


	[Header("Level5")]
	public GameObject level5CutsceneCam;
	public GameObject startsceneBtn;
	public GameObject level5Camera2;
	public GameObject level5CheckPoint1;
	public GameObject level5CheckPoint2;
	public GameObject level5CheckPoint3;
	/// <summary>
	/// During level 5, when one of these flags is true, Update starts the matching level5Task
	/// coroutine once and clears the flag; startscene sets level5Part4.
	/// </summary>
	public bool level5Part2;
	public bool level5Part3;
	public bool level5Part4;
	public GameObject ActorM , ActorF , Cameraman;
	/// <summary>
	/// Sprite put on the capture button whenever a take is recorded in levels 5, 6 and 9.
	/// </summary>
	public Sprite rec;
	public GameObject sayYesBtn;
	public GameObject sayNoBtn;
	public GameObject[] level5chatbtns;

	[Header("Level6")]
	public GameObject level6CutsceneCam;
	public GameObject level6Camera2;
	public GameObject level6CheckPoint1;
	public GameObject level6CheckPoint2;
	public GameObject female,female2,male , priest,dice;
	/// <summary>
	/// Read by Update only while GM.Level is 6; startscene sets level6Part3 to begin the wedding
	/// take.
	/// </summary>
	public bool level6Part2 , level6Part3;
	public GameObject[] level6chatbtns;

	[Header("Level8")]
	public GameObject sentPannel1;
	public GameObject receivedPannel1;
	public GameObject newsRoomDoor;
	public GameObject carstop;
	public GameObject dooropen,finish;

	[Header("Level9")]
	public GameObject level9CutscenCam;
	/// <summary>
	/// Part2 is set by startscene, Part3 by takebreak and Part4 by cuttransmission; Update turns
	/// each one into a single coroutine start.
	/// </summary>
	public bool level9Part2 , level9Part3,level9Part4;
	public GameObject level9Camera2;
	public GameObject host , breakbtn;
	/// <summary>
	/// Read once by level9Task2, four seconds after the break button appears; a true value there
	/// means no damage is recorded.
	/// </summary>
	public bool breaktaken ;
	/// <summary>
	/// Read by level9Task3 right after the cut button has been shown for one second.
	/// </summary>
	public bool cut ;
	public GameObject guest , guestsitting , cutbtn;

	[Header("Level10")]
	public GameObject level10Cameraman;
	public GameObject level10btns , level10btns2;
	/// <summary>
	/// Set by level10choice; Update then starts level10Task2 and clears it.
	/// </summary>
	public bool level10Part2;
	public GameObject[] level10chatbtns;
	public GameObject maleactor , femaleactor;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Levels 3 and 4 have only an opening coroutine, so allow is the only flag checked for
		// them.
		if (GM.Level == 3 && allow) {
			StartCoroutine (level3Task ());
			allow = false;
		}
		if (GM.Level == 4 && allow) {
			StartCoroutine(level4Task());
			allow = false;
		}
		// Here the part flags are checked on every frame whether or not allow is set, so a handler
		// that sets a flag has its coroutine started on the next frame. If two flags are true in
		// the same frame, both coroutines start and run side by side.
		if (GM.Level == 5) {
			if (allow) {
				StartCoroutine(level5Task());
				allow = false;
			}

			if (level5Part2) {
				StartCoroutine(level5Task2());
				level5Part2 = false;
			}
			if (level5Part3) {
				StartCoroutine(level5Task3());
				level5Part3 = false;
			}
			if (level5Part4) {
				StartCoroutine(level5Task4());
				level5Part4 = false;
			}
		}
		if (GM.Level == 6) {
			if (allow) {
				StartCoroutine (level6Task ());
				allow = false;
			}

			if (level6Part2) {
				StartCoroutine (level6Task2 ());
				level6Part2 = false;
			}
			if (level6Part3) {
				StartCoroutine(level6Task3());
				level6Part3 = false;
			}
		}
		// The level 9 break and cut checks read breaktaken and cut while these coroutines run.
		// Those flags are set by takebreak and cuttransmission, the handlers of the break and cut
		// buttons, within the timing windows in level9Task2 and level9Task3.
		if(GM.Level == 9){
			if(allow){
				StartCoroutine(level9Task());
				allow = false;
			}
			if(level9Part2){
				StartCoroutine(level9Task2());
				level9Part2 = false;
			}
			if(level9Part3){
				StartCoroutine(level9Task3());
				level9Part3 = false;
			}
			if(level9Part4){
				StartCoroutine(level9Task4());
				level9Part4 = false;
			}
		}
		// In level 10, level10Part2 starts the second half once the player has made the choice
		// that level10choice handles.
		if (GM.Level == 10) {
			if (allow) {
				StartCoroutine (level10Task ());
				allow = false;
			} 
			if (level10Part2) {
				StartCoroutine (level10Task2 ());
				level10Part2 = false;
			}
		}
	}
	/// <summary>
	/// With the joystick and main camera off, the cameraman walks for 5 seconds. The first child of
	/// the current level object is then destroyed, the main camera comes back and the greeting
	/// plays, and the step ends by showing chat button 0.
	/// </summary>
	IEnumerator level3Task(){
		GM.JoyStick.SetActive (false);
		GM.MainCamera.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		// Hides the map while the scene plays; chat step 2 shows it again.
		GM.mapoff ();
		level3Char.GetComponent<Animator> ().SetBool ("walk", true);
		yield return new WaitForSeconds (5f);
		// GM.levels is zero-based, so level 3 uses levels[2]; its first child is removed once the
		// walk is over.
		Destroy (GM.levels [GM.Level - 1].transform.GetChild (0).gameObject);
		level3Char.GetComponent<Animator>().SetBool ("walk" , false);
		GM.MainCamera.SetActive (true);
		yield return new WaitForSeconds (1f);
		dialogueBox.SetActive (true);
		level3Char.GetComponent<Animator> ().SetBool ("talk2", true);
		dialogueBox.GetComponentInChildren<Text> ().text = "Cameraman: Hello sir Good Morning...";
		yield return new WaitForSeconds (5f);
		level3Char.GetComponent<Animator> ().SetBool ("talk2" , false);
		level3chatbtns[0].SetActive(true);
		
	}

	/// <summary>
	/// Starts step btnNo of the level 3 chat as its own coroutine, so the caller returns at once
	/// while the dialogue plays over time.
	/// </summary>
	public void level3chat(int btnNo){
		StartCoroutine(level3mini1(btnNo));
	}

	/// <summary>
	/// Handles btnNo 1 and 2; any other value passes both checks and ends at once with no effect.
	/// </summary>
	IEnumerator level3mini1(int btnNo){
		// The player's Animator sits on a child of GM.Character[0], so it is found with
		// GetComponentInChildren.
		Animator player = GM.Character [0].GetComponentInChildren<Animator> ();
		if (btnNo == 1) {
			level3chatbtns [0].SetActive (false);
			player.SetBool ("talk1", true);
			dialogueBox.GetComponentInChildren<Text> ().text = "You: Good Morning. Is everything ready?? today is a very big day";
			yield return new WaitForSeconds (5f);
			player.SetBool ("talk1", false);
			level3Char.GetComponent<Animator> ().SetBool ("talk1", true);
			dialogueBox.GetComponentInChildren<Text> ().text = "Cameraman: yes sir but our main actors did not arrive yet";
			yield return new WaitForSeconds (5f);
			level3Char.GetComponent<Animator> ().SetBool ("talk1", false);
			level3chatbtns [1].SetActive (true);
		}

		if (btnNo == 2) {
			level3chatbtns [1].SetActive (false);
			player.SetBool ("talk1", true);
			dialogueBox.GetComponentInChildren<Text> ().text = "you: what?? talk to them and ask them to arrive on set as soon as possible";
			yield return new WaitForSeconds (5f);
			player.SetBool ("talk1", false);
			level3Char.GetComponent<Animator> ().SetBool ("talk2", true);
			dialogueBox.GetComponentInChildren<Text> ().text = "Cameraman: i'll do it right away sir";
			yield return new WaitForSeconds (3f);
			level3Char.GetComponent<Animator> ().SetBool ("talk2", false);
			// The cameraman turns 90 degrees before walking, so he walks away sideways for 5
			// seconds and is then destroyed.
			level3Char.transform.Rotate (new Vector3 (0, 90, 0));
			level3Char.GetComponent<Animator> ().SetBool ("walk", true);
			yield return new WaitForSeconds (5f);
			Destroy (level3Char);
			dialogueBox.SetActive (false);
			// Gives control back: joystick, run button, map and the level checkpoint are turned on
			// after the cameraman has been removed.
			GM.JoyStick.SetActive (true);
			GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
			GM.RunFast.SetActive (true);
			GM.map.SetActive(true);
			checkpoint.SetActive (true);
			yield return new WaitForSeconds (0.1f);
			GM.map.SetActive (true);

			allow = false;
		}
	}

	/// <summary>
	/// Seats the player and turns off the main camera and map while two actors walk in for 8
	/// seconds. A fade then covers the swap of the first child of the level object and of the
	/// walking actors for their seated copies, and chat button 0 is shown.
	/// </summary>
	IEnumerator level4Task(){
		// Puts the office door at a fixed local position; level10Task2 uses the same position.
		officedoor.transform.localPosition = new Vector3 (1.8799f , -2.629f , 13.907f);
		GM.JoyStick.SetActive (false);
		GM.MainCamera.GetComponent<VehicleCamera> ().Switch = 0;
		GM.Character [0].GetComponentInChildren<Animator> ().SetBool ("sit" , true);
        yield return new WaitForSeconds(1f);
		GM.MainCamera.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		GM.map.SetActive (false);
		level4CharM.GetComponent<Animator> ().SetBool ("walk" , true);
		level4CharF.GetComponent<Animator> ().SetBool ("walk" , true);
		yield return new WaitForSeconds(8f);
		GM.ImageFade ();
		yield return new WaitForSeconds (0.5f);
		// Destroy is applied only at the end of the frame, so after the 0.1 second wait
		// GetChild(0) returns the next child, which is then activated. With no wait, the same
		// child that was just destroyed would be activated.
		Destroy (GM.levels [GM.Level - 1].transform.GetChild (0).gameObject);
		yield return new WaitForSeconds (0.1f);
		GM.levels [GM.Level - 1].transform.GetChild (0).gameObject.SetActive (true);
		Destroy (level4CharM);
		Destroy (level4CharF);
		level4CharF1.SetActive (true);
		level4CharM1.SetActive (true);
		yield return new WaitForSeconds(1f);
		level4chatbtns[0].SetActive(true);
	}

	public void level4chat(int btnNo){
		StartCoroutine (level4mini1 (btnNo));
	}

	/// <summary>
	/// Step 1 opens the dialogue and shows button 1. Step 2 closes the chat, fades, and sets up the
	/// photoshoot: the player stands, the male actor is removed and the actress and the player are
	/// moved to femalepos and manpos.
	/// </summary>
	IEnumerator level4mini1(int btnNo){
		if (btnNo == 1) {
			level4chatbtns [0].SetActive (false);
			dialogueBox.SetActive (true);
			dialogueBox.GetComponentInChildren<Text> ().text = "You: Hello you two . how are you both?";
			yield return new WaitForSeconds (5f);
			dialogueBox.GetComponentInChildren<Text> ().text = "Actors: We are absoulutly fine sir.sorry for arriving late on set.";
			yield return new WaitForSeconds (5f);
			level4chatbtns [1].SetActive (true);
		}
		if (btnNo == 2) {
			level4chatbtns [1].SetActive (false);
			dialogueBox.GetComponentInChildren<Text> ().text = "You: its ok but you two should be more responsible we cannot afford to mess up things now specially at the end";
			yield return new WaitForSeconds (6f);
			dialogueBox.GetComponentInChildren<Text> ().text = "You: Lets Start Our photoshoot first";
			yield return new WaitForSeconds (5f);
			dialogueBox.SetActive (false);
			GM.ImageFade ();
			yield return new WaitForSeconds (0.5f);
			GM.Character [0].GetComponentInChildren<Animator> ().SetBool ("sit" ,false);
			// Removes the child that level4Task activated, so the photoshoot plays under the main
			// camera.
			Destroy (GM.levels [GM.Level - 1].transform.GetChild (0).gameObject);
			GM.MainCamera.SetActive (true);
			Destroy (level4CharM1);
			level4CharF1.GetComponent<Animator> ().SetBool ("idle" , true);
			level4CharF1.transform.position = femalepos.position;
            level4CharF1.transform.rotation = femalepos.rotation;
			GM.Character [0].transform.position = manpos.position;
			GM.Character [0].transform.rotation = manpos.rotation;
			yield return new WaitForSeconds(3f);
			// The take-photo button appears 3 seconds after the actors have been placed.
			takePhotobtn.SetActive(true);
			yield return new WaitForSeconds (0.1f);
			allow = false;
		}
	}
	/// <summary>
	/// The cutscene camera plays for 2 seconds with the main camera off. A 1 second fade then
	/// covers the destruction of the cutscene camera, and a second later the joystick and the first
	/// checkpoint are turned on.
	/// </summary>
	IEnumerator level5Task(){
		GM.MainCamera.SetActive (false);
		yield return new WaitForSeconds (2f);
		GM.ImageFade ();
		yield return new WaitForSeconds (1f);
		Destroy (level5CutsceneCam);
		GM.MainCamera.SetActive (true);
		yield return new WaitForSeconds (1f);
		GM.JoyStick.SetActive (true);
		GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
		level5CheckPoint1.SetActive(true);
	}
	/// <summary>
	/// Turns the cameraman 90 degrees to the left and, a second later, shows the button that calls
	/// level5chat1.
	/// </summary>
	IEnumerator level5Task2(){
		Cameraman.transform.Rotate (new Vector3 (0 ,-90 ,0));
		yield return new WaitForSeconds(1f);
		level5chatbtns [0].SetActive (true);
	}
	public void level5chat1(){
		StartCoroutine (level5task2mini());
	}
	/// <summary>
	/// Plays two 4-second dialogue lines, then points the cameraman at the male actor, closes the
	/// dialogue and gives control back with the second checkpoint.
	/// </summary>
	IEnumerator level5task2mini(){
		level5chatbtns [0].SetActive (false);
		Animator player = GM.Character [0].GetComponentInChildren<Animator> ();
		GM.DialogBox.SetActive (true);
		player.SetBool ("talk1", true);
		GM.DialogText.text = "you: is everything setup correctly??";
		yield return new WaitForSeconds (4f);
		Cameraman.GetComponent<Animator> ().SetBool ("talk2" , true);
		player.SetBool ("talk1" , false);
		GM.DialogText.text = "cameraman: yes sir everything is ok we are good to go";
		yield return new WaitForSeconds (4f);
		Cameraman.GetComponent<Animator> ().SetBool ("talk2" , false);
		Cameraman.transform.Rotate (new Vector3 (0 , 0 ,0));
		Cameraman.transform.LookAt (ActorM.transform);
		GM.DialogBox.SetActive (false);
		level5CheckPoint2.SetActive(true);
		GM.JoyStick.SetActive (true);
		GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
	}
	/// <summary>
	/// After 1 second the actress turns 90 degrees left and the actor 90 degrees right, and a
	/// second later the button for chat step 1 is shown.
	/// </summary>
	IEnumerator level5Task3(){
		yield return new WaitForSeconds(1f);
		ActorF.transform.Rotate(0 , -90 , 0);
		ActorM.transform.Rotate (0 ,90 , 0);
		yield return new WaitForSeconds (1f);
		level5chatbtns [1].SetActive (true);
	}
	public void level5chat2(int btnNo){
		StartCoroutine (level5task3mini(btnNo));
	}
	/// <summary>
	/// Steps 1 to 3 use button indices 1 to 3. Each one hides its own button and shows the next;
	/// step 3 instead turns the actors to face each other and gives control back with checkpoint 3.
	/// </summary>
	IEnumerator level5task3mini(int btnNo){
		Animator player = GM.Character [0].GetComponentInChildren<Animator> ();
		Animator male = ActorM.GetComponent<Animator>();
		Animator female = ActorF.GetComponent<Animator>();
		if (btnNo == 1) {
			
			level5chatbtns [1].SetActive (false);
			GM.DialogBox.SetActive (true);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: you people are ready??";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			male.SetBool ("talk2" , true);
			GM.DialogText.text = "john: yes";
			yield return new WaitForSeconds (4f);
			male.SetBool ("talk2" , false);
			level5chatbtns [2].SetActive (true);
		}
		if (btnNo == 2) {
			level5chatbtns [2].SetActive (false);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: everyone knows their dialogues??";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			female.SetBool ("talk2" , true);
			GM.DialogText.text = "rebecca: absolutly";
			yield return new WaitForSeconds (4f);
			female.SetBool ("talk2" , false);
			level5chatbtns [3].SetActive (true);
		}
		if (btnNo == 3) {
			
			level5chatbtns [3].SetActive (false);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: ok lets start now...";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			GM.DialogBox.SetActive (false);
			yield return new WaitForSeconds (1f);
			ActorF.transform.LookAt (ActorM.transform);
			ActorM.transform.LookAt (ActorF.transform);
			GM.JoyStick.SetActive (true);
			GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
			level5CheckPoint3.SetActive (true);
		}
	}
	/// <summary>
	/// The start button's handler: starts the recorded take of level 5, 6 or 9.
	/// </summary>
	public void startscene(){
		// In any level other than 5, 6 or 9 this call changes nothing.
		if (GM.Level == 5) {
			level5Part4 = true;
		}
		if (GM.Level == 6) {
			level6Part3 = true;
		}
		if (GM.Level == 9) {
			level9Part2 = true;
		}
	}
	/// <summary>
	/// Switches to the level 5 recording camera and marks the capture button as recording: its
	/// three children are hidden and it gets the rec sprite in white. The scripted take then runs 1
	/// + 2 + 4 + 4 + 4 = 15 seconds before the yes and no buttons appear.
	/// </summary>
	IEnumerator level5Task4(){
		Animator male = ActorM.GetComponent<Animator>();
		Animator female = ActorF.GetComponent<Animator>();
		startsceneBtn.SetActive(false);
		GM.ImageFade();
		yield return new WaitForSeconds (1f);
		GM.MainCamera.SetActive (false);
		level5Camera2.SetActive(true);
		capturebtn.SetActive(true);
		capturebtn.transform.GetChild (0).gameObject.SetActive (false);
		capturebtn.transform.GetChild (1).gameObject.SetActive (false);
		capturebtn.transform.GetChild (2).gameObject.SetActive (false);
		capturebtn.GetComponent<Image>().sprite = rec;
		capturebtn.GetComponent<Image>().color = Color.white;
		yield return new WaitForSeconds (2f);
		GM.DialogBox.SetActive (true);
		GM.DialogText.text = "john: so you finaly came to meet me rebbeca";
		male.SetBool ("talk2" , true);
		yield return new WaitForSeconds(4f);
		male.SetBool ("talk2" , false);
		female.SetBool ("talk2" , true);
		GM.DialogText.text = "rebecca: yes john i think we should overlook our differences and get back together";
		yield return new WaitForSeconds(4f);
		female.SetBool("talk2" , false);
		male.SetBool ("sit" , true);
		GM.DialogText.text = "john: will you marry me rebbeca";
		yield return new WaitForSeconds(4f);
		sayYesBtn.SetActive(true);
		sayNoBtn.SetActive(true);
	}
	/// <summary>
	/// Same opening as level5Task, for level 6: cutscene camera, fade, main camera, joystick and
	/// the first checkpoint.
	/// </summary>
	IEnumerator level6Task(){
		GM.MainCamera.SetActive (false);
		yield return new WaitForSeconds (2f);
		GM.ImageFade ();
		yield return new WaitForSeconds (1f);
		Destroy (level6CutsceneCam);
		GM.MainCamera.SetActive (true);
		yield return new WaitForSeconds (1f);
		GM.JoyStick.SetActive (true);
		GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
		level6CheckPoint1.SetActive(true);
	}

	/// <summary>
	/// Turns the two actors toward the camera side and shows chat button 0 one second later.
	/// </summary>
	IEnumerator level6Task2(){
		yield return new WaitForSeconds(1f);
		female.transform.Rotate (0 , -90 , 0);
		male.transform.Rotate (0 , 90 , 0);
		level6chatbtns [0].SetActive (true);
	}
	public void level6chat(int btnNo){
		StartCoroutine (level6task2mini(btnNo));
	}

	IEnumerator level6task2mini(int btnNo){
		Animator player = GM.Character [0].GetComponentInChildren<Animator> ();
		// Male and Female are the Animators of male and female. Once button 3 swaps female for
		// female2, Female is female2's Animator, so the visible actress talks.
		Animator Male = male.GetComponent<Animator>();
		Animator Female = female.GetComponent<Animator>();
		if (btnNo == 1) {
			level6chatbtns [0].SetActive (false);
			GM.DialogBox.SetActive (true);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: nice shot guyz well done now we are on the last scene";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			Female.SetBool ("talk2" , true);
			GM.DialogText.text = "rebecca: thanks. we are ready for it.";
			yield return new WaitForSeconds (4f);
			Female.SetBool ("talk2" , false);
			level6chatbtns [1].SetActive (true);
		}
		if (btnNo == 2) {
			level6chatbtns [1].SetActive (false);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: in this scene you both are getting married. is everything clear to both of you";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			Male.SetBool ("talk2" , true);
			GM.DialogText.text = "john: absolutly";
			yield return new WaitForSeconds (4f);
			Male.SetBool ("talk2" , false);
			level6chatbtns [2].SetActive (true);
		}
		// The fade covers the costume change. female is hidden and female2 shown with the priest
		// and the dice object, and the next dialogue line plays on female2's Animator.
		if (btnNo == 3) {
			level6chatbtns [2].SetActive (false);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: now rebbeca you change your clothes in the meantime we will bring the priest in";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			GM.ImageFade ();
			yield return new WaitForSeconds (1f);
			female.SetActive (false);
			female2.SetActive (true);
			Female = female2.GetComponent<Animator>();
			priest.SetActive (true);
			dice.SetActive (true);
			yield return new WaitForSeconds (1f);
			Female.SetBool ("talk2" , true);
			GM.DialogText.text = "rebecca: i am ready";
			yield return new WaitForSeconds (4f);
			Female.SetBool ("talk2" , false);
			level6chatbtns [3].SetActive (true);
		}
		if (btnNo == 4) {
			level6chatbtns [3].SetActive (false);
			player.SetBool ("talk1", true);
			GM.DialogText.text = "you: good. lets start then";
			yield return new WaitForSeconds (4f);
			player.SetBool ("talk1" , false);
			GM.DialogBox.SetActive (false);
			yield return new WaitForSeconds (1f);
			// Turns the changed actress 90 degrees before the actors are aimed at each other and
			// the second checkpoint hands control back.
			female2.transform.Rotate (0 , 90 ,0);
			female.transform.LookAt (male.transform);
			male.transform.LookAt (female.transform);
			GM.JoyStick.SetActive (true);
			GM.JoyStick.GetComponent<EasyJoystick> ().enable = true;
			level6CheckPoint2.SetActive (true);
		}
	}
	/// <summary>
	/// Recording take for the wedding, set up like level5Task4. The priest and actor lines take 1 +
	/// 2 + 4 + 4 + 4 = 15 seconds, and then the yes and no buttons appear.
	/// </summary>
	IEnumerator level6Task3(){
		Animator maleanim = male.GetComponent<Animator>();
		Animator femaleanim = female2.GetComponent<Animator>();
		Animator priestanim = priest.GetComponent<Animator>();

		startsceneBtn.SetActive(false);
		GM.ImageFade();
		yield return new WaitForSeconds (1f);
		GM.MainCamera.SetActive (false);
		level6Camera2.SetActive(true);
		capturebtn.SetActive(true);
		capturebtn.transform.GetChild (0).gameObject.SetActive (false);
		capturebtn.transform.GetChild (1).gameObject.SetActive (false);
		capturebtn.transform.GetChild (2).gameObject.SetActive (false);
		capturebtn.GetComponent<Image>().sprite = rec;
		capturebtn.GetComponent<Image>().color = Color.white;
		yield return new WaitForSeconds (2f);
		GM.DialogBox.SetActive (true);
		priestanim.SetBool ("talk2" , true);
		GM.DialogText.text = "priest: john will you accept rebbeca as you lawfully wedded wife??";
		yield return new WaitForSeconds(4f);
		priestanim.SetBool("talk2" , false);
		maleanim.SetBool("yes" , true);
		GM.DialogText.text = "actor: Yes I Do";
		yield return new WaitForSeconds(4f);
		maleanim.SetBool ("yes" , false);
		priestanim.SetBool ("talk2" , true);
		GM.DialogText.text = "priest: rebbeca will you accept john as you lawfully wedded husband??";
		yield return new WaitForSeconds(4f);
		priestanim.SetBool ("talk2" , false);
		sayYesBtn.SetActive(true);
		sayNoBtn.SetActive(true);
	}
	/// <summary>
	/// Shows the cutscene camera for 2 seconds, fades, removes it and brings back the main camera
	/// with the start button. That button leads, through startscene, to level9Task2.
	/// </summary>
	IEnumerator level9Task(){
		GM.MainCamera.SetActive (false);
		yield return new WaitForSeconds (2f);
		GM.ImageFade ();
		yield return new WaitForSeconds (1f);
		Destroy (level9CutscenCam);
		GM.MainCamera.SetActive (true);
		startsceneBtn.SetActive(true);
	}
	/// <summary>
	/// Records the show opening. The break button appears 1 + 2 + 4 + 4 + 1 + 4 + 3 = 19 seconds in
	/// and stays for 2 seconds. breaktaken is checked 2 seconds after that.
	/// </summary>
	IEnumerator level9Task2(){
		Animator hostanim = host.GetComponent<Animator>();
		startsceneBtn.SetActive(false);
		GM.ImageFade();
		yield return new WaitForSeconds (1f);
		GM.MainCamera.SetActive (false);
		level9Camera2.SetActive(true);
		capturebtn.SetActive(true);
		capturebtn.transform.GetChild (0).gameObject.SetActive (false);
		capturebtn.transform.GetChild (1).gameObject.SetActive (false);
		capturebtn.transform.GetChild (2).gameObject.SetActive (false);
		capturebtn.GetComponent<Image>().sprite = rec;
		capturebtn.GetComponent<Image>().color = Color.white;
		yield return new WaitForSeconds (2f);
		GM.DialogBox.SetActive (true);
		GM.DialogText.text = "Host: hello and good morning to everyone watching our show";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "Host: i hope everyone is fine and excited for the day to come";
		yield return new WaitForSeconds(4f);
		hostanim.SetBool("idle" , true);
		yield return new WaitForSeconds(1f);
		hostanim.SetBool("idle" , false);
		hostanim.SetBool("talk2" , true);
		GM.DialogText.text = "Host: today we have a very excited show for you and a very special guest";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "Host: but first we need to go for a short break.";
		yield return new WaitForSeconds(3f);
		hostanim.SetBool("idle" , true);
		hostanim.SetBool ("talk2" , false);
		// A press within these 2 seconds calls takebreak. That hides the button early, sets
		// breaktaken and starts level9Task3 while this coroutine is still waiting.
		breakbtn.SetActive(true);
		yield return new WaitForSeconds(2f);
		breakbtn.SetActive(false);
		yield return new WaitForSeconds(2f);
		// For example, a press 1.5 seconds after the button appears sets breaktaken, and this
		// check 2.5 seconds later finds it true. With no press, the host's complaint is shown and
		// damage is set.
		if (!breaktaken) {
			GM.DialogText.text = "Host: sir you didn't took the break on time";
			GM.damage = true;
		}
	}
	/// <summary>
	/// The break button's handler: the break is taken and the show goes on after it.
	/// </summary>
	public void takebreak(){
		breakbtn.SetActive (false);
		breaktaken = true;
		// Update starts level9Task3 on the next frame, so the show resumes while level9Task2 is
		// still waiting to make its check.
		level9Part3 = true;
	}
	/// <summary>
	/// Plays the rest of the show after the break. The cut button appears 41 seconds after the
	/// start (1 + 2 + 4 + 4 + 4 + 2 + 6 + 4 + 2 + 4 + 4 + 4) and is shown for only 1 second before
	/// cut is checked.
	/// </summary>
	IEnumerator level9Task3(){
		Animator hostanim = host.GetComponent<Animator>();
		yield return new WaitForSeconds(1f);
		GM.ImageFade();
		yield return new WaitForSeconds(2f);
		hostanim.SetBool("idle" , false);
		hostanim.SetBool("talk2" , true);
		GM.DialogText.text = "Host: welcome back";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "host: now its time to call our guest";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "host: ladies and gentlemen , the most senior actor of the industry!!";
		yield return new WaitForSeconds(4f);
		hostanim.SetBool("idle" , true);
		hostanim.SetBool("talk2" , false);
		yield return new WaitForSeconds(2f);
        guest.SetActive(true);
        guestsitting.SetActive(true);
		guest.GetComponent<Animator>().SetBool("walk" , true);
		// The guest faces the seat object while the walk animation plays for 6 seconds.
		guest.transform.LookAt(guestsitting.transform);
        yield return new WaitForSeconds(6f);
        hostanim.SetBool("idle" , false);
		hostanim.SetBool("sit" , true);
		GM.DialogText.text = "host: welcome sir in our show";
		yield return new WaitForSeconds(4f);
		GM.ImageFade();
		yield return new WaitForSeconds(2f);
		GM.DialogText.text = "host: well sir its been realy nice talking to you";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "host: unfortunatly we are out of time";
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "host: i hope every one enjoyed the show today";
		yield return new WaitForSeconds(4f);
		cutbtn.SetActive(true);
		yield return new WaitForSeconds(1f);
		cutbtn.SetActive(false);
		// A press during the 1 second window runs cuttransmission in that window, so cut is
		// already true here. With no press, the complaint is shown and damage is set.
		if (!cut) {
			GM.DialogText.text = "Host: sir you didn't cut the transmission";
			GM.damage = true;
		}
	}
	/// <summary>
	/// The cut button's handler: the transmission is cut and the host signs off.
	/// </summary>
	public void cuttransmission(){
		cutbtn.SetActive (false);
		cut = true;
		// Update starts level9Task4 on the next frame, and it sets GM.win after 8 seconds.
		level9Part4 = true;
	}
	IEnumerator level9Task4(){
		yield return new WaitForSeconds(4f);
		GM.DialogText.text = "host: its your host signing off good bye and have a nice day";
		yield return new WaitForSeconds(4f);
		GM.win = true;
	}
	/// <summary>
	/// The seated player calls in the cameraman. The office door animation plays, and the cameraman
	/// walks for 13 seconds and speaks, and then chat button 0 is shown.
	/// </summary>
	IEnumerator level10Task(){
		Animator cameraman = level10Cameraman.GetComponent<Animator> ();
		// Aims the cameraman at the first child of the player object.
		level10Cameraman.transform.LookAt (GM.Character [0].transform.GetChild (0));
		GM.Character [0].GetComponentInChildren<Animator> ().SetBool ("sit" , true);
		yield return new WaitForSeconds(1f);
		officedoor.GetComponent<Animation> ().Play ();
		cameraman.SetBool ("walk" , true);
		yield return new WaitForSeconds (13f);
		cameraman.SetBool ("walk" , false);
		// Aims at the player again from wherever the 13-second walk left him, so he faces the
		// player when he speaks.
		level10Cameraman.transform.LookAt (GM.Character [0].transform.GetChild (0));
		yield return new WaitForSeconds(1f);
		cameraman.SetBool ("talk2" , true);
		// The dialogue box opened here stays open through both chat steps; level10Task2 closes it.
		GM.DialogBox.SetActive (true);
		GM.DialogText.text = "CameraMan: You called for me sir how may i help you?";
		yield return new WaitForSeconds(4f);
		cameraman.SetBool ("talk2", false);
		level10chatbtns [0].SetActive (true);
	}

	public void level10chat(int btnNo){
		StartCoroutine (level10taskmini (btnNo));
	}

	/// <summary>
	/// Step 1 hides button 0 and shows button 1 after the cameraman's reply; step 2 ends the talk.
	/// </summary>
	IEnumerator level10taskmini(int btnNo){
		Animator cameraman = level10Cameraman.GetComponent<Animator> ();
		if (btnNo == 1) {
			level10chatbtns [0].SetActive (false);
			GM.DialogText.text = "you: yes i wanted to speak with you personally regarding to you absense at set when needed recently";
			yield return new WaitForSeconds (4f);
			cameraman.SetBool ("talk2" , true);
			GM.DialogText.text = "CameraMan: sir i have some personal tasks due to which i was absent.";
			yield return new WaitForSeconds (4f);
			cameraman.SetBool ("talk2" , false);
			level10chatbtns [1].SetActive (true);
		}
		if (btnNo == 2) {
			level10chatbtns [1].SetActive (false);
			GM.DialogText.text = "you: thats not my concern son. i am wondering what should i do next";
			// Button 2 shows level10btns in place of another chat button. Their handler,
			// level10choice, goes on with the level.
			yield return new WaitForSeconds (4f);
			level10btns.SetActive (true);
		}
	}
	/// <summary>
	/// Hides the choice buttons and lets Update start level10Task2 on the next frame.
	/// </summary>
	public void level10choice(){
		level10btns.SetActive (false);
		level10Part2 = true;
	}
	/// <summary>
	/// Closes the dialogue and, after a 4-second pause, fades. Under the fade it resets the door to
	/// the position level4Task uses, removes the cameraman and brings in both actors, and one
	/// second later shows chat button index 2.
	/// </summary>
	IEnumerator level10Task2(){
		GM.DialogBox.SetActive (false);
		yield return new WaitForSeconds (4f);
		GM.ImageFade ();
		yield return new WaitForSeconds (1f);
		officedoor.transform.localPosition = new Vector3 (1.8799f , -2.629f , 13.907f);
		Destroy (level10Cameraman);
		maleactor.SetActive (true);
		femaleactor.SetActive (true);
		yield return new WaitForSeconds (1f);
		level10chatbtns [2].SetActive (true);
	}
	/// <summary>
	/// Button numbers go on from level10chat, so this method expects btnNo 3 or 4; any other value
	/// does nothing.
	/// </summary>
	public void level10chat2(int btnNo){
		StartCoroutine (level10taskmini2 (btnNo));
	}

	/// <summary>
	/// Steps 3 and 4 use array indices 2 and 3. Step 4 ends by showing level10btns2, and the scene
	/// continues from there.
	/// </summary>
	IEnumerator level10taskmini2(int btnNo){
		if (btnNo == 3) {
			level10chatbtns [2].SetActive (false);
			GM.DialogBox.SetActive (true);
			GM.DialogText.text = "you: i called you both for a very important announcement";
			yield return new WaitForSeconds (4f);
			GM.DialogText.text = "john: what kind of announcement mark??";
			yield return new WaitForSeconds (4f);
			level10chatbtns [3].SetActive (true);
		}
		if (btnNo == 4) {
			level10chatbtns [3].SetActive (false);
			GM.DialogText.text = "you: we are making the sequal of the movie and one of you is retained";
			yield return new WaitForSeconds (4f);
			GM.DialogText.text = "rebecca: thats great news mark we love to work with you again";
			yield return new WaitForSeconds (4f);
			GM.DialogText.text = "john: so who is the lucky one you are hiring again??";
			yield return new WaitForSeconds (4f);
			level10btns2.SetActive (true);
		}
	}
}
