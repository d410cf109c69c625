/*
 * Reloads the level when a Player-tagged object collides with it while isActivated is set.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

	public bool isActivated;

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player" && isActivated) {
			GameStatus.Die ();
		}
	}
}
