/*
 * Adds one point every 0.1 seconds while a downward raycast from this object hits something, shows
 * the score in the Score text, and stores any new best under SE.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Scoree : MonoBehaviour { public static int ScoreE, HighScoreE; bool CanScore;
	void Start () {
		HighScoreE = PlayerPrefs.GetInt("SE",0);
		ScoreE = 0; StartCoroutine(AddSco());
	}
	
	// Update is called once per frame
	void Update () {GameObject.Find("Score").GetComponent<Text>().text="" + ScoreE;
		if (!Physics.Raycast (transform.position,Vector3.down,Mathf.Infinity)){CanScore=false;}
		else {CanScore=true;}
		if (ScoreE > HighScoreE){HighScoreE=ScoreE; PlayerPrefs.SetInt("SE",HighScoreE);}
	}
	IEnumerator AddSco () {
		yield return new WaitForSeconds(0.1f);
		if (CanScore){ScoreE++;}
		StartCoroutine(AddSco());
	}
}
