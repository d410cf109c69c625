/*
 * Base for switchable objects; PlayerMovement.Action calls Switch on the one the player stands in.
 */
using UnityEngine;

public abstract class Trigger : MonoBehaviour {

	public abstract void Switch ();
}
