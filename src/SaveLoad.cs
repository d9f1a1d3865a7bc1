/*
 * Lets the player store and recall the nine ball, track and background color channels in four
 * slots. Save or Load shows its confirmation panel and raises a flag. A slot button then sets the
 * slot number and Done, and the next Update hides both panels and carries out the pending save or
 * load. Back copies the current image colors into the UsingC keys that the game scenes read.
 */
using UnityEngine;
using UnityEngine.UI;
public class SaveLoad : MonoBehaviour {
	public Image B,T,S;
	public Slider S1,S2,S3,S4,S5,S6,S7,S8,S9;
	/// <summary>
	/// Must hold at least nine entries; the image colors land here as 0 to 1 fractions.
	/// </summary>
	public float[] Colors;
	public RectTransform SaveB;
	public RectTransform LoadB;
	int Savenum;
	bool Saving,Loading,Done=false;
	// Colors are called via percentages.
	// The ball color begins at index[0].
	// The track color begins at index[3].
	// The background color begins at index[6].
	// [0-8] ^^

	void Start () {
	
	}
	

	void Update () {
		if (Done){
			SaveB.transform.position = new Vector3 (0,10000,0);
			LoadB.transform.position = new Vector3 (0,10000,0);
			Done = false;
			if (Saving) {
				for (int i = 0; i < 9; i++) {
					Colors [0] = B.color.r;
					Colors [1] = B.color.g;
					Colors [2] = B.color.b;
					Colors [3] = T.color.r;
					Colors [4] = T.color.g;
					Colors [5] = T.color.b;
					Colors [6] = S.color.r;
					Colors [7] = S.color.g;
					Colors [8] = S.color.b;
					// The key is the slot digit followed by the channel index, so slot 2's track
					// blue is stored under "25".
					PlayerPrefs.SetFloat (Savenum + "" + i, Colors [i]);
				}
				Saving = false;
				Done = false;
			} else if (Loading) {
				// Stored fractions are scaled back to the sliders' 0 to 255 range; an unused slot
				// reads as 0.
				S1.value = PlayerPrefs.GetFloat (Savenum + "" + 0, 0) * 255;
				S2.value = PlayerPrefs.GetFloat (Savenum + "" + 1, 0) * 255;
				S3.value = PlayerPrefs.GetFloat (Savenum + "" + 2, 0) * 255;
				S4.value = PlayerPrefs.GetFloat (Savenum + "" + 3, 0) * 255;
				S5.value = PlayerPrefs.GetFloat (Savenum + "" + 4, 0) * 255;
				S6.value = PlayerPrefs.GetFloat (Savenum + "" + 5, 0) * 255;
				S7.value = PlayerPrefs.GetFloat (Savenum + "" + 6, 0) * 255;
				S8.value = PlayerPrefs.GetFloat (Savenum + "" + 7, 0) * 255;
				S9.value = PlayerPrefs.GetFloat (Savenum + "" + 8, 0) * 255;
			}
			Loading = false;
			Done = false;
		}
	}
	// Save and load commands for confirmation and decision.
	void Save () {
		SaveB.transform.position = new Vector3(0,1,300);
		Saving = true;
	}
	void Load() {
		LoadB.transform.position = new Vector3(0,1,300);
		Loading = true;
	}
	// Returns to menu and saves color to the using colors.
	void Back (){
		for (int i = 0; i < 9; i++) {
			Colors [0] = B.color.r;
			Colors [1] = B.color.g;
			Colors [2] = B.color.b;
			Colors [3] = T.color.r;
			Colors [4] = T.color.g;
			Colors [5] = T.color.b;
			Colors [6] = S.color.r;
			Colors [7] = S.color.g;
			Colors [8] = S.color.b;
			PlayerPrefs.SetFloat ("UsingC" + i, Colors [i]);
		}
		Application.LoadLevel("Start");
	}
	// 4 Save slots, numbered 1-4.
	void num1 () {
		Savenum = 1;
		Done = true;
	}
	void num2 () {
		Savenum = 2;
		Done = true;
	}
	void num3 () {
		Savenum = 3;
		Done = true;
	}
	void num4 () {
		Savenum = 4;
		Done = true;
	}
}
