/*
 * One static bool, doretry, held on the class, false until set.
 */
using System;

[Serializable]
public class btnretry : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static bool doretry;
}
