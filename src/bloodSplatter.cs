using System;
using UnityEngine;

[Serializable]
public class bloodSplatter : MonoBehaviour
{
    public virtual void Start()
    {
        var number = Screen.width;
        var guiTexture1 = ((Component)this).guiTexture;
        // pixelInset returns a struct copy, so the edited Rect must be assigned back to take
        // effect.
        Rect rect = guiTexture1.pixelInset;
        var num1 = number;
        var rect1 = rect;
        float num2 = (float)num1;
        rect1.width = num2;
        object obj0 = rect1;
        guiTexture1.pixelInset = (Rect)obj0;
        var number1 = Screen.height;
        var guiTexture2 = ((Component)this).guiTexture;
        rect = guiTexture2.pixelInset;
        var num3 = number1;
        var rect3 = rect;
        float num4 = (float)num3;
        rect3.height = num4;
        object obj1 = rect3;
        guiTexture2.pixelInset = (Rect)obj1;
        textureColor = ((Component)this).guiTexture.color;
        textureColor.a = 0;
        ((Component)this).guiTexture.color = textureColor;
    }

    public virtual void Update()
    {
        // The ok check stops the sound restarting every frame while the fall animation plays.
        if (((UnityEngine.Object)null != (UnityEngine.Object)GameObject.FindWithTag("Model")) && GameObject.FindWithTag("Model").animation.IsPlaying("stepFall") && !ok)
        {
            ((Component)this).audio.Play();
            ok = true;
            i = 0.75f;
        }
        if (ok)
        {
            // Alpha drops 0.4 per second, so the 0.75 start fades to zero in about 1.875 seconds.
            i -= Time.deltaTime / 2.5f;
            textureColor.a = i;
            ((Component)this).guiTexture.color = textureColor;
            if (!((double)i >= 0.0))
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
