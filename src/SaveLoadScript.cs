/*
 * Static values a menu would set, shared across scripts: the host sets modesel and frmdgun from
 * its two arguments, 1 when left out, and frmdgun 2 gives the example's pickup weapon 4 instead of
 * 2.
 */
using System;

[Serializable]
public class SaveLoadScript : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int frmdgun;

    [NonSerialized]
    public static int modesel;

    [NonSerialized]
    public static int srvivors;

    [NonSerialized]
    public static int gunb;

    [NonSerialized]
    public static int gunc;

    [NonSerialized]
    public static int gund;

    [NonSerialized]
    public static int gune;

    [NonSerialized]
    public static int gunf;

    [NonSerialized]
    public static int gung;

    [NonSerialized]
    public static int gunh;

    [NonSerialized]
    public static int guni;

    [NonSerialized]
    public static int topscore;

    [NonSerialized]
    public static int totalkills;

    [NonSerialized]
    public static int topkills;
}
