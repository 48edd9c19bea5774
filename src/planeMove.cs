/*
 * Moves the object on its local axes each frame, spins it when either flag is set, and reacts to
 * Player contact.
 */
using UnityEngine;

[System.Serializable]
public class planeMove : MonoBehaviour
{
	public Vector3 speed;
	public Vector3 rotacion;
	public bool tiburon = false;
	public bool vaca = false;
	
	public void Start()  {
	
	}
	
	public void Update()  {
		transform.Translate(speed*Time.deltaTime, Space.Self);
		if(tiburon || vaca)
			transform.Rotate (rotacion*Time.deltaTime);
	
	}
	
	public void OnTriggerEnter(Collider other)  {
		if(other.tag == "Player"){
			GameObject model = GameObject.FindWithTag("Model");
			// Only non-tiburon hits play the fall animations and subtract one from VIDAS, while
			// tiburon sets VIDAS to -5.
			if(!tiburon){
				model.animation.Play("stepFall");
				model.animation.CrossFadeQueued("fallSpecial");
		        STATICS.VIDAS --;
				audio.Play();
			}else{
				STATICS.VIDAS =-5;
				audio.Play();
			}
		}
		
	}
}
