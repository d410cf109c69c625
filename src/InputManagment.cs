/*
 * Collects a queue of actions from keys or UI buttons and plays it back on two players in
 * alternation, then counts a turn. Keyboard input is rate-limited by waittime. Fire2 or PlayOrders
 * starts IExecuteActions, and isExecuting blocks new input and a second run until the queue is
 * cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class InputManagment : MonoBehaviour {

	float time ;
	public float waittime = 0.5f;
	bool isExecuting;

	List<ActionsEnum> actions = new List<ActionsEnum> ();

	public GameObject [] players;

	public Transform combinationTextUI;
	public Transform turnsTextUI;

	UnityEngine.UI.Text combinationText;
	UnityEngine.UI.Text turnsText;

	public int turns;

	public enum ActionsEnum{
		moveRight,
		moveLeft,
		wait,
		jump,
		action
	}
	
	void Start () {
	
		this.combinationText = this.combinationTextUI.GetComponent<UnityEngine.UI.Text> ();
		this.turnsText = this.turnsTextUI.GetComponent<UnityEngine.UI.Text> ();
	}
	
	// Update is called once per frame
	void Update () {

		// time grows every frame and resets on each added action, so a held key adds one action
		// every 0.5 s by default.
		if (this.time >= this.waittime && !this.isExecuting) {
			
			if (Input.GetAxisRaw("Horizontal") > 0) {
				

				this.actions.Add (ActionsEnum.moveRight);

				this.time = 0.0f;
			}
			else if (Input.GetAxisRaw("Horizontal") < 0){

				this.actions.Add (ActionsEnum.moveLeft);
	
				this.time = 0.0f;
			}
            else if (Input.GetKeyDown(KeyCode.Space))
            {
				this.actions.Add (ActionsEnum.action);

				this.time = 0.0f;
			}
		}
		if (Input.GetButton ("Fire2") && !this.isExecuting) {
		
			ExecuteOrders();
		}

		this.time += Time.deltaTime;
	}

	public void PlayOrders(){
		if( this.isExecuting == false ){
			ExecuteOrders ();
		}
	}


	public void AddActionMoveForward(){
		if (this.isExecuting == false) {
			this.actions.Add (ActionsEnum.moveRight);

			this.combinationText.text += ">-" ;
		}
	}

	public void AddActionMoveBackward(){
		if (this.isExecuting == false) {
			this.actions.Add (ActionsEnum.moveLeft);

			this.combinationText.text += "<-" ;
		}
	}

	public void AddAction(){
		if (this.isExecuting == false) {
			this.actions.Add (ActionsEnum.action);

			this.combinationText.text += "*-" ;
		}
	}

	void ExecuteOrders(){
		this.isExecuting = true;
		StartCoroutine ("IExecuteActions");

	}


	IEnumerator IExecuteActions(){

		// Both players are fetched at the start of each run, so players needs at least two
		// entries, each with a PlayerMovement.
		PlayerMovement player = players [0].GetComponent<PlayerMovement> ();
		PlayerMovement player2 = players [1].GetComponent<PlayerMovement> ();

		int orderIndex = 0;

		while (orderIndex < this.actions.Count) {

			PlayerMovement currentPlayer;
			// Even indices go to players[1] and odd ones to players[0]. A queue of right, left,
			// action moves players[1] right, players[0] left, and then has players[1] act.
			if ( (orderIndex +1) % 2 == 0){
				currentPlayer = player;
			}
			else{
				currentPlayer = player2;
			}


			switch (this.actions [orderIndex]) {

			case ActionsEnum.moveRight :

				currentPlayer.MoveForward ();

				break;

			case ActionsEnum.moveLeft :
				
				currentPlayer.MoveBackward ();

				break;

			case ActionsEnum.wait :

				break;

			case ActionsEnum.jump :

				break;

			case ActionsEnum.action :
				
				currentPlayer.Action();

				break;
			}

			// The two-second pause comes only after each odd index, so each pair of orders starts
			// together and the pairs are spaced apart.
			if ((orderIndex + 1) % 2 == 0){
				yield return new WaitForSeconds (2.0f);
			}

			orderIndex++;
		}

		// An empty queue still counts a turn; the combination text is cleared with the queue it shows.
		this.actions.Clear ();
		this.combinationText.text = "";

		this.isExecuting = false;

		this.turns++;
		this.turnsText.text = "Turns : " + this.turns.ToString ();
	}
}
