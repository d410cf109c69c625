using UnityEngine;

public class StartScreen : MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () {
		// Holding Submit loads build index 1, the first level.
		if (Input.GetButton ("Submit")) {
			InitGame();
		}
	}
	
	public void InitGame () {
		Application.LoadLevel(1);
	}
}
