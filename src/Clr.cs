/*
 * Colors the tagged track objects, the sky camera background and the ball from the saved UsingC0
 * to UsingC8 fractions, each multiplied by 255 and truncated to a byte; tracks are colored in
 * Start and again every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class Clr : MonoBehaviour {
	public Camera SkyC;
	public Text BallNameC;
	public MeshRenderer BallC;
	public GameObject[] TrackC;

	void Start () {
		TrackC = GameObject.FindGameObjectsWithTag("Track");
		foreach (GameObject track in TrackC) {track.GetComponent<MeshRenderer>().material.color = new Color32((byte)(PlayerPrefs.GetFloat("UsingC3",1)*255),(byte)(PlayerPrefs.GetFloat("UsingC4",1)*255),(byte)(PlayerPrefs.GetFloat("UsingC5",1)*255),255);
		}
		}
	
	// Colors are changed by percents.

	void Update () {
		foreach (GameObject track in TrackC) {track.GetComponent<MeshRenderer>().material.color = new Color32((byte)(PlayerPrefs.GetFloat("UsingC3",1)*255),(byte)(PlayerPrefs.GetFloat("UsingC4",1)*255),(byte)(PlayerPrefs.GetFloat("UsingC5",1)*255),255);
		}
		// With nothing saved, the defaults give a sky of (0,127,255), since 0.5*255 truncates to
		// 127.
		SkyC.backgroundColor = new Color32((byte)(PlayerPrefs.GetFloat("UsingC6",0)*255),(byte)(PlayerPrefs.GetFloat("UsingC7",0.5f)*255),(byte)(PlayerPrefs.GetFloat("UsingC8",1)*255),255);
		BallC.material.color = new Color32((byte)(PlayerPrefs.GetFloat("UsingC0",1)*255),(byte)(PlayerPrefs.GetFloat("UsingC1",0.5f)*255),(byte)(PlayerPrefs.GetFloat("UsingC2",0)*255),255);
	}
}
