/*
 * Stretches a GUI texture over the whole screen and hides it. When the object tagged "Model" plays
 * "stepFall", it plays this object's audio and fades the texture out from alpha 0.75.
 */
using System;
using UnityEngine;

[Serializable]
public class bloodSplatter : MonoBehaviour
{
    public virtual void Start()
    {
        // Rect is a struct, so each edit is written back to pixelInset.
        Rect rect = guiTexture.pixelInset;
        rect.width = Screen.width;
        guiTexture.pixelInset = rect;
        rect = guiTexture.pixelInset;
        rect.height = Screen.height;
        guiTexture.pixelInset = rect;
        textureColor = guiTexture.color;
        textureColor.a = 0;
        guiTexture.color = textureColor;
    }

    public virtual void Update()
    {
        // ok blocks a restart during the fade, which takes 0.75 × 2.5 = 1.875 seconds.
        if (GameObject.FindWithTag("Model") != null && GameObject.FindWithTag("Model").animation.IsPlaying("stepFall") && !ok)
        {
            audio.Play();
            ok = true;
            i = 0.75f;
        }
        if (ok)
        {
            i -= Time.deltaTime / 2.5f;
            textureColor.a = i;
            guiTexture.color = textureColor;
            // The last frame leaves alpha slightly below zero.
            if (!(i >= 0))
            {
                ok = false;
            }
        }
    }

    public bloodSplatter()
    {
        i = 1;
    }

    public bool ok;
    public Color textureColor;
    public float i;

    public virtual void Main()
    {
    }
}
