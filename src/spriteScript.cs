using UnityEngine;
 
/// <summary>
/// Plays a sprite sheet by moving the texture offset over a grid of cells, 24 by 1 by default.
/// </summary>
public class spriteScript : MonoBehaviour {
	public int uvAnimationTileX = 24; 
	public int uvAnimationTileY = 1; 
	public float framesPerSecond = 10.0f; 
    void Update () {
     
         // The frame comes from total game time, e.g. 2.5 s at 10 fps is cell 25, which wraps to 1
         // of 24.
         int  index  = (int)(Time.time * framesPerSecond);
         // repeat when exhausting all cells
         index = index % (uvAnimationTileX * uvAnimationTileY);
 
         // Size of every cell
         float sizeX = 1.0f / uvAnimationTileX;
         // A tile count of 0 here would divide by zero, so both counts must be at least 1.
         float sizeY = 1.0f / uvAnimationTileY;
         Vector2 size =  new Vector2(sizeX,sizeY);
        
         // split into horizontal and vertical index
         int uIndex = index % uvAnimationTileX;
         // Rows are counted from the top, cells left to right.
         int vIndex = index / uvAnimationTileX;
 
         // build offset
         // v coordinate is the bottom of the image in opengl so we need to invert.
         Vector2 offset = new Vector2(uIndex * sizeX, (1.0f - sizeY) - vIndex*sizeY);
 
         // Reading renderer.material gives this renderer its own material instance, so other
         // objects sharing the texture are not moved.
         renderer.material.SetTextureOffset ("_MainTex", offset);
         renderer.material.SetTextureScale  ("_MainTex", size);
     }
}
