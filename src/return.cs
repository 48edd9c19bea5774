using UnityEngine;

public class @return : MonoBehaviour {
	public Vector3 respawn;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Stay rather than Enter puts the player back on every physics step it overlaps the trigger.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if(other.tag == "Player"){
			other.transform.position = respawn;
		}
	}
}
