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
		// A new game counts its levels from the first again.
		GameStatus.currentLevel = 1;
		Application.LoadLevel(1);
	}
}
