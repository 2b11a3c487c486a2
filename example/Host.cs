// The start: a console host that plays the engine's part. It builds the scenes in code, wired as
// the Inspector would, runs the frame loop, turns typed lines into taps, drags and the back key,
// and prints the screen after each line. Art and sound are blank placeholders with a name and a
// length. The log (Debug.Log, print) goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host {
	static GUISkin skin;
	/// <summary>The objects with something to see: animals, previews and terrains.</summary>
	static HashSet<GameObject> art = new HashSet<GameObject> ();

	public static void Main (string[] args) {
		Console.Write (Boot (args.Contains ("menu2")));
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Console.Write (Do (line));
	}

	/// <summary>Starts afresh at scene 0, the main menu or the alternative one; 1 and 2 are the grass and snow maps.</summary>
	public static string Boot (bool menu2) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		art.Clear ();
		AudioSource.started.Clear ();
		skin = new GUISkin { customStyles = ("label btnPause btnResume btnMenu btnSoundOn btnSoundOff btnRetry btnPlay btnMoreGames btnHelp btnBack"
			+ " btnPreLevel btnNextLevel btnPlayLocked btnPlayStage btnYes btnNo btnLevel1 btnLevel2 btnLevel3 btnShoot btnZoom")
			.Split (' ').Select (n => new GUIStyle { name = n }).ToArray () };
		Application.levels.Add (new KeyValuePair<string, Action> (menu2 ? "Menu2" : "Menu", menu2 ? (Action)Menu2 : Menu));
		Application.levels.Add (new KeyValuePair<string, Action> ("Grass", () => Map ("GrassTerrain")));
		Application.levels.Add (new KeyValuePair<string, Action> ("Snow", () => Map ("SnowTerrain")));
		Application.LoadLevel (0);
		Frame ();
		Frame ();
		return Show ();
	}

	/// <summary>Carries out one typed line and returns the screen after it.</summary>
	public static string Do (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string said = "";
		switch (words.Length > 0 ? words[0] : "") {
		case "tap":
			if (words.Length == 3) {
				Tap (new Vector2 (Number (words[1]), Number (words[2])));
				break;
			}
			var button = GUI.screen.Find (d => d.kind == "button" && d.what == words[1]);
			if (button.what == null)
				said = "no button " + words[1] + " on the screen\n";
			else
				Tap (new Vector2 (button.rect.center.x, Screen.height - button.rect.center.y));
			break;
		case "drag":
			float dx = Number (words[1]), dy = Number (words[2]);
			Vector2 from = new Vector2 (Screen.width * 0.4f - dx / 2, Screen.height * 0.5f - dy / 2), to = new Vector2 (from.x + dx, from.y + dy);
			Frame (new Touch { position = from, phase = TouchPhase.Began });
			Frame (new Touch { position = to, deltaPosition = new Vector2 (dx, dy), phase = TouchPhase.Moved });
			Frame (new Touch { position = to, phase = TouchPhase.Ended });
			break;
		case "back":
			Input.backKey = true;
			Frame ();
			Input.backKey = false;
			Frame ();
			break;
		case "wait":
			for (int frame = 0; frame < Number (words[1]) * 60 && !Application.quit; frame++)
				Frame ();
			break;
		default:
			said = "type: tap NAME | tap X Y | drag DX DY | back | wait S | quit\n";
			break;
		}
		return said + Show ();
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	/// <summary>A finger down and up at a point (y up), with the GUI click that a phone gives with it.</summary>
	static void Tap (Vector2 point) {
		GUI.click = new Vector2 (point.x, Screen.height - point.y);
		Frame (new Touch { position = point, phase = TouchPhase.Began });
		Frame (new Touch { position = point, phase = TouchPhase.Ended });
	}

	static void Frame (params Touch[] touches) {
		Input.touches = touches;
		Engine.Frame ();
		Input.touches = new Touch[0];
	}

	/// <summary>The screen: what the GUI drew, the GUIText, the camera on top and what it sees, the sounds started.</summary>
	static string Show () {
		StringBuilder screen = new StringBuilder ();
		screen.AppendFormat ("time {0:0.00} scene {1} {2}\n", Time.time, Application.loadedLevel, Application.loadedLevelName);
		foreach (var drawn in GUI.screen)
			screen.AppendLine (drawn.kind + " " + drawn.what);
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType (typeof(GUIText)).Cast<GUIText> ().Where (t => t.enabled))
			screen.AppendLine ("text " + text.text);
		Camera camera = UnityEngine.Object.FindObjectsOfType (typeof(Camera)).Cast<Camera> ().Where (c => c.enabled).OrderBy (c => c.depth).LastOrDefault ();
		if (camera != null) {
			Transform view = camera.transform;
			screen.AppendFormat ("camera {0} at ({1:0.0}, {2:0.0}, {3:0.0}) facing {4:0} fov {5:0}{6}\n", camera.gameObject.name, view.position.x, view.position.y,
				view.position.z, view.eulerAngles.y, camera.fieldOfView, camera.image == null ? "" : string.Concat (camera.image.passes.Select (p => ", through " + p)));
			double focal = Screen.height / 2 / Math.Tan (camera.fieldOfView * Math.PI / 360);
			foreach (GameObject seen in art.Where (g => g.activeInHierarchy)) {
				Vector3 p = Quaternion.Inverse (view.rotation) * (seen.transform.position - view.position);
				double x = Screen.width / 2 + p.x / p.z * focal, y = Screen.height / 2 + p.y / p.z * focal;
				Animation animation = seen.GetComponent<Animation> ();
				if (p.z > 0 && x >= 0 && x < Screen.width && y >= 0 && y < Screen.height)
					screen.AppendFormat ("sees {0} ({1:0},{2:0}){3}\n", seen.name, x, y, animation == null || animation.playing == null ? "" : " " + animation.playing);
			}
			RaycastHit hit;
			screen.AppendLine ("centre " + (Physics.Raycast (view.position, view.forward, out hit) ? hit.collider.gameObject.name : "nothing"));
		}
		if (AudioSource.started.Count > 0)
			screen.AppendLine ("sounds" + (AudioListener.volume == 0 ? " (muted)" : "") + ": " + string.Join (", ", AudioSource.started));
		AudioSource.started.Clear ();
		return screen.ToString ();
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null, bool seen = false) {
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3 (x, y, z);
		if (seen)
			art.Add (made);
		return made;
	}

	static GameObject Animal (string name, float x, float z, GameObject parent) {
		GameObject animal = Make (name, x, 0, z, parent, true);
		animal.AddComponent<Animation> ();
		return animal;
	}

	static GameObject MakeCamera (string name, float x, float y, float z, GameObject parent, float depth) {
		GameObject made = Make (name, x, y, z, parent);
		made.AddComponent<Camera> ().depth = depth;
		made.AddComponent<AudioListener> ();
		return made;
	}

	static void Effect<T> (GameObject camera, string shader) where T : ImageEffectBase {
		camera.AddComponent<T> ().shader = new Shader { name = shader };
	}

	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field).SetValue (target, value);
	}

	/// <summary>
	/// Fills a script's texture, sound, clip and skin fields as the Inspector would with assets:
	/// blank placeholders named after the fields, the clips added to the object's Animation.
	/// </summary>
	static T Wire<T> (T script) where T : Component {
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			object value = field.FieldType == typeof(Texture2D) ? new Texture2D { name = field.Name }
				: field.FieldType == typeof(AudioClip) ? new AudioClip { name = script.gameObject.name + " " + field.Name.Replace ("Sound", ""), length = 1 }
				: field.FieldType == typeof(AnimationClip) ? new AnimationClip { name = field.Name.Replace ("Anim", ""), length = 2 }
				: field.FieldType == typeof(GUISkin) ? (object)skin : null;
			if (value is AnimationClip clip)
				script.GetComponent<Animation> ().AddClip (clip, clip.name);
			if (value != null)
				field.SetValue (script, value);
		}
		return script;
	}

	/// <summary>Four waypoints round a centre.</summary>
	static Transform[] Loop (GameObject parent, float x, float z, float radius) {
		return new[] { Make ("Waypoint", x + radius, 0, z, parent), Make ("Waypoint", x, 0, z + radius, parent), Make ("Waypoint", x - radius, 0, z, parent),
			Make ("Waypoint", x, 0, z - radius, parent) }.Select (w => w.transform).ToArray ();
	}

	/// <summary>The goat, sheep and stag that walk their loops behind the menus and call now and then.</summary>
	static Transform[] MenuAnimals (GameObject parent) {
		Type[] kinds = { typeof(MainMenuGoat), typeof(MainMenuSheep), typeof(MainMenuStag) };
		return kinds.Select ((kind, i) => {
			GameObject animal = Animal (kind.Name.Replace ("MainMenu", "Menu"), 4 * i - 2, 6, parent);
			animal.AddComponent<AudioSource> ();
			animal.GetComponent<Animation> ().AddClip (new AnimationClip { name = "walk", length = 1 }, "walk");
			Set (Wire (animal.AddComponent (kind)), "targets", Loop (parent, 4 * i - 4, 4 + 2 * i, 2));
			return animal.transform;
		}).ToArray ();
	}

	static void Menu () {
		SceneManager stageManager = Make ("StageManager", 0, 0, 0).AddComponent<SceneManager> ();
		GameObject mainMenu = Make ("MainMenuContainer", 0, 0, 0), stageMenu = Make ("StageMenuContainer", 0, 0, 0);
		MakeCamera ("MenuCamera", 0, 3, -15, mainMenu, 0).AddComponent<CamRotate> ();
		MenuAnimals (mainMenu);
		MainMenuScript menu = Wire (Make ("MainMenu", 0, 0, 0).AddComponent<MainMenuScript> ());
		menu.sceneManeger = stageManager;
		menu.mainMenuContainer = mainMenu;
		menu.stageMenuContainer = stageMenu;
		menu.stageCam = MakeCamera ("StageCamera", 0, 2, -6, stageMenu, 0).AddComponent<CameraRotate> ();
		menu.wolf = Animal ("Wolf", 0, 0, stageMenu);
		menu.bear = Animal ("Bear", 0, 0, stageMenu);
		menu.lion = Animal ("Lion", 0, 0, stageMenu);
		menu.grassTerrain = Make ("GrassTerrain", 0, 0, 0, stageMenu, true);
		menu.snowTerrain = Make ("SnowTerrain", 0, 0, 0, stageMenu, true);
		menu.snowTerrain.SetActive (false);
		menu.txtStage = Make ("StageText", 0, 0, 0, stageMenu).AddComponent<GUIText> ();
	}

	static void Menu2 () {
		MainMenuScript2 menu = Wire (Make ("MainMenu", 0, 0, 0).AddComponent<MainMenuScript2> ());
		menu.mainCamera = MakeCamera ("MenuCamera", 0, 3, -15, null, 0).transform;
		menu.animals = MenuAnimals (null);
		menu.camduration = 6;
		menu.camSpeed = 3;
	}

	/// <summary>
	/// A map: the GameManager with three stages of four waves, each stage's prey on its loop, the
	/// helicopter rig, the flyover and dead cameras with the image effects, and on grass a wild goat.
	/// </summary>
	static void Map (string terrain) {
		GameManagerScript manager = Wire (Make ("GameManager", 0, 0, 0).AddComponent<GameManagerScript> ());
		Make (terrain, 0, 0, 0, null, true);
		GameObject heli = Make ("Helicopter", 0, 15, -30);
		MyCameraRotation rotation = heli.AddComponent<MyCameraRotation> ();
		GameObject view = MakeCamera ("HeliCamera", 0, 0, 0, heli, 1);
		GunHanddle gun = view.AddComponent<GunHanddle> ();
		gun.CurrentGun = Make ("Gun", 0.3f, -0.3f, 1, view);
		Wire (view.AddComponent<CustomFPSInput> ());
		rotation.target = Make ("Field", 0, 0, 0).transform;
		rotation.helipos1 = manager.helipos1 = Make ("HeliPos1", 20, 15, -25).transform;
		rotation.gunHanddle = manager.gunHanddle = gun;
		manager.heliPlayer = heli;
		GameObject flyover = MakeCamera ("FlyoverCamera", 0, 20, 0, null, 2), dead = MakeCamera ("DeadCamera", 0, 0, 0, null, 3);
		flyover.SetActive (false);
		dead.SetActive (false);
		manager.startActionCam = flyover.AddComponent<StartActionCamera> ();
		Effect<TwirlEffect> (flyover, "Twirl");
		Effect<SepiaToneEffect> (dead, "Sepia Tone");
		Effect<VortexEffect> (dead, "Vortex");
		string[] prey = { "Goat", "Stag", "Sheep" }, predators = { "STANDARD_WOLF", "BEAR", "LION" };
		Type[] preyScripts = { typeof(MyGoatScript), typeof(StagScript), typeof(SheepScript) };
		int[] kills = { 1, 2, 2, 4 };
		for (int s = 1; s <= 3; s++) {
			GameObject stage = Make ("Stage" + s, 0, 0, 0);
			stage.SetActive (false);
			Set (manager, "stage" + s, stage);
			GameObject animal = Animal (prey[s - 1], 4, 0, stage);
			animal.tag = prey[s - 1];
			animal.AddComponent<Collider> ();
			MyGoatScript goat = (MyGoatScript)Wire (animal.AddComponent (preyScripts[s - 1]));
			goat.targets = Loop (stage, 0, 0, 4);
			goat.heliPlayer = heli;
			goat.deadCam = dead;
			goat.asActionCam = flyover.GetComponent<Camera> ();
			for (int w = 1; w <= 4; w++) {
				GameObject wave = Make ("Wave" + w, 0, 0, 0, stage);
				wave.SetActive (false);
				Set (manager, "stage" + s + "Wave" + w, wave);
				for (int i = 0; i < kills[w - 1]; i++) {
					double angle = (i * 90 + w * 20) * Math.PI / 180;
					GameObject predator = Animal (predators[s - 1] + (i + 1), (float)(35 * Math.Sin (angle)), (float)(35 * Math.Cos (angle)), wave);
					predator.AddComponent<Collider> ().radius = 1.5f;
					Component script = Wire (predator.AddComponent (s < 3 ? typeof(BearScript) : typeof(LionScript)));
					Set (script, "target", animal.transform);
					Set (script, "roarAfterSeconds", 2f);
					Set (script, "runAfterSeconds", 10f);
				}
			}
		}
		if (terrain == "GrassTerrain") {
			GameObject wild = Animal ("MountainGoat", -30, 20, null);
			wild.AddComponent<Rigidbody> ();
			wild.AddComponent<Collider> ();
			GoatScript goat = Wire (wild.AddComponent<GoatScript> ());
			goat.model = wild.transform;
			goat.position1 = Make ("GoatSpot", -6, 0, 4).transform;
		}
	}
}
