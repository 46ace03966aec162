/*
 * One static int, tempdamage, shared without an instance of the class.
 */
using System;

[Serializable]
public class HlthBarScr : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int tempdamage;
}
