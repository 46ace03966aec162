/*
 * Static car and camera state; the host writes carbtn and carlftrit from each input line and
 * reports PlinCar as in car.
 */
using System;

[Serializable]
public class CamSrc : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static bool PlinCar;

    [NonSerialized]
    public static int carbtn;

    [NonSerialized]
    public static int carlftrit;

    [NonSerialized]
    public static int refrsh;

    [NonSerialized]
    public static UnityEngine.Transform whoToLookAt;

    [NonSerialized]
    public static float carspeed;
}
