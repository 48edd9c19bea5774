using UnityEngine;

public class sombra : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// The shadow follows the player in x and y but keeps its own z.
		if(GameObject.FindWithTag("Player")){
		Vector3 posicion = transform.position;
		posicion.x = GameObject.FindWithTag("Player").transform.position.x;
		posicion.y = GameObject.FindWithTag("Player").transform.position.y;
		transform.position = posicion;
		}else{
			// The shadow removes itself once the player is gone.
			Destroy(this.gameObject);
		}
	}
}
