/*
 * Static attack-button state; the host holds atck at 1 while attacking.
 */
using System;

[Serializable]
public class BtnAtk1 : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int atck;
}
