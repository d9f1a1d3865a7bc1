using UnityEngine;

public class KillP : MonoBehaviour {
	public GameObject Killer;
	// If this piece is higher in the y axis than -999 and behind the killer in the z axis, it is destroyed.
	// NOP is taken away from for each piece destroyed.
	void Start () {
	
	}
	
	void Update () {
		// Parked template pieces sit at -999 or below and so are never destroyed.
		if (transform.position.y > -999) {
		// Lowering NOP lets the placer build a new piece for each one removed.
		if (transform.position.z < Killer.transform.position.z) {PlacePeice1.NOP--; Destroy(gameObject);}
		}
	}
}
