/*
 * Rotates a platform between two orientations with coroutines. Activate waits one second, eases it
 * to rotationTarget and then sets activated. Desactivate does the same back to initialRotation and
 * clears the flag. Start snaps the platform to initialRotation first.
 */
using UnityEngine;
using System.Collections;

public class Bridge : MonoBehaviour {

	public Transform bridgePlatform;
	public bool activated;
	public Vector3 initialRotation;
	public Vector3 rotationTarget;
	public float smooth = 4.0f;

	void Start(){
		this.bridgePlatform.rotation = Quaternion.Euler (this.initialRotation);
	}

	public void Activate(){
		StartCoroutine ("IActivate");
	}
	IEnumerator IActivate(){

		if (activated)
			yield break;
		yield return new WaitForSeconds (1.0f);

		float currentTime = 0.0f;
		while (currentTime <= smooth) {
			
			float currentTransaltion = currentTime / smooth;

			// Slerp starts from the current rotation each frame while the fraction grows, so the
			// motion eases out. With smooth 4, the platform closes most of the gap early and
			// reaches the target when currentTime passes 4 s.
			Quaternion rot = Quaternion.Slerp (this.bridgePlatform.rotation, Quaternion.Euler(this.rotationTarget), currentTransaltion);

			this.bridgePlatform.rotation = rot;

			yield return null;

			currentTime += Time.deltaTime;
		}

		this.activated = true;
	}

	public void Desactivate(){
		StartCoroutine ("IDesactivate");
	}
	IEnumerator IDesactivate(){

		if (!activated)
			yield break;

		yield return new WaitForSeconds (1.0f);

		float currentTime = 0.0f;
		while (currentTime <= smooth) {

			float currentTransaltion = currentTime / smooth;

			Quaternion rot = Quaternion.Slerp (this.bridgePlatform.rotation, Quaternion.Euler(this.initialRotation), currentTransaltion);

			this.bridgePlatform.rotation = rot;

			yield return null;

			currentTime += Time.deltaTime;
		}
		this.activated = false;
	}
}
