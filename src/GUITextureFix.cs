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
        // Uses the same 640-pixel reference. A 320-pixel screen gives 0.5, so an inset of 100x50
        // at (20,40) becomes 50x25 at (10,20).
        this.ratio = (float)this.screenHeight / 640;
        float ratio = this.guiTexture.pixelInset.height * this.ratio;
        // pixelInset is a Rect struct. Each field is changed on a copy and then assigned back.
        var rect = this.guiTexture.pixelInset;
        rect.height = ratio;
        this.guiTexture.pixelInset = rect;
        var num2 = this.guiTexture.pixelInset.width * this.ratio;
        var rect2 = this.guiTexture.pixelInset;
        rect2.width = num2;
        this.guiTexture.pixelInset = rect2;
        var num3 = this.guiTexture.pixelInset.x * this.ratio;
        var rect3 = this.guiTexture.pixelInset;
        rect3.x = num3;
        this.guiTexture.pixelInset = rect3;
        var num4 = this.guiTexture.pixelInset.y * this.ratio;
        var rect4 = this.guiTexture.pixelInset;
        rect4.y = num4;
        this.guiTexture.pixelInset = rect4;
        // Removed after one pass so the inset is not scaled twice.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
