/*
 * Plays an intro animation queue, then removes dialogos and jumps once when cubo's x scale is
 * exactly 5.
 */
using System;
using UnityEngine;

[Serializable]
public class taranIntro : MonoBehaviour {

	public Transform cubo;
	public GameObject dialogos;
	private bool salto2;

	public virtual void Start (){
		animation.Play("entry");
		animation.CrossFadeQueued("appealHi");
		animation.CrossFadeQueued("wait");
	}

	public virtual void Update (){
		if (cubo.localScale.x == 5 && !salto2){
			GameObject.Destroy(dialogos);
			salto2 = true;
			Jump();
		}
				
	}

	public virtual void Jump (){
		animation.Play("jumpSquat");
		// The force goes to the parent's rigidbody, so the whole parent moves up.
		transform.parent.rigidbody.AddForce(0,800,0);
		animation.CrossFadeQueued("jumpAerialF");
		animation.CrossFadeQueued("fall");
	}

}
