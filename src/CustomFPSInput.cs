/*
 * Turns touch input into aiming, shooting and zooming for the FPSController and GunHanddle on this
 * object. Start builds screen-proportional regions: drags in the left 80% of the screen aim, and
 * presses on two regions at the right fire or zoom. OnGUI only draws matching buttons; the actions
 * come from the touch checks in Update.
 */
using UnityEngine;
[RequireComponent (typeof ( FPSController ))]
public class CustomFPSInput : MonoBehaviour {
	GunHanddle gunHanddle;
	FPSController FPSmotor;
	Rect shootRect;
	Rect zoomRect;
	public GUISkin guiSkin;
	[HideInInspector]
	public bool isPaused=false;
	public float perspectiveZoomSpeed = 0.5f;
	public float orthoZoomSpeed = 0.5f;
	/// <summary>
	/// Read once at Start; later screen size changes are not picked up.
	/// </summary>
	float scwidth;
	float scheight;
	
	TouchScreenVal touchAim;
	TouchScreenVal touchShoot;
	TouchScreenVal touchZoom;
	// Use this for initialization
	void Start () {
		scwidth=Screen.width;
		scheight=Screen.height;
		Application.targetFrameRate = 60;
		// Both sides are sized from screen height so the buttons stay square; GUI rects count y
		// from the top.
		shootRect=new Rect(scwidth*0.8f,scheight*0.7f,scheight*0.3f,scheight*0.3f);
		zoomRect=new Rect(scwidth*0.85f,scheight*0.48f,scheight*0.2f,scheight*0.2f);
		touchAim=new TouchScreenVal(new Rect(0,0,scwidth*0.8f,scheight));
		
		// Touch input counts y from the bottom, so the rect is flipped: with height 1000,
		// shootRect y 700 and height 300 give touch y 0.
		Rect shootTouchRect=new Rect(shootRect.x,scheight-shootRect.y-shootRect.height,shootRect.width,shootRect.height);
		Rect zoomTouchRect=new Rect(zoomRect.x,scheight-zoomRect.y-zoomRect.height,zoomRect.width,zoomRect.height);
		touchShoot=new TouchScreenVal(shootTouchRect);
		touchZoom=new TouchScreenVal(zoomTouchRect);
	}
	
	void Awake() {
		FPSmotor=GetComponent<FPSController>();
		gunHanddle = GetComponent<GunHanddle>();
	}	
	
	// Update is called once per frame
	void Update () {
		if (isPaused) {
			return;
		}
		Vector2 aimDir=touchAim.OnDragDirection(true);
		FPSmotor.Aim(aimDir);

		if(touchShoot.OnTouchPress()){
			gunHanddle.Shoot();
		}
		if(touchZoom.OnTouchPress2()){
			gunHanddle.Zoom();
		}
	}
	
	void OnGUI(){
		
		// Buttons are hidden while paused or when the current gun's object is inactive.
		if (isPaused||!gunHanddle.CurrentGun.gameObject.activeInHierarchy) {
			return;
		}
		if(GUI.Button(shootRect,"",guiSkin.GetStyle("btnShoot"))){
			Debug.Log("Clicked the shoot button");
		}
		if(GUI.Button(zoomRect,"",guiSkin.GetStyle("btnZoom"))){
			Debug.Log("Clicked the zoom button");
			
		}
	}
	
	void OnPauseGame(){
		isPaused=true;
	}
	void OnResumeGame(){
		isPaused=false;
	}
}
