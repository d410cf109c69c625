/*
 * Wraps the Animator. SetIsWalking drives the IsWalking bool, and DoJump fires the Jump trigger
 * only while not walking. Parameter hashes are cached in Start.
 */
using UnityEngine;

public class PlayerAvatar : MonoBehaviour {

	Animator anim;

	bool isWalking;

	int animWalking;
	int animJump;

	// Use this for initialization
	void Start () {
		
		this.anim = this.GetComponent<Animator>();

		this.animWalking = Animator.StringToHash ("IsWalking");
		this.animJump = Animator.StringToHash ("Jump");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetIsWalking(bool iw){
	
		this.isWalking = iw;

		this.anim.SetBool (this.animWalking, this.isWalking);
	}

	public void DoJump(){
		
		if( this.isWalking )
			return;

		this.anim.SetTrigger (this.animJump);
	}
}
