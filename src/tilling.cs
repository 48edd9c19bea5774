/*
 * Scrolls the material's main texture vertically, moving its offset by scrollSpeed per second of
 * game time.
 */
using System;
using UnityEngine;

[Serializable]
public class tilling : MonoBehaviour {

	public float scrollSpeed = 0.5f;

			
			public virtual void Start (){
			}

			
			public virtual void Update (){
		float offset;
		offset=(Time.time * scrollSpeed);
		
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
			}

}
