/*
 * Holds per-run state in static fields that other scripts read and write, and drives the run from
 * Update. Start clears the mission counters and sets ammo for the gun chosen in SaveLoadScript.
 * Each frame, Update runs the collection mission and drops the gun at zero ammo. In mode 1 it
 * unlocks guns by saving flags to PlayerPrefs. On death it saves records, resets shared state and
 * loads the game-over scene. It also toggles mapL and mapR by the main camera's x position.
 */
using System;

[Serializable]
public class GameInit : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int Kills;

    [NonSerialized]
    public static int Score;

    [NonSerialized]
    public static UnityEngine.Vector3 tempPlPos;

    [NonSerialized]
    public static int SavedSurvs;

    public UnityEngine.GameObject mapL;

    public UnityEngine.GameObject mapR;

    /// <summary>
    /// A static initialiser runs once, not on each scene load, so the death block below sets Health
    /// back to 100 itself.
    /// </summary>
    [NonSerialized]
    public static int Health = 100;

    [NonSerialized]
    public static int Money = 1500;

    [NonSerialized]
    public static int selgun;

    [NonSerialized]
    public static int gunAmmo;

    /// <summary>
    /// Collection mission stage: Start sets it to 5, Update spawns items when it is 1, and Update
    /// sets it to 3 once the mission pays out.
    /// </summary>
    [NonSerialized]
    public static int colctmsn;

    /// <summary>
    /// Count of mission items picked up; more than 4 completes the mission while colctmsn is 1.
    /// </summary>
    [NonSerialized]
    public static int items;

    [NonSerialized]
    public static bool ShowMsg;

    [NonSerialized]
    public static string MsgTxt = string.Empty;

    [NonSerialized]
    public static int decide;

    public UnityEngine.GameObject itemObj;

    /// <summary>
    /// Set once the five items have spawned, so the spawn block runs on one frame and not on every
    /// frame that colctmsn is 1.
    /// </summary>
    private bool spawnitems;

    public virtual void Start()
    {
        GameInit.SavedSurvs = 0;
        GameInit.items = 0;
        GameInit.colctmsn = 5;
        GameInit.selgun = SaveLoadScript.frmdgun;
        // Ids 1 to 9 map to starting ammo; for example, 3 gives 28. Any other id leaves gunAmmo
        // unchanged, which is 0 after the death reset.
        int selgun = SaveLoadScript.frmdgun;
        if (selgun == 1)
        {
            GameInit.gunAmmo = 60;
        }
        else
        {
            if (selgun == 2)
            {
                GameInit.gunAmmo = 150;
            }
            else
            {
                if (selgun == 3)
                {
                    GameInit.gunAmmo = 28;
                }
                else
                {
                    if (selgun == 4)
                    {
                        GameInit.gunAmmo = 180;
                    }
                    else
                    {
                        if (selgun == 5)
                        {
                            GameInit.gunAmmo = 40;
                        }
                        else
                        {
                            if (selgun == 6)
                            {
                                GameInit.gunAmmo = 20;
                            }
                            else
                            {
                                if (selgun == 7)
                                {
                                    GameInit.gunAmmo = 20;
                                }
                                else
                                {
                                    if (selgun == 8)
                                    {
                                        GameInit.gunAmmo = 40;
                                    }
                                    else
                                    {
                                        if (selgun == 9)
                                        {
                                            GameInit.gunAmmo = 160;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        // All five items spawn at this object's pose; items is cleared so only pickups after
        // spawning count.
        if ((GameInit.colctmsn == 1) && (!this.spawnitems))
        {
            GameInit.items = 0;
            this.spawnitems = true;
            UnityEngine.Object.Instantiate(this.itemObj, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(this.itemObj, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(this.itemObj, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(this.itemObj, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(this.itemObj, this.transform.position, this.transform.rotation);
        }
        // The reward sets colctmsn to 3, so both mission blocks stop after a single payout of 100
        // points.
        if ((GameInit.colctmsn == 1) && (GameInit.items > 4))
        {
            GameInit.items = 0;
            GameInit.Score += 100;
            GameInit.colctmsn = 3;
        }
        // Gun 0 is selected once ammo is spent; GunPickScr can select another gun.
        if (GameInit.gunAmmo < 1)
        {
            GameInit.selgun = 0;
        }
        // Unlock checks run only when modesel is 1, and the lifetime survivor total is saved as
        // tpsurv on every such frame.
        if (SaveLoadScript.modesel == 1)
        {
            UnityEngine.PlayerPrefs.SetInt("tpsurv", SaveLoadScript.srvivors);
            // Each unlock fires once: a flag that is still 0 is set to 1 and saved under its key,
            // and UnlcksScr gets id 1 with a timer of 5. The thresholds use this run's SavedSurvs
            // (over 9 and 29) and Kills (over 99, 199 and 499). They also use the lifetime
            // topscore (over 4999 and 9999) and totalkills (over 4999), which change only in the
            // death block.
            if ((GameInit.SavedSurvs > 9) && (SaveLoadScript.gunb == 0))
            {
                SaveLoadScript.gunb = 1;
                UnityEngine.PlayerPrefs.SetInt("gunb", SaveLoadScript.gunb);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((GameInit.Kills > 99) && (SaveLoadScript.gunc == 0))
            {
                SaveLoadScript.gunc = 1;
                UnityEngine.PlayerPrefs.SetInt("gunc", SaveLoadScript.gunc);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((GameInit.SavedSurvs > 29) && (SaveLoadScript.gund == 0))
            {
                SaveLoadScript.gund = 1;
                UnityEngine.PlayerPrefs.SetInt("gund", SaveLoadScript.gund);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((GameInit.Kills > 199) && (SaveLoadScript.gune == 0))
            {
                SaveLoadScript.gune = 1;
                UnityEngine.PlayerPrefs.SetInt("gune", SaveLoadScript.gune);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((SaveLoadScript.topscore > 4999) && (SaveLoadScript.gunf == 0))
            {
                SaveLoadScript.gunf = 1;
                UnityEngine.PlayerPrefs.SetInt("gunf", SaveLoadScript.gunf);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((GameInit.Kills > 499) && (SaveLoadScript.gung == 0))
            {
                SaveLoadScript.gung = 1;
                UnityEngine.PlayerPrefs.SetInt("gung", SaveLoadScript.gung);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((SaveLoadScript.totalkills > 4999) && (SaveLoadScript.gunh == 0))
            {
                SaveLoadScript.gunh = 1;
                UnityEngine.PlayerPrefs.SetInt("gunh", SaveLoadScript.gunh);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
            if ((SaveLoadScript.topscore > 9999) && (SaveLoadScript.guni == 0))
            {
                SaveLoadScript.guni = 1;
                UnityEngine.PlayerPrefs.SetInt("guni", SaveLoadScript.guni);
                UnlcksScr.unlckid = 1;
                UnlcksScr.timer = 5;
            }
        }
        // Death handling runs only while no retry is pending; best kills and best score are saved
        // only when this run beats them.
        if ((GameInit.Health < 1) && (!btnretry.doretry))
        {
            if (SaveLoadScript.topkills < GameInit.Kills)
            {
                SaveLoadScript.topkills = GameInit.Kills;
                UnityEngine.PlayerPrefs.SetInt("tpkls", GameInit.Kills);
            }
            if (SaveLoadScript.topscore < GameInit.Score)
            {
                SaveLoadScript.topscore = GameInit.Score;
                UnityEngine.PlayerPrefs.SetInt("tpscr", GameInit.Score);
            }
            // Run totals roll into the lifetime totals; totalkills is saved here, while srvivors
            // is saved by the mode 1 block as tpsurv.
            SaveLoadScript.srvivors += GameInit.SavedSurvs;
            SaveLoadScript.totalkills += GameInit.Kills;
            UnityEngine.PlayerPrefs.SetInt("totkls", SaveLoadScript.totalkills);
            // Statics outlive LoadLevel, so the shared counters are reset here for the next run;
            // restoring Health also keeps this block from running again on a later frame.
            GameInit.SavedSurvs = 0;
            CamSrc.PlinCar = false;
            CamSrc.carbtn = 0;
            CamSrc.carlftrit = 0;
            GameInit.Health = 100;
            GameInit.Kills = 0;
            GameInit.Score = 0;
            GameInit.gunAmmo = 0;
            SpawnEnemies.spawnedEnemies = 0;
            FruitsCount.fruitCount = 0;
            UnityEngine.Application.LoadLevel("GmOverScn");
        }
        // A camera x below -350 shows mapL and hides mapR, otherwise the reverse; while the main
        // camera is disabled the last choice stays.
        if (UnityEngine.Camera.main.enabled)
        {
            if (UnityEngine.Camera.main.transform.position.x < -350)
            {
                this.mapL.gameObject.SetActiveRecursively(true);
                this.mapR.gameObject.SetActiveRecursively(false);
            }
            else
            {
                this.mapL.gameObject.SetActiveRecursively(false);
                this.mapR.gameObject.SetActiveRecursively(true);
            }
        }
    }

    public virtual void Main()
    {
    }
}
