using UnityEngine;

public class record : MonoBehaviour {
	public float maxPuntaje;
	public float maxPuntaje2;
	/// <summary>
	/// Static, so other scripts can choose which best score is shown; it resets to false on every
	/// Start.
	/// </summary>
	public static bool INSANE;
	// Use this for initialization
	void Start () {
		INSANE = false;
		// GetFloat returns 0 when no score has been saved, so the first run shows "Best: 0".
		maxPuntaje = PlayerPrefs.GetFloat("max");
		maxPuntaje2 = PlayerPrefs.GetFloat("max2");
	}
	
	// Update is called once per frame
	void Update () {
		if (!INSANE)
			guiText.text = "Best: " + maxPuntaje.ToString();
		else
			guiText.text = "Best: " + maxPuntaje2.ToString();
	}
}
