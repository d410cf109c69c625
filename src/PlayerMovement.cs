/*
 * Steps the player one translate unit along x with coroutines that turn it sideways, set the
 * walking animation and move the Rigidbody. Action switches the Trigger the player stands in.
 * Entering and leaving a Trigger-tagged collider records or clears that object.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {

	PlayerAvatar avatar;

	public float translate = 1.0f;
	public float translateDuration = 2.0f;

	Rigidbody playerRidigbody;

	bool canActivateSomethin;
	GameObject trigger;
	// Use this for initialization
	void Start () {

		this.playerRidigbody = this.GetComponent<Rigidbody> ();
		this.avatar = this.GetComponent<PlayerAvatar> ();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	}

	public void MoveForward(){
		StartCoroutine ("IMoveForward");
	}

	public void MoveBackward(){
		StartCoroutine ("IMoveBackward");
	}

	public void Action(){

		// Action does nothing unless a trigger was entered; when it runs, the jump animation plays
		// before Switch.
		if (this.canActivateSomethin) {
		
			if (this.trigger != null){
				
				this.avatar.DoJump();

				Trigger trigScript = this.trigger.GetComponent<Trigger>();

				trigScript.Switch();
			}//if trigger
		}
	}

	/* Move one position */
	IEnumerator IMoveForward(){
		
		Vector3 nextPos = this.transform.position;
		
		nextPos.x += translate;

		/* GIRANT CAP EL COSTAT */
		Quaternion rot = transform.rotation;
		// Yaw 90 turns the forward axis toward positive x, matching the step direction, and keeps
		// the other angles.
		rot = Quaternion.Euler (rot.eulerAngles.x, 90.0f, rot.eulerAngles.z);
		transform.rotation = rot;


		this.avatar.SetIsWalking (true);

		float currentTime = 0.0f;
		while (currentTime < this.translateDuration) {
			
			float currentTransaltion = currentTime / this.translateDuration;
			
			// Lerp restarts from the current position each frame with a growing fraction, so
			// motion eases in. With duration 2, the step ends once within 0.05 of the target or
			// after 2 s.
			Vector3 pos = Vector3.Lerp(this.transform.position, nextPos, currentTransaltion);
			
			this.playerRidigbody.MovePosition(pos);
			
			// The final snap puts x exactly on nextPos, so the step lands a full translate away
			// from where it began.
			if (Mathf.Abs (nextPos.x - pos.x) < 0.05f){
				this.playerRidigbody.MovePosition(nextPos);
				break;
			}
			
			yield return null;
			
			currentTime += Time.deltaTime;
		}

		this.avatar.SetIsWalking (false);
	}

	IEnumerator IMoveBackward(){
		
		Vector3 nextPos = this.transform.position;
		
		nextPos.x -= translate;


		/* GIRANT CAP L'ALTRE COSTAT */
		Quaternion rot = transform.rotation;
		// Yaw 270 turns the forward axis toward negative x for the backward step.
		rot = Quaternion.Euler (rot.eulerAngles.x, 270.0f, rot.eulerAngles.z);
		transform.rotation = rot;
		this.avatar.SetIsWalking (true);
		
		float currentTime = 0.0f;
		while (currentTime < this.translateDuration) {
			
			float currentTransaltion = currentTime / this.translateDuration;
			
			Vector3 pos = Vector3.Lerp(this.transform.position, nextPos, currentTransaltion);
			
			this.playerRidigbody.MovePosition(pos);
			
			if (Mathf.Abs (nextPos.x - pos.x) < 0.05f){
				this.playerRidigbody.MovePosition(nextPos);
				break;
			}
			
			yield return null;
			
			currentTime += Time.deltaTime;
		}

		this.avatar.SetIsWalking (false);
	}

	void OnTriggerEnter(Collider c){
		Debug.Log (c.gameObject.tag);
		if (c.gameObject.tag == "Trigger") {

			this.canActivateSomethin = true;
			this.trigger = c.gameObject;
		}
	}

	void OnTriggerExit(Collider c){
		Debug.Log (c.gameObject.tag);
		if (c.gameObject.tag == "Trigger") {

			this.canActivateSomethin = false;
			this.trigger = null;
		}
	}
}
