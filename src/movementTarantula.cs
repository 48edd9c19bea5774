/*
 * Moves the attached rigidbody in the vertical x–y plane, with screen x mirrored, from W/D/S/A
 * presses, touch swipes or touch drag. Key and swipe input run the Mover coroutine, a 0.2-second
 * push. Drag mode sets velocity from each Moved frame and stops the body on release. No clip is
 * played; Mover only queues a fall animation.
 */
using UnityEngine;
using System.Collections;

public class movementTarantula : MonoBehaviour {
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
				if(Input.GetTouch(0).phase == TouchPhase.Moved && continuar){
					continuar = false;
					Vector2 delta = Input.GetTouch(0).deltaPosition;
					float x = delta.x;
					float y = delta.y;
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
					// Here continuar only records that a touch is under way; it is re-armed on
					// release.
					if(continuar){
						continuar = false;
					}

					// Screen x is negated and screen y drives world y, so a drag of (10, 5) with
					// speed 1 gives (-10, 5, 0).
					rigidbody.velocity = new Vector3((delta.x * speed) *-1, (delta.y * speed), 0);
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
	/// Index 0–3 maps to +y, -x, -y and +x, so d (1) moves toward -x and a (3) toward +x, which
	/// matches the mirrored drag axis.
	/// </summary>
	public IEnumerator Mover (int i){
		GameObject modelo = GameObject.FindWithTag("Model");
		switch (i){
		case 0:
			rigidbody.velocity = new Vector3(0, 7, 0);
			break;
		case 1:
			rigidbody.velocity = new Vector3(-7, 0, 0);
			break;
		case 2:
			rigidbody.velocity = new Vector3(0, -7, 0);
			break;
		case 3:
			rigidbody.velocity = new Vector3(7, 0, 0);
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
		}


}
