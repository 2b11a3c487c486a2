/*
 * Runs one of three stages, each as four enemy waves, and draws the GUI for play, pause, game over
 * and level complete. Start reads the stage number and starts that stage's first wave; each
 * StartStageNWaveM method hides the player rig, shows a short flyover through startActionCam,
 * destroys the previous wave's object, activates the new one and sets maxkills. Update watches
 * kills and, when it equals maxkills, uses Invoke to schedule the next wave start or
 * ShowLevelCompleted five seconds later. Pause, resume, game over and level complete are broadcast
 * as OnPauseGame or OnResumeGame messages to every GameObject, and the isPaused, isGameOver,
 * islevelComplete and isViewMode flags gate both Update and OnGUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagerScript : MonoBehaviour {

	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;

	public GameObject stage1Wave1;
	public GameObject stage1Wave2;
	public GameObject stage1Wave3;
	public GameObject stage1Wave4;

	public GameObject stage2Wave1;
	public GameObject stage2Wave2;
	public GameObject stage2Wave3;
	public GameObject stage2Wave4;

	public GameObject stage3Wave1;
	public GameObject stage3Wave2;
	public GameObject stage3Wave3;
	public GameObject stage3Wave4;

	public GameObject heliPlayer;
	public Transform helipos1;
	public Transform helipos2;
	public Transform helipos3;
	public Transform helipos4;

	public Texture2D texPausedBox;
	public Texture2D texLevelFailedBox;
	public Texture2D texLevelCompleteBox;
	public Texture2D texGameOverBox;

	/// <summary>
	/// Read once at Awake, so every GUI rect uses the resolution at load; a later
	/// resolution or orientation change is not picked up.
	/// </summary>
	float scwidth;
	float scheight;

	/// <summary>
	/// Not increased in this class; Update only compares it with maxkills and resets it to 0 when a
	/// wave is cleared.
	/// </summary>
	[HideInInspector]
	public int kills;

	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.

	/// <summary>
	/// Kills needed to clear the current wave. Each wave start overwrites it with 1, 2, 2 and 4 for
	/// waves one to four in every stage, so the initial 5 applies only before Start runs.
	/// </summary>
	int maxkills = 5;

	/// <summary>
	/// Counts from 1. After the fourth wave is cleared it becomes 5, which falls to the default
	/// branch in Update and completes the level.
	/// </summary>
	public int currWave = 1;

	public SceneManager sceneManeger;

	/// <summary>
	/// Selects which stage's objects and waves are used. Any value other than 1, 2 or 3 makes the
	/// stage switches in Update and ShowLevelCompleted do nothing.
	/// </summary>
	int currStage;

	[HideInInspector]
	public bool isPaused = false;

	bool isGameOver = false;
	bool islevelComplete = false;


	/// <summary>
	/// True while a wave's flyover camera runs. Update skips the kill check and OnGUI draws nothing
	/// until HideStartingCamera clears it.
	/// </summary>
	[HideInInspector]
	public bool isViewMode = false;

	public GUISkin guiSkin;
	public Font customFont;

	public GunHanddle gunHanddle;

	public StartActionCamera startActionCam;

	GUILabelFade waveLabel;

	void  Start () 
	{	
		// The main menu leaves its stage on the object named "StageManager"; the alternative menu
		// has none and leaves its level under "Current Level".
		GameObject stageManager = GameObject.Find("StageManager");
		// PlayerPrefs.GetInt gives 0 when the key is absent, and 0 goes to the default case below.
		if(stageManager == null)
			currStage = PlayerPrefs.GetInt("Current Level");
		else
		{
			sceneManeger = stageManager.GetComponent<SceneManager>();
			currStage = sceneManeger.currStage;
		}

		switch(currStage)
		{

		
		case 1:
			stage1.SetActive(true);
			
			StartStage1Wave1();
			break;
		case 2:
			stage2.SetActive(true);
			StartStage2Wave1();
			break;
		case 3:
			stage3.SetActive(true);
			StartStage3Wave1();
			break;
		// Any other stage number starts the first stage's first wave without activating stage1 and
		// without changing currStage.
		default:
			StartStage1Wave1();
			break;
		
		}


	}

	/// <summary>
	/// Awake runs before Start, so the screen size is stored before the first wave's ShowWaveText
	/// uses it.
	/// </summary>
	void  Awake () 
	{	
		scwidth = Screen.width;
		scheight = Screen.height;
	}

	void OnDestroy ()
	{

	}

	void Update() 
	{

		// check for the Hardware Back button being hit on Android or Hardware Esscape Key hit on PC
		
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Escape toggles pause here. Resuming broadcasts OnResumeGame to every GameObject;
			// pausing shows an interstitial ad and broadcasts OnPauseGame. DontRequireReceiver
			// lets objects without these methods ignore the message.
			if (isPaused == true) 
			{
				isPaused = false;
				GameObject[] allObjects = (GameObject[])FindObjectsOfType( typeof(GameObject));
				
				foreach(GameObject go in allObjects)
					go.SendMessage("OnResumeGame",SendMessageOptions.DontRequireReceiver);
			} 
			else 
			{	
				// Game over and level complete have already sent OnPauseGame, so the key cannot
				// open the pause dialog over them.
				if(isGameOver)
					return;
				
				
				if(islevelComplete)
					return;
				
				isPaused = true;
				Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
				Chartboost.CBBinding.showInterstitial("Default");
				
				GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
				
				foreach(GameObject go in allObjects)
					go.SendMessage("OnPauseGame",SendMessageOptions.DontRequireReceiver);
			}
			
			// Whether it paused or resumed, this frame skips the wave logic below.
			return;
		}
		
		
		if(isPaused)
			return;
		
		if(isGameOver)
			return;
		
		
		if(islevelComplete)
			return;
		
		
		if(isViewMode)
			return;






		// The test is equality, so the wave ends on the frame kills is exactly maxkills. For
		// example, stage 2 wave 1 sets maxkills to 1; the first kill makes currWave 2 and
		// schedules StartStage2Wave2 in 5 seconds, and kills restarts at 0.
		if(kills == maxkills)
		{
			ShowWaveText("Wave" + currWave.ToString() + " Cleared", 3.0f);
			currWave ++;
			kills = 0;
			switch(currStage)
			{

			case 1:
				switch(currWave)
				{
				case 1:
					break;
				case 2:
					// Invoke finds the method by name, so these strings must match the StartStage
					// method names exactly.
					Invoke("StartStage1Wave2", 5.0f);
					break;
				case 3:
					Invoke("StartStage1Wave3", 5.0f);
					break;
				case 4:
					Invoke("StartStage1Wave4", 5.0f);
					break;
				// Reached when currWave becomes 5, after the fourth wave.
				default:
					Invoke("ShowLevelCompleted", 5.0f);
					break;
				}
				break;

			case 2:
				switch(currWave)
				{
				case 1:
					break;
				case 2:
					Invoke("StartStage2Wave2", 5.0f);
					break;
				case 3:
					Invoke("StartStage2Wave3", 5.0f);
					break;
				case 4:
					Invoke("StartStage2Wave4", 5.0f);
					break;
				default:
					Invoke("ShowLevelCompleted", 5.0f);
					break;
				}
				break;


			case 3:
				switch(currWave)
				{
				case 1:
					break;
				case 2:
					Invoke("StartStage3Wave2", 5.0f);
					break;
				case 3:
					Invoke("StartStage3Wave3", 5.0f);
					break;
				case 4:
					Invoke("StartStage3Wave4", 5.0f);
					break;
				default:
					Invoke("ShowLevelCompleted", 5.0f);
					break;
				}
				break;

			default:
				break;

			}

		}

	}

	
	/// <summary>
	/// Any assignment, whatever its value, shows an interstitial ad and broadcasts OnPauseGame to
	/// every GameObject. No code in this class assigns it.
	/// </summary>
	public bool IsGameOver 
	{
		
		get { return isGameOver; }
		set {
				isGameOver = value;

				HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
				HZInterstitialAd.show(string.Empty);

				GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
				
				foreach(GameObject go in allObjects)
					go.SendMessage("OnPauseGame",SendMessageOptions.DontRequireReceiver);
				
		}
	}

	 /// <summary>
	 /// Only one screen is drawn per call, in priority order: pause, game over, level complete,
	 /// then the play GUI. View mode draws none of them.
	 /// </summary>
	 void OnGUI()
	{

		if(isViewMode)
			return;

		if (isPaused)
		{
			DrawPauseDialog();
		}
		
		else if(isGameOver)
		{
			DrawGameOverDialog();
		}

		else if(islevelComplete)
		{
			DrawLevelCompleteDialog();
		}

		else
		{
			DrawGamePlayGUI();
		}
		
		
	}

	/// <summary>
	/// Replaces the current label, so a new text cuts the old one short. On 1280x720 the rect sits
	/// at x 550.4, y 288 and is 144 by 144, because both sides come from screen height.
	/// </summary>
	void ShowWaveText(string txt, float duration)
	{
		waveLabel = new GUILabelFade(duration, txt, new Rect(scwidth*0.43f,scheight*0.4f, scheight*0.2f,scheight*0.2f), guiSkin, true);
	}
	
	/// <summary>
	/// Ends the flyover: after the delay the flyover camera is hidden and the player rig and input
	/// return, and the helicopter flies to this wave's spot, where it shows the gun again.
	/// </summary>
	IEnumerator HideStartingCamera(GameObject cam, float seconds)
	{
		// The camera is hidden only after the delay, so the flyover lasts the whole three seconds.
		yield return new WaitForSeconds(seconds);
		cam.SetActive(false);

		heliPlayer.SetActive(true);
		// Clears positionAcheived on the rig's MyCameraRotation component as the rig is shown
		// again.
		heliPlayer.GetComponent<MyCameraRotation>().positionAcheived = false;
		// Clearing this resumes Update's kill check and the OnGUI play screen.
		isViewMode = false;
	}


	/// <summary>
	/// All twelve wave starts follow one pattern: hide the player rig and the current gun, enter
	/// view mode, show the wave label for 5 seconds, activate the wave, aim startActionCam at one
	/// named child of it, and end the flyover after 3 seconds. First waves have no previous wave to
	/// destroy.
	/// </summary>
	void StartStage1Wave1()
	{
		
		
		heliPlayer.SetActive(false);
		isViewMode = true;

		ShowWaveText("Wave 1", 5.0f);
		
		stage1Wave1.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage1Wave1.transform.FindChild("STANDARD_WOLF1")};


		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		maxkills = 1;
	}

	void StartStage1Wave2()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 2", 5.0f);
		

		// The previous wave's object is destroyed here rather than when it was cleared, so it
		// stays in the scene during the 5-second gap.
		Destroy(stage1Wave1);
		
		stage1Wave2.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage1Wave2.transform.FindChild("STANDARD_WOLF2")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;
	}

	void StartStage1Wave3()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 3", 5.0f);
		
		
		Destroy(stage1Wave2);
		
		stage1Wave3.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage1Wave3.transform.FindChild("STANDARD_WOLF1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;
	}

	void StartStage1Wave4()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 4", 5.0f);
		
		
		Destroy(stage1Wave3);
		
		stage1Wave4.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage1Wave4.transform.FindChild("STANDARD_WOLF1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		// Over the four waves a stage needs 1 + 2 + 2 + 4 = 9 kills in all.
		maxkills = 4;
	}

	void StartStage2Wave1()
	{
		
		
		
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 1", 5.0f);
		
		stage2Wave1.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage2Wave1.transform.FindChild("BEAR1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		maxkills = 1;
	}

	void StartStage2Wave2()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 2", 5.0f);
		
		
		Destroy(stage2Wave1);
		
		stage2Wave2.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage2Wave2.transform.FindChild("BEAR2")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;
	}

	void StartStage2Wave3()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 3", 5.0f);
		
		
		Destroy(stage2Wave2);
		
		stage2Wave3.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage2Wave3.transform.FindChild("BEAR1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;
	}

	void StartStage2Wave4()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 4", 5.0f);
		
		
		Destroy(stage2Wave3);
		
		stage2Wave4.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage2Wave4.transform.FindChild("BEAR1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 4;
	}


	void StartStage3Wave1()
	{

		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 1", 5.0f);
		
		stage3Wave1.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage3Wave1.transform.FindChild("LION1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		maxkills = 1;

	}

	void StartStage3Wave2()
	{

		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 2", 5.0f);
		
		
		Destroy(stage3Wave1);
		
		stage3Wave2.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage3Wave2.transform.FindChild("LION2")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;

	}

	void StartStage3Wave3()
	{
		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 3", 5.0f);
		
		
		Destroy(stage3Wave2);
		
		stage3Wave3.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage3Wave3.transform.FindChild("LION1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 2;
	}

	void StartStage3Wave4()
	{

		heliPlayer.SetActive(false);
		isViewMode = true;
		
		ShowWaveText("Wave 4", 5.0f);
		
		
		Destroy(stage3Wave3);
		
		stage3Wave4.SetActive(true);
		
		startActionCam.targets = new Transform[] {stage3Wave4.transform.FindChild("LION1")};
		
		
		startActionCam.gameObject.SetActive(true);
		StartCoroutine(HideStartingCamera(startActionCam.gameObject, 3.0f));
		gunHanddle.CurrentGun.SetActive(false);
		
		
		maxkills = 4;
	}

	/// <summary>
	/// Runs 5 seconds after the fourth wave is cleared. Finishing stage 1 or 2 writes the next
	/// stage's unlock flag to PlayerPrefs; finishing stage 3 writes none.
	/// </summary>
	void ShowLevelCompleted()
	{
		if(currStage == 1)
		{
			Destroy(stage1Wave4);
			PlayerPrefs.SetInt("Stage2UnlockFlag", 1);
			Debug.Log("Stage2 Unlocked");
		}

		else if(currStage == 2)
		{

			Destroy(stage2Wave4);
			PlayerPrefs.SetInt("Stage3UnlockFlag", 1);
			Debug.Log("Stage3 Unlocked");
		}
		
		else if(currStage == 3)
		{
			Destroy(stage3Wave4);
		}
		
		// Setting this stops Update and switches OnGUI to the level-complete dialog; the broadcast
		// then pauses every listener.
		islevelComplete = true;
		
		GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		
		foreach(GameObject go in allObjects)
			go.SendMessage("OnPauseGame",SendMessageOptions.DontRequireReceiver);
	}

	void DrawGamePlayGUI()
	{


		// Sizes come from screen height. On 1280x720 the pause button is 144 pixels square at x
		// 1136, flush with the top-right corner.
		float buttonSize = scheight*0.2f;
		
		if (GUI.Button (new Rect (scwidth - (buttonSize),0,buttonSize, buttonSize), "", guiSkin.GetStyle("btnPause")))
		{
			
			Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
			Chartboost.CBBinding.showInterstitial("Default");
			Debug.Log("Clicked the pause button");
			isPaused=true;
			
			GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
			
			foreach(GameObject go in allObjects)
				go.SendMessage("OnPauseGame",SendMessageOptions.DontRequireReceiver);	
		
		}

		
		// Reads the first custom style of guiSkin, so the skin needs at least one. The text reads,
		// for example, Killed: 1/2.
		GUI.Label(new Rect(scheight*0.02f,scheight*0.04f, scheight*0.2f ,scheight*0.2f), "Killed: "+kills+"/"+maxkills, guiSkin.customStyles[0]);

		//Show Wave Text
		waveLabel.Render(GUI.color);
		
		
	}
	
	void DrawPauseDialog ()
	{
		
		// The box spans the full screen width with a 16:9 height and is centred vertically, with x
		// always 0. On 1280x800 it is 1280 by 720 at y 40.
		GUI.DrawTexture(new Rect((scwidth - (scwidth*1.0f))/2,(scheight - (scwidth*1.0f*720/1280))/2,scwidth*1.0f,scwidth*1.0f*720/1280), texPausedBox);
		
		// Buttons are squares of 15% of screen width, placed halfway down at 13%, 31%, 49% and 67%
		// across. On a 1280-wide screen each one is 192 pixels.
		if (GUI.Button (new Rect (scwidth*0.13f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnResume") ))
		{
			isPaused=false;
			
			GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
			
			foreach(GameObject go in allObjects)
				go.SendMessage("OnResumeGame",SendMessageOptions.DontRequireReceiver);
		}


		if (GUI.Button (new Rect (scwidth*0.31f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnMenu") ))
		{
			// Destroying the StageManager object means a later Start in this scene takes its stage
			// from PlayerPrefs, unless another StageManager exists by then.
			Application.LoadLevel(0);
			Destroy(GameObject.Find("StageManager"));
		}


		
		// Only one sound button is drawn: the on button when volume is exactly 1, the off button
		// when it is exactly 0. Any other volume shows neither. The choice is saved as AppVolume.
		if(AudioListener.volume==1 && GUI.Button (new Rect (scwidth*0.49f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnSoundOn")))
		{
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("AppVolume", 0);
		}
		
		else if(AudioListener.volume==0 && GUI.Button (new Rect (scwidth*0.49f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnSoundOff")))
		{
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("AppVolume", 1);
		}
		
		if (GUI.Button (new Rect (scwidth*0.67f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnRetry") ))
		{
			// Reloads the current scene by name; the game-over dialog reloads it by index.
			Application.LoadLevel(Application.loadedLevelName);
		}
		
	}
	
	void DrawGameOverDialog ()
	{
		
		GUI.DrawTexture(new Rect((scwidth - (scwidth*1.0f))/2,(scheight - (scwidth*1.0f*720/1280))/2,scwidth*1.0f,scwidth*1.0f*720/1280), texGameOverBox);
		
		
		if (GUI.Button (new Rect (scwidth*0.25f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnRetry") ))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if (GUI.Button (new Rect (scwidth*0.55f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnMenu") ))
		{
			Application.LoadLevel(0);
			Destroy(GameObject.Find("StageManager"));
		}
		
	}


	void DrawLevelCompleteDialog ()
	{
		
		GUI.DrawTexture(new Rect((scwidth - (scwidth*1.0f))/2,(scheight - (scwidth*1.0f*720/1280))/2,scwidth*1.0f,scwidth*1.0f*720/1280), texLevelCompleteBox);
		
		if (GUI.Button (new Rect (scwidth*0.25f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnRetry") ))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		

		if (GUI.Button (new Rect (scwidth*0.55f,scheight*0.5f,scwidth*0.15f,scwidth*0.15f), "", guiSkin.GetStyle("btnMenu") ))
		{
			Application.LoadLevel(0);
			Destroy(GameObject.Find("StageManager"));
		}
		
	}

	
}
