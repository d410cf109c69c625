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
		// While on, this calls Activate every frame; while off, Desactivate turns the bridge back.
		if (isActivated){
		if (bridgeScript)
				this.bridgeScript.Activate ();
		}
		else if (bridgeScript)
			this.bridgeScript.Desactivate ();
	}

	public override void Switch ()
	{
		isActivated = !isActivated;
	}
}
