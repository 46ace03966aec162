/*
 * Scales its GUITexture's inset position and size by screen height against a 640-pixel reference,
 * then removes this component so the inset is scaled only once.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextureFix : UnityEngine.MonoBehaviour
{
    private float ratio;

    private float screenHeight;

    public virtual void Start()
    {
        this.screenHeight = UnityEngine.Screen.height;
        // The division is in float, so a height of 960 gives 1.5 and a 100-pixel-wide inset
        // becomes 150.
        this.ratio = this.screenHeight / 640;
        var rect = this.guiTexture.pixelInset;
        rect.height *= this.ratio;
        rect.width *= this.ratio;
        rect.x *= this.ratio;
        rect.y *= this.ratio;
        this.guiTexture.pixelInset = rect;
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
