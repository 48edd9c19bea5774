/*
 * Moves the attached rigidbody on the ground plane from W/D/S/A presses, touch swipes or touch
 * drag, and plays a random clip and animation on the Model-tagged object with each move. While
 * Time.timeScale is below 1, Update shows two GUIText prompts and sets mostrar, and OnGUI then
 * draws a 0–2 slider whose value scales drag velocity. Key and swipe input go through the Mover
 * coroutine, a fixed 0.2-second push. Drag mode sets velocity directly and zeroes it when the
 * touch ends.
 */
using UnityEngine;
using System.Collections;

public class movementFaith : MonoBehaviour {
    private int randSound;
	public bool wasd = true;
	public AudioClip sonido1;
	public AudioClip sonido2;
	public AudioClip sonido3;
	public AudioClip sonido4;
	public AudioClip sonido5;
	public AudioClip sonido6;
	public float speed = 1;
	public GUISkin slider;
	/// <summary>
	/// Because this field is static, every instance shares it. A value of 1 leaves drag speed
	/// unchanged, 0 stops drag movement and 2 doubles it.
	/// </summary>
	public static float hSliderValue = 1.0f;
	private bool continuar = true;
	public GUIText guiTouch;
	public GUIText guiTouch2;
	public bool mostrar;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// A timeScale of 0.5 or 0 shows the prompts and the slider, and 1 hides them again.
		if (Time.timeScale < 1){
			mostrar = true;
			guiTouch.enabled = true;
			guiTouch2.enabled = true;
		}else{
			mostrar = false;
			guiTouch.enabled = false;
			guiTouch2.enabled = false;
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
				// This allows one Mover per touch, because continuar stays false until the touch
				// ends.
				if(Input.GetTouch(0).phase == TouchPhase.Moved && continuar){
					continuar = false;
					Vector2 delta = Input.GetTouch(0).deltaPosition;
					float x = delta.x;
					float y = delta.y;
					// The dominant axis decides and ties go vertical, so (-8, 2) gives Mover(3).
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
					// Sound and animation fire once per touch, while the velocity below is updated
					// on every Moved frame.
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
								modelo.animation.Play("attackAirHi");
								break;
							case 2:
								modelo.animation.Play("damageFlyRoll");
								break;
							case 3:
								modelo.animation.Play("escapeAir");
								break;
							}
						int randanim2 = Random.Range (0, 3);
						switch (randanim2){
							case 0:
							modelo.animation.CrossFadeQueued("fall");
							break;
							case 1:
							modelo.animation.CrossFadeQueued("fallSpecial");
							break;
							case 2:
							modelo.animation.CrossFadeQueued("fallAerial");
							break;
						}
					}
					// Drag is scaled by both speed and the slider: a delta of (10, 4) with speed 1
					// and slider 1.5 gives (15, 0, 6).
					rigidbody.velocity = new Vector3((delta.x * speed * hSliderValue), 0, (delta.y * speed * hSliderValue));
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

	void OnGUI (){
			GUI.skin = slider;
		// The rect is centred, half the screen wide and 75 px above the bottom; on 800×480 it is
		// (200, 405, 400, 25). It is drawn only while mostrar is set, so the value cannot change
		// otherwise.
		if(mostrar)
			hSliderValue = GUI.HorizontalSlider (new Rect (Screen.width/4, Screen.height - 75, Screen.width/2, 25), hSliderValue, 0.0f, 2.0f);
		}

	

	/// <summary>
	/// Pushes at 7 units/s along +z, +x, -z or -x for index 0–3 for 0.2 s, then queues a random
	/// fall animation, stops the body and plays the clip picked at the start.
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
			modelo.animation.Play("attackAirHi");
			break;
		case 2:
			rigidbody.velocity = new Vector3(0, 0, -7);
			modelo.animation.Play("damageFlyRoll");
			break;
		case 3:
			rigidbody.velocity = new Vector3(-7, 0, 0);
			modelo.animation.Play("escapeAir");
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
