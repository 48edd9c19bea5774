/*
 * Moves the attached rigidbody across the ground plane from W/D/S/A presses, touch swipes or touch
 * drag, and plays a random clip and animation on the object tagged Model with each move. With wasd
 * on, each input starts the Mover coroutine, which gives a fixed 0.2-second push. With wasd off,
 * the body follows the finger's drag. Both modes share continuar, which lets one touch trigger
 * only once until it ends.
 */
using UnityEngine;
using System.Collections;

public class movement : MonoBehaviour {
    /// <summary>
    /// Random.Range(0,4) on ints yields 0–3; the value picks the clip and, in drag mode, the
    /// animation.
    /// </summary>
    private int randSound;
	public bool wasd = true;
	public AudioClip sonido1;
	public AudioClip sonido2;
	public AudioClip sonido3;
	public AudioClip sonido4;
	public AudioClip sonido5;
	public AudioClip sonido6;
	public float speed = 1;
	private bool continuar = true;

	void Start(){
	}
	// Update is called once per frame
	void Update () {
		//android 
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}

		if(wasd){
			if(Input.GetKeyDown("w")){
				StartCoroutine(Mover(0));
			}
			if(Input.GetKeyDown("d")){
				StartCoroutine(Mover(1));
			}
			if(Input.GetKeyDown("s")){
				StartCoroutine(Mover(2));
			}
			if(Input.GetKeyDown("a")){
				StartCoroutine(Mover(3));
			}
			if(Input.touchCount > 0){
				// Only the first Moved frame of a touch is used: continuar drops to false here and
				// returns to true only on TouchPhase.Ended, so one swipe gives one step however
				// long the finger drags.
				if(Input.GetTouch(0).phase == TouchPhase.Moved && continuar){
					continuar = false;
					Vector2 delta = Input.GetTouch(0).deltaPosition;
					float x = delta.x;
					float y = delta.y;
					// The larger axis of this frame's drag wins and ties go vertical: a delta of
					// (12, -5) gives Mover(1), and (3, -3) gives Mover(2).
					if (Mathf.Abs(x)>(Mathf.Abs(y))){
						if (x>0){
							StartCoroutine(Mover(1));
						}else{
							StartCoroutine(Mover(3));						
						}
					}else{
						if (y>0){
							StartCoroutine(Mover(0));
						}else{
							StartCoroutine(Mover(2));						
						}
					}
				}
			}
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					continuar = true;
				}
			}
		}else{
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Moved ){
					Vector2 delta = Input.GetTouch(0).deltaPosition;
					float x = delta.x;
					float y = delta.y;
					if(continuar){
						continuar = false;
						randSound = Random.Range(0,4);
						GameObject modelo = GameObject.FindWithTag("Model");

						if(randSound == 0){
							audio.clip = sonido1;
						}
						if(randSound == 1){
							audio.clip = sonido2;
						}
						if(randSound == 2){
							audio.clip = sonido3;
						}
						if(randSound == 3){
							audio.clip = sonido4;
						}

						audio.Play();

						switch (randSound){
							case 0:
								modelo.animation.Play("jumpAerialF");
								break;
							case 1:
								modelo.animation.Play("attackAirN");
								break;
							case 2:
								modelo.animation.Play("escapeAir");
								break;
							case 3:
								modelo.animation.Play("scre");
								break;
							}
						int randanim2 = Random.Range (0, 3);
						switch (randanim2){
							case 0:
							modelo.animation.CrossFadeQueued("fall");
							break;
							case 1:
							modelo.animation.CrossFadeQueued("fallAerial");
							break;
							case 2:
							modelo.animation.CrossFadeQueued("fallSpecial");
							break;
						}
					}

					// Velocity follows every Moved frame, not just the first, mapping screen x to
					// world x and screen y to world z; a drag of (10, -4) pixels with speed 1
					// gives (10, 0, -4).
					rigidbody.velocity = new Vector3(delta.x * speed, 0, delta.y * speed);
				}
			}
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
				rigidbody.velocity = new Vector3(0,0,0);
				continuar = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Indexes 0–3 push along +z, +x, -z and -x; with nothing else acting, 7 units/s for 0.2 s
	/// covers about 1.4 units. The clip is set at once but played only after the wait.
	/// </summary>
	public IEnumerator Mover (int i){
		randSound = Random.Range(0,4);
		if(randSound == 0){
			audio.clip = sonido1;
		}
		if(randSound == 1){
			audio.clip = sonido2;
		}
		if(randSound == 2){
			audio.clip = sonido3;
		}
		if(randSound == 3){
			audio.clip = sonido4;
		}

		GameObject modelo = GameObject.FindWithTag("Model");
		switch (i){
		case 0:
			rigidbody.velocity = new Vector3(0, 0, 7);
			modelo.animation.Play("jumpAerialF");
			break;
		case 1:
			rigidbody.velocity = new Vector3(7, 0, 0);
			modelo.animation.Play("attackAirN");
			break;
		case 2:
			rigidbody.velocity = new Vector3(0, 0, -7);
			modelo.animation.Play("escapeAir");
			break;
		case 3:
			rigidbody.velocity = new Vector3(-7, 0, 0);
			modelo.animation.Play("scre");
			break;
		}

		yield return new WaitForSeconds (0.2f);
		int randanim = Random.Range (0, 3);
		switch (randanim){
		case 0:
			modelo.animation.CrossFadeQueued("fall");
			break;
		case 1:
			modelo.animation.CrossFadeQueued("fallAerial");
			break;
		case 2:
			modelo.animation.CrossFadeQueued("fallSpecial");
			break;
		}
		rigidbody.velocity = new Vector3(0, 0, 0);
		audio.Play();
		}
}
