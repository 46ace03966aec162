// Stand-in for the Unity engine's touch stick script: the host sets position and tapCount from touches.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    /// <summary>The stick's tilt, -1 to 1 on each axis.</summary>
    public Vector2 position;

    /// <summary>Above 0 while the stick is touched.</summary>
    public int tapCount;

    /// <summary>The stick stops giving input.</summary>
    public void Disable()
    {
        position = new Vector2(0, 0);
        tapCount = 0;
        enabled = false;
    }
}
