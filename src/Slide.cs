using UnityEngine;
using UnityEngine.UI;
public class Slide : MonoBehaviour {
	public Slider R,G,B;
	public Image Color;
	public Text TColor;
	// Slide code.
	void Start () {
	
	}
	

	// Update is called once per frame
	void Update () {
		// Slider values are expected in the 0-255 range to fit the byte casts.
		Color.color = new Color32((byte)R.value,(byte)G.value,(byte)B.value,255);
		// The label uses the inverse colour so it stays readable; for example, 200 gives 55.
		TColor.color = new Color32((byte)(-R.value+255),(byte)(-G.value+255),(byte)(-B.value+255),255);
	}
}
