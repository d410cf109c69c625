using UnityEngine;

public class BridgeTrigger : Trigger {

	public GameObject bridge;
	public bool isActivated;

	Bridge bridgeScript;

	void Start(){
		bridgeScript = bridge.GetComponent<Bridge> ();
	}
	void OnDrawGizmos(){
		
		Gizmos.color = Color.blue;
		Gizmos.DrawCube (this.transform.position, new Vector3 (0.1f, 0.1f, 0.1f));

	}

	// Update is called once per frame
	void Update () {
		// While on, this calls Activate every frame; switching off only stops the calls.
		if (isActivated){
		if (bridgeScript)
				this.bridgeScript.Activate ();
		}
	}

	public override void Switch ()
	{
		isActivated = !isActivated;
	}
}
