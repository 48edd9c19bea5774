/*
 * Every 5–9 seconds, draws a marker from Sphere1 to Sphere8 and a choice from 1 to 3. It then
 * either moves one of two holes to that marker's height or teleports the shark there with its
 * sound.
 */
using UnityEngine;
using System.Collections;

public class planeSpawner1 : MonoBehaviour {
	public Transform shark;
	public AudioClip sharkSound;
	public Transform hole1;
	public Transform hole2;

	public IEnumerator Start () {
		while(true){
			int randSeconds = Random.Range(5,10);
			int randSphere = Random.Range(1,9);
			int randModel = Random.Range(1,4);
			yield return new WaitForSeconds (randSeconds);
			// Holes go only to Sphere3 to Sphere7 and only x is kept; a shark needs randModel 1, so
			// some rounds do nothing.
			if (randSphere >= 3 && randSphere <=7 && randModel != 1){
				if(randModel == 2){
					float y = transform.Find("Sphere" + randSphere).position.y;
					Vector3 hole1position = hole1.position;
					// Only y changes; the hole keeps its own x and z.
					hole1position.y = y;
					hole1.position = hole1position;
				}
				if(randModel == 3){
					float y = transform.Find("Sphere" + randSphere).position.y;
					Vector3 hole2position = hole2.position;
					hole2position.y = y;
					hole2.position = hole2position;
				}
			}else{
				if (randModel == 1){
					audio.clip = sharkSound;
					audio.Play();
					shark.position = transform.Find("Sphere" + randSphere).position;
				}
			}
		}
	}

	void Update () {
	}
}
