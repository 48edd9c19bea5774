/*
 * Reads the shared STATICS.VIDAS counter to drive the lives display and the player's death. Start
 * resets it to 2 and speeds up time on levels 1 and 2. At 0 through -4 with a player present, num
 * picks either the explosion with blood or finish's fall; at -5 or below a slowed swallowed
 * animation shows instead, and both paths remove the player.
 */
using System;
using UnityEngine;

[Serializable]
public class vidas : MonoBehaviour {

	public Texture2D vida3;
	public Texture2D vida2;
	public Texture2D vida1;
	public Transform explosion;
	public Transform muerte;
	public GUITexture blood;
	public Transform spawner1;
	public Transform spawner2;
	public int num;
	public AudioClip hodie;

	public virtual void Start (){
		// The int overload excludes the upper bound, so num is 0 or 1.
		num=UnityEngine.Random.Range(0,2);
		STATICS.VIDAS=2;
		
		if(Application.loadedLevel==1)
			Time.timeScale=1.5f;
		
		if (Application.loadedLevel==2)
			Time.timeScale=3;
	}

	public virtual void Update (){
		
		if (STATICS.VIDAS>-5 && STATICS.VIDAS<=0 && GameObject.FindWithTag("Player")){
			if(num==0){
				Instantiate(explosion, GameObject.FindWithTag("Player").transform.position, Quaternion.identity);
				blood.enabled=true;
			}
			if(num==1)
				this.finish();
			
			guiTexture.enabled=false;
			
			audio.clip=hodie;
			audio.Play();
			// Once the player is destroyed, the FindWithTag checks fail, so neither branch
			// repeats.
			GameObject.Destroy(GameObject.FindWithTag("Player"));
		
		} else if(STATICS.VIDAS<=-5 && GameObject.FindWithTag("Player")){
			muerte.parent.gameObject.animation["swallowed"].speed=0.25f;
			muerte.renderer.enabled=true;
			audio.clip=hodie;
			audio.Play();
			GameObject.Destroy(GameObject.FindWithTag("Player"));
		}
		
		switch(STATICS.VIDAS){
		case 1:
			guiTexture.enabled=false; break;
		
		case 2:
			guiTexture.texture = vida1; break;
		
		case 3:
		guiTexture.texture = vida3; break;
		}
		
	}
	
	public virtual void finish (){
		if(Application.loadedLevel==2)
			Time.timeScale=2;
		
		// Detaching the model lets physics drop it on its own, and the camera is then parented to
		// it to follow the fall.
		GameObject.FindWithTag("Model").transform.parent = null;
		GameObject.Destroy(spawner1.gameObject);
		GameObject.Destroy(spawner2.gameObject);
		
		GameObject.FindWithTag("Model").animation.Play("stepFall");
		GameObject.FindWithTag("Model").animation.PlayQueued("stepFallLoop");
		GameObject.FindWithTag("Model").rigidbody.useGravity = true;
		GameObject.FindWithTag("Model").rigidbody.isKinematic = false;
		GameObject.FindWithTag("Model").transform.collider.isTrigger = false;
		
		GameObject.FindWithTag("MainCamera").transform.parent = GameObject.FindWithTag("Model").transform;
		
		
	}
	

}
