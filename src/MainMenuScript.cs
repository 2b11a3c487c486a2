/*
 * Runs a menu drawn with Unity's immediate-mode GUI that has a main screen, a help screen, a quit
 * dialog and a two-step stage browser which ends by loading a scene. Update switches the two
 * container objects on showStages. While browsing, Update calls StageManeger to show the current
 * animal, aim the stage camera at it and work out the lock state. OnGUI then draws whichever panel
 * the flags select. The flags are shared between Update and OnGUI, so a click handled in OnGUI
 * takes full effect on the next Update. Stage unlock flags and the volume choice persist in
 * PlayerPrefs.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public Texture2D texLevelsBox;
	public Texture2D texQuitBox;
	public Texture2D texTitle;
	public Texture2D texHelp;
	public GameObject mainMenuContainer;
	public GameObject stageMenuContainer;
	public CameraRotate stageCam;

	public GUIText txtStage;
	public GameObject wolf;
	public GameObject bear;
	public GameObject lion;


	public SceneManager sceneManeger;

	public GUISkin guiSkin;
	public GameObject grassTerrain;
	public GameObject snowTerrain;
	/// <summary>
	/// Screen size is cached once in Start, and every button rect is a fraction of these two
	/// values.
	/// </summary>
	float scwidth, scheight;
	/// <summary>
	/// Runs from 1 to MaxStages and wraps at both ends through the previous and next buttons.
	/// </summary>
	private int currStage;
	/// <summary>
	/// Recomputed every frame by StageManeger while stages are shown; it picks which play button
	/// style is drawn.
	/// </summary>
	private bool isLocked;
	private bool showStages, showLevelSelection, showHelp, showQuit;
	/// <summary>
	/// Chooses the scene to load: true loads build index 1 and false loads index 2.
	/// </summary>
	private bool levelGrass = true;


	void Start () {
		scwidth = Screen.width; 
		scheight = Screen.height;
		
		levelGrass = true;
		
		// Rewritten as 3 on every start, which matches the three cases in StageManeger; the wrap
		// logic reads it back.
		PlayerPrefs.SetInt ("MaxStages", 3);
		
		// GetInt returns 0 for a missing key, so a fresh install starts muted, and any saved
		// non-zero value restores full volume.
		AudioListener.volume = (PlayerPrefs.GetInt ("AppVolume") == 0) ? 0 : 1;
		
		// Seeds the flags only when absent, so saved unlocks survive restarts; a missing flag
		// reads as 0, which means locked.
		if (!PlayerPrefs.HasKey ("Stage2UnlockFlag"))
			PlayerPrefs.SetInt ("Stage2UnlockFlag", 0);
		if (!PlayerPrefs.HasKey ("Stage3UnlockFlag"))
			PlayerPrefs.SetInt ("Stage3UnlockFlag", 0);
		
		showStages = false;
		showLevelSelection = false;
		showHelp = false;
		showQuit = false;
		currStage = 1;
		
		mainMenuContainer.SetActive (true);
		stageMenuContainer.SetActive (false);
	}
	
	void Update () {
		print("testing >>testststs");
		// The containers are toggled every frame rather than on change, so they always match
		// showStages.
		if (showStages) {
			mainMenuContainer.SetActive (false);
			stageMenuContainer.SetActive (true);
			StageManeger ();
		}
		else{
			mainMenuContainer.SetActive (true);
			stageMenuContainer.SetActive (false);
		}
		
		if (Application.platform == RuntimePlatform.Android) {
			// Escape unwinds one layer at a time: stages, then help, then the quit dialog, and
			// from the plain main menu it opens the quit dialog. Leaving the stage browser also
			// clears showLevelSelection, so it reopens at stage browsing.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (showStages) {
					showStages = false;
					showLevelSelection = false;
				}
				else if (showHelp) {
					showHelp = false;
				}
				else if (showQuit) {
					showQuit = false;
				}
				else {
					showQuit = true;
				}
			}
		}
	}
	
	void OnGUI() {
		if (!showStages)
			GUI.DrawTexture (new Rect (scwidth * 0.2f, scheight * 0.1f, scwidth * 0.6f, scheight * 0.35f), texTitle);
		// Both methods are called; each one checks showLevelSelection itself, so only one draws in
		// a frame.
		if(showStages) {
			ShowStagesMenu();
			showLevelSelectionMethod();
		} else if(showHelp) {
			ShowHelpScreen();
		}
		
		else if(showQuit) {
			ShowQuitDialogue();
		}
		else {
			ShowMainMenu();
		}
	}

	/// <summary>
	/// For stages 1 to 3, this shows that stage's animal, hides the other two, points stageCam at
	/// it and hands the number to the persistent SceneManager. Stage 1 is never locked; stages 2
	/// and 3 stay locked unless their PlayerPrefs flag equals exactly 1. Any other currStage
	/// changes nothing.
	/// </summary>
	private void StageManeger()
	{
		switch (currStage) {
		case 1:
			stageCam.camTarget = wolf.transform;
			wolf.SetActive(true);
			bear.SetActive(false);
			lion.SetActive(false);
			sceneManeger.currStage = 1;
			isLocked = false;
			break;
		case 2:
			stageCam.camTarget = bear.transform;
			bear.SetActive(true);
			wolf.SetActive(false);
			lion.SetActive(false);
			sceneManeger.currStage = 2;
			isLocked = (PlayerPrefs.GetInt("Stage2UnlockFlag") == 1)? false : true;
			break;
		case 3:
			stageCam.camTarget = lion.transform;
			lion.SetActive(true);
			wolf.SetActive(false);
			bear.SetActive(false);
			sceneManeger.currStage = 3;
			isLocked = (PlayerPrefs.GetInt("Stage3UnlockFlag") == 1)? false : true;
			break;
		default:
			break;
		}

	}

	
	private void ShowMainMenu() {
		if(GUI.Button(new Rect(scwidth * 0.4f, scheight * 0.5f, scwidth * 0.2f, scwidth * 0.2f), string.Empty, guiSkin.GetStyle("btnPlay"))) {
			showStages = true;
		}
		
		
		// Sound Button
		if(AudioListener.volume == 1) {
			// The toggle picks its style from the exact listener volume (1 or 0), the only values
			// this class sets. It also saves the choice to AppVolume so Start restores it.
			if(GUI.Button(new Rect(scwidth * 0.02f, scheight * 0.8f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnSoundOn"))) {
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("AppVolume", 0);
			}
		}
		else if(AudioListener.volume == 0) {
			if(GUI.Button(new Rect(scwidth * 0.02f, scheight * 0.8f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnSoundOff"))) {
				AudioListener.volume = 1;
				PlayerPrefs.SetInt("AppVolume", 1);
			}
		}
		
		// Help Button
		if(GUI.Button(new Rect(scwidth * 0.9f, scheight * 0.6f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnHelp"))) {
			showHelp = true;
		}
		
		// More games Button
		if(GUI.Button(new Rect(scwidth * 0.9f, scheight * 0.8f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnMoreGames"))) {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}
	
	private void ShowStagesMenu() {
		if(!showLevelSelection)
		{
			// Shown only in the first step; the second step overwrites this text.
			txtStage.text = "Stage "+ currStage;
			if(GUI.Button(new Rect(scwidth * 0f, scheight * 0f, scwidth * 0.15f, scwidth * 0.05f), string.Empty, guiSkin.GetStyle("btnBack"))) {
				showStages = false;
			}
			// Height is a fixed fraction of screen width, so the button keeps its proportions
			// across resolutions.
			if(GUI.Button(new Rect(scwidth * 0.02f, scheight * 0.4f, scwidth * 0.08f, scwidth * 0.2f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnPreLevel")))
			{
				// Wraps backwards: from stage 1 it goes to MaxStages (3), and from 3 it goes to 2.
				currStage = (currStage == 1) ? PlayerPrefs.GetInt ("MaxStages") : currStage - 1;
			}
			if(isLocked)
			{
				// While locked, the play button is drawn but its click does nothing.
				if(GUI.Button(new Rect(scwidth * 0.375f, scheight * 0.85f, scwidth * 0.25f, scwidth * 0.12f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnPlayLocked"))) {
				}
			}
			else
			{
				if(GUI.Button(new Rect(scwidth * 0.375f, scheight * 0.85f, scwidth * 0.25f, scwidth * 0.12f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnPlayStage"))) {
					showLevelSelection = true;
				}
			}
			if(GUI.Button(new Rect(scwidth * 0.9f, scheight * 0.4f, scwidth * 0.08f, scwidth * 0.2f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnNextLevel")))
			{
				// Wraps forwards: from stage 3 it goes back to 1.
				currStage = (currStage == PlayerPrefs.GetInt ("MaxStages")) ? 1 : currStage + 1;
			}
		}
	}

	/// <summary>
	/// The second browsing step reuses the same button slots: previous chooses grass, next chooses
	/// snow, and play loads the matching scene. Back returns to stage browsing and keeps the
	/// terrain chosen.
	/// </summary>
	private void showLevelSelectionMethod()
	{
		if (showLevelSelection) 
		{
			txtStage.text = "Select Level";
			if(GUI.Button(new Rect(scwidth * 0f, scheight * 0f, scwidth * 0.15f, scwidth * 0.05f), string.Empty, guiSkin.GetStyle("btnBack"))) {
				showLevelSelection = false;
			}
			if(GUI.Button(new Rect(scwidth * 0.02f, scheight * 0.4f, scwidth * 0.08f, scwidth * 0.2f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnPreLevel")))
			{
				snowTerrain.SetActive(false);
				grassTerrain.SetActive(true);
				levelGrass = true;
			}
			if(GUI.Button(new Rect(scwidth * 0.375f, scheight * 0.85f, scwidth * 0.25f, scwidth * 0.12f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnPlayStage"))) {
				// The stage stored in sceneManeger.currStage travels with the load because
				// SceneManager survives scene changes.
				if(levelGrass)
					Application.LoadLevel(1);
				else Application.LoadLevel (2);
			}
			if(GUI.Button(new Rect(scwidth * 0.9f, scheight * 0.4f, scwidth * 0.08f, scwidth * 0.2f * (152f / 252f)), string.Empty, guiSkin.GetStyle("btnNextLevel")))
			{
				snowTerrain.SetActive(true);
				grassTerrain.SetActive(false);
				levelGrass = false;
			}
		}
	}
	
	private void ShowHelpScreen() {
		GUI.DrawTexture(new Rect(scwidth * 0f, scheight * 0f, scwidth * 1f, scheight * 1f), texHelp);
		if(GUI.Button(new Rect(scwidth * 0f, scheight * 0f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnBack"))) {
			showHelp = false;
		}
	}
	
	private void ShowQuitDialogue() {
		// The box spans the full width with a height fixed relative to width, and it is centred
		// vertically. For example, at 1280x800 the height is 720, so y = (800 - 720) / 2 = 40.
		GUI.DrawTexture(new Rect((scwidth - (scwidth * 1f)) / 2f, (scheight - scwidth * 1f * (720f / 1280f)) / 2f, scwidth * 1f, scwidth * 1f * (720f / 1280f)), texQuitBox);
		if(GUI.Button(new Rect(scwidth * 0.2f, scheight * 0.53f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnYes"))) {
			Application.Quit();
		}
		
		// No Button
		if(GUI.Button(new Rect(scwidth * 0.6f, scheight * 0.53f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnNo"))) {
			showQuit = false;
		}
	}
}
