/*
 * Waits 10.5 seconds, then loads the Start scene and adds the Music scene.
 */
using UnityEngine;
using System.Collections;
public class AnimSwch : MonoBehaviour {
	void Start() {
		StartCoroutine (Wt ());
	}
	IEnumerator Wt(){
		yield return new WaitForSeconds(10.5f);
		Application.LoadLevel("Start");
		Application.LoadLevelAdditive ("Music");
	}

}
