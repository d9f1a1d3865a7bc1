using UnityEngine;

public class PlacePeice1 : MonoBehaviour {
	int Peice;//The id of the piece you want to create, declared towards the end of the script.
	int Str;
	GameObject ThePeice;//Helps to create the peices
	GameObject Dead;
	MeshFilter MR;
	float Thez;
	float Thex;
	float They;
	public static int NOP;//The number of peices available. Gets called by a script to destroy peices when the ball falls off the track.
	// Creates a path that is 1000 peices long and automatically chooses random peices.
	void Start () {
		// Range upper bound is exclusive, so pieces are 1-16 and piece 17 is never chosen.
		Peice=Random.Range(1,17);
		Thez=0;
		Thex=0;
		They=-1;
		NOP = 0;
	}
	

	void FixedUpdate () {
		// Keeps at most 1000 pieces alive; KillP lowers NOP as pieces fall behind.
		if(NOP<1000){
			// Templates are scene objects named "P1" to "P16", which are cloned.
			ThePeice=GameObject.Find("P"+Peice);
			// Placed 10 units ahead and one unit above the cursor; cursor y starts at -1, so the
			// first piece is at height 0.
			Instantiate(ThePeice, new Vector3(Thex, They+1, Thez+10), new Quaternion(0,0,0,0));
			// Each piece moves the cursor by its own length and offset, so the next piece joins
			// on; for example, piece 9 moves x by 2 and z by 4.
			if(Peice==1 || Peice==17){Thex=Thex; They=They; Thez=Thez+1;}
			if(Peice==2){Thex=Thex; They=They; Thez=Thez+2;}
			if(Peice==3){Thex=Thex+0.5f; They=They; Thez=Thez+2;}
			if(Peice==4){Thex=Thex-0.5f; They=They; Thez=Thez+2;}
			if(Peice==5){Thex=Thex; They=They; Thez=Thez+3;}
			if(Peice==6){Thex=Thex+1; They=They; Thez=Thez+3;}
			if(Peice==7){Thex=Thex-1; They=They; Thez=Thez+3;}
			if(Peice==8){Thex=Thex; They=They; Thez=Thez+4;}
			if(Peice==9){Thex=Thex+2; They=They; Thez=Thez+4;}
			if(Peice==10){Thex=Thex-2; They=They; Thez=Thez+4;}
			if(Peice==11){Thex=Thex; They=They+0.5f; Thez=Thez+2;}
			if(Peice==12){Thex=Thex; They=They-0.5f; Thez=Thez+2;}
			if(Peice==13){Thex=Thex; They=They+1; Thez=Thez+3;}
			if(Peice==14){Thex=Thex; They=They-1; Thez=Thez+3;}
			if(Peice==15){Thex=Thex; They=They+2; Thez=Thez+4;}
			if(Peice==16){Thex=Thex; They=They-2; Thez=Thez+4;}
			Peice=Random.Range(1,17);
			NOP=NOP+1;
			// Where the pieces will be placed.
		}
	}
}
