using UnityEngine;
using UnityEngine.UI;

public class PG : MonoBehaviour {
	public Text TE,TN,TH;
	// High scores set.
	void Start () {
		// Scores default to 0 before any game has been played.
		TE.text = ""+PlayerPrefs.GetInt("SE",0);
		TN.text = ""+PlayerPrefs.GetInt("SN",0);
		TH.text = ""+PlayerPrefs.GetInt("SH",0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// Play games.
	void PlayE () {
		Application.LoadLevel("GameE");
	}
	void PlayN () {
		Application.LoadLevel("GameN");
	}
	void PlayH () {
		Application.LoadLevel("GameH");
	}
	void Colors () {
		Application.LoadLevel("ColorCo");
	}
}
