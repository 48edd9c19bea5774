/*
 * Shows the end-of-run panel once no object tagged Player exists and copies the score text into
 * it. A new best is saved per level in PlayerPrefs, under max for level 1 and max2 for level 2.
 */
using UnityEngine;

public class scoreBar : MonoBehaviour {
	public float opacidad;
	public GUIText score;
	public GUIText scoreBest;
	public GUIText puntaje;

	// Use this for initialization
	void Start () {
		guiTexture.enabled = false;
		score.enabled = false;
		scoreBest.enabled = false;
	}
	
	// Update is called once per frame
	void Update (){
		// ScoreScreen then runs every frame. After a record is saved, the stored best equals the
		// score, so later frames find nothing greater and the sound plays only once.
		if (!GameObject.FindWithTag("Player")){
			ScoreScreen();
		}
	}

	void OnGUI (){
		// Applies opacidad as the panel's alpha on each GUI event, so changes to opacidad take
		// effect while the game runs.
		Color _color = guiTexture.color;
		_color.a = opacidad;
		guiTexture.color = _color;
	}

	public void ScoreScreen(){
			guiTexture.enabled = true;
			score.enabled = true;
			scoreBest.enabled = true;
			puntaje.enabled = false;
			score.text = "Score: " + puntaje.text;
		if (Application.loadedLevel == 1){
				float maxPuntaje = PlayerPrefs.GetFloat("max");
				scoreBest.guiText.text = "Best: " + maxPuntaje.ToString();
			
			if (float.Parse(puntaje.text) > maxPuntaje){
				audio.Play();
				PlayerPrefs.SetFloat("max", float.Parse(puntaje.text));
				
			}
		}
		if (Application.loadedLevel == 2){
			float maxPuntaje = PlayerPrefs.GetFloat("max2");
			scoreBest.guiText.text = "Best: " + maxPuntaje.ToString();
			
			if (float.Parse(puntaje.text) > maxPuntaje){
				audio.Play();
				PlayerPrefs.SetFloat("max2", float.Parse(puntaje.text));
				
			}
		}
		puntaje.enabled = false;
		

	}


}
