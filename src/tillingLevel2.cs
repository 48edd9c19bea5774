/*
 * Scrolls the main texture vertically each frame; at Time.time 4 with scrollSpeed 0.5 the offset
 * is (0, -2).
 */
using System;
using UnityEngine;

[Serializable]
public class tillingLevel2 : MonoBehaviour {

	public float scrollSpeed = 0.5f;

			
			public virtual void Start (){
			}

			
			public virtual void Update (){
		float offset;
		offset=(Time.time * scrollSpeed);
		
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
			}

}
