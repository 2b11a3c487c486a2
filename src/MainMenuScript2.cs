/*
 * Cycles the camera among animals behind another menu. A self-restarting coroutine advances
 * animalIndex every camduration seconds and restores the speed. Update keeps the camera looking at
 * the current animal and slides it across the ground toward it until it is within 10 units. OnGUI
 * draws the title and then the main, levels or help panel chosen by showLevels and showHelp. Each
 * level button saves its number under "Current Level" and loads scene index 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuScript2 : MonoBehaviour {
	
	public Transform mainCamera;
	public Transform[] animals;
	/// <summary>
	/// Indexes animals and wraps with modulo, so the array must not be empty.
	/// </summary>
	private int animalIndex;
	public float camduration,camSpeed;
    /// <summary>
    /// Set to 0 on arrival and reset to camSpeed by the coroutine, so the camera holds still until
    /// the next animal is chosen.
    /// </summary>
    float localSpeed;
	
	public Texture2D texLevelsBox;
	public Texture2D texTitle;
	public Texture2D texHelp;
	public GUISkin guiSkin;
	private bool showLevels, showHelp;
	
	/// <summary>
	/// Read once at Start; a later resolution change is not picked up.
	/// </summary>
	float scwidth, scheight;
	
	void Start () {
		scwidth = Screen.width;
		scheight = Screen.height;
		animalIndex = 0;
        localSpeed = camSpeed;
		StartCoroutine(MoveCameraToObject(camduration));
		
		showLevels = false;
		showHelp = false;
	}
	
	void Update () {
		mainCamera.LookAt (animals [animalIndex]);
        float localDistnce = (localSpeed * Time.deltaTime);
        // Stopping inside 10 units keeps the camera from reaching the animal.
        if (Vector3.Distance(mainCamera.position, animals[animalIndex].position) <=10)
        {
            localSpeed = 0;
        }
        else
        {
            Vector3 newPos = Vector3.MoveTowards(mainCamera.position, animals[animalIndex].position, localDistnce);
            // Only x and z follow the animal; the camera keeps its own height.
            mainCamera.position = new Vector3(newPos.x, mainCamera.position.y, newPos.z);
        }
		
	}
	
	void OnGUI() {
		
		GUI.DrawTexture(new Rect(scwidth * 0f, scheight * 0f, scwidth * 0.6f, scheight * 0.35f), texTitle);
		if(showLevels) {
			ShowLevelsMenu();
		} else if(showHelp) {
			ShowHelpScreen();
		}
		
		else {
			ShowMainMenu();
		}
	}
	 
	/// <summary>
	/// Starts the next wait before advancing, so exactly one timer is pending at a time and the
	/// cycle never ends. With three animals the index runs 0, 1, 2, 0.
	/// </summary>
	IEnumerator MoveCameraToObject(float seconds) {
		yield return new WaitForSeconds(seconds);
		StartCoroutine(MoveCameraToObject(camduration));
        animalIndex = (animalIndex + 1)%animals.Length;
        localSpeed = camSpeed;
	}
	
	private void ShowMainMenu() {
		if (GUI.Button(new Rect(scwidth * 0.1f, scheight * 0.4f, scwidth * 0.25f, scwidth * 0.25f), string.Empty, guiSkin.GetStyle("btnPlay"))) {
			showLevels = true;
		}
		
		
		// Sound Button
		
		if(AudioListener.volume == 1) {
			if(GUI.Button(new Rect(scwidth * 0.8f, scheight * 0.1f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnSoundOn"))) {
				// The change is not written to PlayerPrefs here, so it lasts only for this
				// session.
				AudioListener.volume = 0;
			}
		}
		else if(AudioListener.volume == 0) {
			if(GUI.Button(new Rect(scwidth * 0.8f, scheight * 0.1f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnSoundOff"))) {
				AudioListener.volume = 1;
			}
		}
		
		// Help Button
		if(GUI.Button(new Rect(scwidth * 0.8f, scheight * 0.4f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnHelp"))) {
			showHelp = true;
		}
		
		if(Application.platform == RuntimePlatform.Android) {
			// Checked only while the main panel is drawn, using a held key rather than a press.
			if(Input.GetKey(KeyCode.Escape)) {
				Application.Quit();
			}
		}
	}
	
	private void ShowLevelsMenu() {
		GUI.DrawTexture(new Rect(scwidth * 0f, scheight * 0.3f,scwidth * 1f, scheight * 0.6f), texLevelsBox);
		// Back Button
		if(GUI.Button(new Rect(scwidth * 0.13f, scheight * 0.35f, scwidth * 0.1f, scheight * 0.1f), string.Empty, guiSkin.GetStyle("btnBack"))) {
			showLevels = false;
		}
		
		if(GUI.Button(new Rect(scwidth * 0.2f, scheight * 0.53f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnLevel1"))) {
			// All three buttons load the same scene, and the level is told apart only by this
			// saved value.
			PlayerPrefs.SetInt("Current Level", 1);
			Application.LoadLevel (1);
		}
		if(GUI.Button(new Rect(scwidth * 0.4f, scheight * 0.53f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnLevel2"))) {
			PlayerPrefs.SetInt("Current Level", 2);
			Application.LoadLevel (1);
		}
		if(GUI.Button(new Rect(scwidth * 0.6f, scheight * 0.53f, scwidth * 0.15f, scwidth * 0.15f), string.Empty, guiSkin.GetStyle("btnLevel3"))) {
			PlayerPrefs.SetInt("Current Level", 3);
			Application.LoadLevel (1);
		}
	}
	
	private void ShowHelpScreen() {
		GUI.DrawTexture(new Rect(scwidth * 0f, scheight * 0f, scwidth * 1f, scheight * 1f), texHelp);
		if(GUI.Button(new Rect(scwidth * 0f, scheight * 0f, scwidth * 0.08f, scwidth * 0.08f), string.Empty, guiSkin.GetStyle("btnBack"))) {
			showHelp = false;
		}
	}
}
