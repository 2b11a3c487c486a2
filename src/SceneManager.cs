/*
 * Holds the chosen stage number and survives scene loads through DontDestroyOnLoad, so the value
 * set in the menu reaches the loaded scene.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

	public int currStage;
	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
	
	}
}
