/*
 * Keeps this object and the one named M across scene loads, then sets volumes each frame: M at
 * 0.25 and this muted on Start, both quieter on ColorCo, and this at 0.25 elsewhere.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		DontDestroyOnLoad (GameObject.Find("M"));
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "Start") {
			GameObject.Find ("M").GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().volume = 0.0f;
		} else if(Application.loadedLevelName == "ColorCo"){
			GameObject.Find ("M").GetComponent<AudioSource>().volume = 0.0625f;
			GetComponent<AudioSource>().volume = 0.125f;
		} else {GetComponent<AudioSource>().volume = 0.25f;}
	}
}
