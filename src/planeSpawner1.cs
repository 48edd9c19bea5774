using UnityEngine;
using System.Collections;

public class planeSpawner1 : MonoBehaviour {
	public Transform shark;
	public AudioClip sharkSound;
	public Transform hole1;
	public Transform hole2;

	/// <summary>
	/// Every 5 to 9 s either moves a hole to a sphere's height or drops a shark on a sphere.
	/// </summary>
	public IEnumerator Start () {
		while(true){
			int randNum = Random.Range(5,10);
			int randNum2 = Random.Range(1,9);
			int randNum3 = Random.Range(1,4);
			yield return new WaitForSeconds (randNum);
			// Holes go only to Sphere3 to Sphere7 and only x is kept; a shark needs randNum3 1, so
			// some rounds do nothing.
			if (randNum2 >= 3 && randNum2 <=7 && randNum3 != 1){
				if(randNum3 == 2){
					float y = transform.Find("Sphere" + randNum2).position.y;
					Vector3 hole1position1 = hole1.position;
					hole1position1.y = y;
					hole1.position = hole1position1;
				}
				if(randNum3 == 3){
					float y = transform.Find("Sphere" + randNum2).position.y;
					Vector3 hole1position3 = hole2.position;
					hole1position3.y = y;
					hole2.position = hole1position3;
				}
			}else{
				if (randNum3 == 1){
					audio.clip = sharkSound;
					audio.Play();
					shark.position = transform.Find("Sphere" + randNum2).position;
				}
			}
		}
	}

	void Update () {
	}
}
