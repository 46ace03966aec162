/*
 * Two statics, unlckid and timer, held on the class for all scripts.
 */
using System;

[Serializable]
public class UnlcksScr : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int unlckid;

    [NonSerialized]
    public static float timer;
}
