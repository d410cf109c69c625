/*
 * Switch toggles its flag and sets moving on the Elevator found on the second child of the
 * elevator object, which starts one trip.
 */
using UnityEngine;

public class ElevatorTrigger : Trigger {

	public GameObject elevator;
	public bool isActivated;

	Elevator elevatorScript;

	void Start () {

		this.elevatorScript = elevator.transform.GetChild (1).GetComponent<Elevator> ();
	}

	void OnDrawGizmos(){

		Gizmos.color = Color.blue;
		Gizmos.DrawCube (this.transform.position, new Vector3 (0.1f, 0.1f, 0.1f));

	}

	public override void Switch ()
	{
		this.isActivated = !this.isActivated;
		this.elevatorScript.moving = true;
	}
}
