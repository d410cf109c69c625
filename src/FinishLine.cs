using UnityEngine;

public class FinishLine : MonoBehaviour {

	int numCol;

	// Use this for initialization
	void Awake () {
		numCol = 0;
	}

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Player") {
			numCol ++;
			// Disabling the player stops it counting twice; the level ends once both arrive.
			col.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if( this.numCol == 2 ){
		
			GameStatus.NextLevel ();
		}
	}
}
