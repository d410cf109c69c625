/*
 * Moves its object between origin and destination in FixedUpdate while moving is set, carrying a
 * Player-tagged rider standing in its trigger. goUp picks the direction and flips at the end of
 * each trip, so successive trips alternate. currentTime resets to zero whenever it is idle.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	public bool moving;
	public Transform platform;
	public Transform origin;
	public Transform destination;
	public bool goUp;
	public float translateDuration = 3.0f;
	float currentTime;
	Transform player;

	public void Start(){
		this.moving = false;
	}

	public void OnDrawGizmos(){

		Gizmos.color = Color.green;
		Gizmos.DrawCube (this.origin.position, new Vector3 (0.2f, 0.2f, 0.2f));

		Gizmos.color = Color.red;
		Gizmos.DrawCube (this.destination.position, new Vector3 (0.2f, 0.2f, 0.2f));

	}

	// Update is called once per frame
	public void FixedUpdate () {

		if (this.goUp && this.moving) {
		
			this.currentTime += Time.deltaTime;
			
			float currentTransaltion = this.currentTime / this.translateDuration;

			// The trip is cut at 95% of translateDuration and snapped to the end, so with 3 s it
			// stops at 2.85 s.
			if (currentTransaltion >= 0.95f) {
				currentTransaltion = 1.0f;
				this.moving = false;
				this.goUp = false;
			}
			
			// Lerp starts from platform's current position each step with a growing fraction, so
			// the path eases toward the end rather than moving at constant speed.
			Vector3 pos = Vector3.Lerp (this.platform.position, this.destination.position, currentTransaltion);
			
			this.transform.position = pos;

			if (this.player)
			{
				// The rider is placed half a unit above the computed position.
				pos.y += 0.5f;
				this.player.position = pos;
			}
		}
		else if (this.moving)
		{
			this.currentTime += Time.deltaTime;
			
			float currentTransaltion = this.currentTime / this.translateDuration;
			
			if (currentTransaltion >= 0.95f) {
				currentTransaltion = 1.0f;
				this.moving = false;
				this.goUp = true;
			}
			
			Vector3 pos = Vector3.Lerp (this.platform.position, this.origin.position, currentTransaltion);
			
			this.transform.position = pos;
			
			if (this.player)
			{
				pos.y += 0.5f;
				this.player.position = pos;
			}
		}
		else {
			this.currentTime = 0.0f;
		}
	}

	public void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Player")
		{
			this.player = collision.gameObject.transform;
		}
	}

	public void OnTriggerExit(Collider collision){
		if (collision.gameObject.tag == "Player")
		{
			this.player = null;
		}
	}
}
