/*
 * One static float, sicktimer, held on the class, not per instance.
 */
using System;

[Serializable]
public class SurvivorScr : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static float sicktimer;
}
