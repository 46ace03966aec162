/*
 * Holds one static int, stratk, shared by all code without an instance.
 */
using System;

[Serializable]
public class BtnStars : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int stratk;
}
