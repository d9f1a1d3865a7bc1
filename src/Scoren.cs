/*
 * Adds one point every 0.1 seconds while a downward raycast from this object hits something, shows
 * the score in the Score text, and stores any new best under SN.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Scoren : MonoBehaviour { public static int ScoreN, HighScoreN; bool CanScore;
	void Start () {
		HighScoreN = PlayerPrefs.GetInt("SN",0);
		ScoreN = 0; StartCoroutine(AddSco());
	}
	
	// Update is called once per frame
	void Update () {GameObject.Find("Score").GetComponent<Text>().text="" + ScoreN;
		if (!Physics.Raycast (transform.position,Vector3.down,Mathf.Infinity)){CanScore=false;}
		else {CanScore=true;}
		if (ScoreN > HighScoreN){HighScoreN=ScoreN; PlayerPrefs.SetInt("SN",HighScoreN);}
	}
	IEnumerator AddSco () {
		yield return new WaitForSeconds(0.1f);
		if(CanScore){ScoreN++;}
		StartCoroutine(AddSco());
	}
}
