/*
 * Rescales its GUIText's offset and font size by screen height against a 640-pixel reference, then
 * removes this component so the scaling happens only once.
 */
using System;

[Serializable]
public class GUITextFix : UnityEngine.MonoBehaviour
{
    private float ratio;

    private float screenHeight;

    public virtual void Start()
    {
        this.screenHeight = UnityEngine.Screen.height;
        this.ratio = this.screenHeight / 640;
        var vector = this.guiText.pixelOffset;
        vector.x *= this.ratio;
        vector.y *= this.ratio;
        this.guiText.pixelOffset = vector;
        // A height of 320 gives a ratio of 0.5, so font size 15 becomes 7 after the cast
        // truncates.
        this.guiText.fontSize = (int)(this.guiText.fontSize * this.ratio);
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
