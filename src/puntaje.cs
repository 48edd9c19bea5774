using UnityEngine;

public class puntaje : MonoBehaviour {
	public float tiempo;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Time goes up only while a Player exists, so the score freezes when the character is
		// gone.
		if(GameObject.FindWithTag("Player")){
			tiempo += Time.deltaTime;
			// Rounds to milliseconds, e.g. 12.34567 becomes 12.346; the end screen parses this
			// text back.
			tiempo = Mathf.Round(tiempo * 1000) / 1000;
			guiText.text = tiempo.ToString();
		}
	}
}
