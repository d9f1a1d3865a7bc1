using UnityEngine;
// Movement and camera script.
// The ball rolls forward at 'Speed'.
// The camera is placed behind the ball.
// The camera can slide in any direction.
// Rotation, in this case, turns the ball in it's y axis.
public class Move : MonoBehaviour {
	public Rigidbody RB;
	public GameObject Cam;
	public Vector3 CamPos;
	public float Speed;
	// private bools.
	bool Lis;
	bool Ris;
	void Start () {
	
	}
	

	void FixedUpdate () {
		// Movement is along the ball's own facing, so turning steers the roll.
		transform.Translate (0f,0f,Speed*Time.deltaTime);
		Cam.transform.position = transform.position + new Vector3 (0f,2f,-3.5f)+CamPos;
		// Pulls the heading back toward straight on each physics step, because the turn uses the
		// quaternion y component.
		transform.Rotate(0f,-transform.rotation.y*2.5f,0f);
		if(Lis){transform.Rotate(0f,-75f*Time.deltaTime,0f);}
		if(Ris){transform.Rotate(0f,75f*Time.deltaTime,0f);}
	}
	/// <summary>
	/// Any trigger contact ends the run and returns to the menu.
	/// </summary>
	void OnTriggerEnter(){
		Application.LoadLevel("Start");
		}
	// Left On
	void L () {
		Lis = true;
	}
	// Right On
	void R (){
		Ris = true;
	}
	// Left Off
	void NL () {
		Lis = false;
	}
	// Right Off
	void NR () {
		Ris = false;
	}
}
