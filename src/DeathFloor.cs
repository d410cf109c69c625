/*
 * Reloads the current level when a Player-tagged collider enters its trigger volume.
 */
using UnityEngine;

public class DeathFloor : MonoBehaviour {

	void OnTriggerEnter(Collider c){
		
		if (c.gameObject.tag == "Player") {

			GameStatus.Die ();
		}
	}
}
