/*
 * Runs forever as a Start coroutine. Each round it teleports one of three props (plane, shark or
 * cow) to a random child marker named Sphere1 to Sphere10 and plays that prop's sound. Markers
 * 6–10 and markers 1–5 set opposite facings for the props.
 */
using UnityEngine;
using System.Collections;

public class planeSpawner : MonoBehaviour {
	public Transform plane;
	public Transform shark;
	public Transform cow;
	public AudioClip planeSound;
	public AudioClip sharkSound;
	public AudioClip cowSound;
	public Transform sharkEat;

	public IEnumerator Start () {
		while(true){
			int randModel = Random.Range(0,3);
			int randSeconds;
			// Level 1 waits 23–34 whole seconds and any other level waits 15–29, because Range's
			// int upper bound is exclusive.
			if (Application.loadedLevel == 1)
				randSeconds = Random.Range(23,35);
			else
				randSeconds = Random.Range(15,30);
			int randSphere = Random.Range(1,11);


			yield return new WaitForSeconds (randSeconds);
			if (randModel == 0){
				audio.clip = planeSound;
				audio.Play();
				plane.position = transform.Find("Sphere" + randSphere).position;
			}
			if (randModel == 1){
				audio.clip = sharkSound;
				audio.Play();
				shark.position = transform.Find("Sphere" + randSphere).position;
				sharkEat.renderer.enabled = false;
			}
			if (randModel == 2){
				audio.clip = cowSound;
				audio.Play();
				cow.position = transform.Find("Sphere" + randSphere).position;
			}
			// The else branches turn both the shark and the cow even when only one was moved. For
			// example, marker 7 sets shark yaw 90 and cow yaw 0, while marker 3 sets 270 and 180.
			if (randSphere > 5){
				if(randModel == 0){
					Quaternion planeRotation = plane.rotation;
					planeRotation.eulerAngles = new Vector3(0,270,0);
					plane.rotation = planeRotation;
				}else{
					Quaternion sharkRotation = shark.rotation;
					sharkRotation.eulerAngles = new Vector3(0,90,0);
					shark.rotation = sharkRotation;

					Quaternion cowRotation = cow.rotation;
					cowRotation.eulerAngles = new Vector3(0,0,0);
					cow.rotation = cowRotation;
				}
			}else{
				if(randModel == 0){
					Quaternion planeRotation = plane.rotation;
					planeRotation.eulerAngles = new Vector3(0,90,0);
					plane.rotation = planeRotation;
				}else{
					Quaternion sharkRotation = shark.rotation;
					sharkRotation.eulerAngles = new Vector3(0,270,0);
					shark.rotation = sharkRotation;

					Quaternion cowRotation = cow.rotation;
					cowRotation.eulerAngles = new Vector3(0,180,0);
					cow.rotation = cowRotation;
				}
			}
		}

	}

	void Update () {
	}
}
