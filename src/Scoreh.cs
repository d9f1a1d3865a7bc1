/*
 * Adds two points every 0.1 seconds while a downward raycast from this object hits something,
 * shows the score in the Score text, and stores any new best under SH.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Scoreh : MonoBehaviour { public static int ScoreH, HighScoreH; bool CanScore;
	void Start () {
		HighScoreH = PlayerPrefs.GetInt("SH",0);
		ScoreH = 0; StartCoroutine(AddSco());
	}
	
	// Update is called once per frame
	void Update () {GameObject.Find("Score").GetComponent<Text>().text="" + ScoreH;
		if (!Physics.Raycast (transform.position,Vector3.down,Mathf.Infinity)){CanScore=false;}
		else {CanScore=true;}
		if (ScoreH > HighScoreH){HighScoreH=ScoreH; PlayerPrefs.SetInt("SH",HighScoreH);}
	}
	IEnumerator AddSco () {
		yield return new WaitForSeconds(0.1f);
		if (CanScore){ScoreH=ScoreH+2;}
		StartCoroutine(AddSco());
	}
}
