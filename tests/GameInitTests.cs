/*
 * Builds a GameInit under a main camera with a chosen saved weapon and runs it frame by frame,
 * checking starting ammo, the collect mission, the fallback on empty ammo, weapon unlocks, death
 * handling and which half of the map is active. Most state lives in static fields of GameInit,
 * SaveLoadScript and related scripts, which the tests set directly before a frame and read back
 * after it. The base class resets those fields to their defaults, with Health 100, before each
 * test.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class GameInitTests : SceneTest
{
    static GameInit Begin(int weapon = 1)
    {
        // The saved weapon is set before Init and its first frame; the ammo theory checks that
        // selgun and gunAmmo follow it.
        SaveLoadScript.frmdgun = weapon;
        MainCamera();
        var init = Init();
        Run(1);
        return init;
    }

    [Theory]
    [InlineData(1, 60)]
    [InlineData(2, 150)]
    [InlineData(3, 28)]
    [InlineData(4, 180)]
    [InlineData(5, 40)]
    [InlineData(6, 20)]
    [InlineData(7, 20)]
    [InlineData(8, 40)]
    [InlineData(9, 160)]
    public void StartingAmmoFollowsTheSavedWeapon(int weapon, int ammo)
    {
        Begin(weapon);
        Assert.Equal((weapon, ammo), (GameInit.selgun, GameInit.gunAmmo));
    }

    [Fact]
    public void CollectMissionSpawnsFiveItemsOnceAndRewardsFiveCollected()
    {
        var init = Begin();
        // Tagging the item prefab lets the spawned items be counted by tag.
        init.itemObj.tag = "Item";
        GameInit.colctmsn = 1;
        Run(2);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Item").Length);
        // Five collected items give 100 score, move the mission to 3 and reset the item count.
        GameInit.items = 5;
        Run(1);
        Assert.Equal((100, 3, 0), (GameInit.Score, GameInit.colctmsn, GameInit.items));
    }

    [Fact]
    public void AmmoBelowOneDropsToWeaponZero()
    {
        Begin(4);
        GameInit.gunAmmo = 0;
        Run(1);
        Assert.Equal(0, GameInit.selgun);
    }

    [Fact]
    public void UnlockFiresOnceSavesItsFlagAndShowsItself()
    {
        SaveLoadScript.modesel = 1;
        Begin();
        // SavedSurvs 10 meets the gunb threshold in mode 1, and srvivors 7 is written to tpsurv in
        // the same frame.
        SaveLoadScript.srvivors = 7;
        GameInit.SavedSurvs = 10;
        PlayerPrefs.SetInt("gunb", 0);
        Run(1);
        Assert.Equal((1, 1, 1, 5f), (SaveLoadScript.gunb, PlayerPrefs.GetInt("gunb"), UnlcksScr.unlckid, UnlcksScr.timer));
        Assert.Equal(7, PlayerPrefs.GetInt("tpsurv"));
        // With unlckid cleared, a further frame leaves it at 0, so the unlock does not fire twice.
        UnlcksScr.unlckid = 0;
        Run(1);
        Assert.Equal(0, UnlcksScr.unlckid);
    }

    [Theory]
    [InlineData("gunb", "SavedSurvs", 10)]
    [InlineData("gunc", "Kills", 100)]
    [InlineData("gund", "SavedSurvs", 30)]
    [InlineData("gune", "Kills", 200)]
    [InlineData("gunf", "topscore", 5000)]
    [InlineData("gung", "Kills", 500)]
    [InlineData("gunh", "totalkills", 5000)]
    [InlineData("guni", "topscore", 10000)]
    public void EachUnlockFiresAtItsThresholdOnceAndOnlyInModeOne(string flag, string counter, int threshold)
    {
        Begin();
        // Counters live on either GameInit or SaveLoadScript, so the field is looked up on both.
        var count = typeof(GameInit).GetField(counter) ?? typeof(SaveLoadScript).GetField(counter);
        int Flag() => (int)typeof(SaveLoadScript).GetField(flag).GetValue(null);
        // Mode 2 at the threshold unlocks nothing, and mode 1 one below it unlocks nothing; only
        // mode 1 at the threshold sets and saves the flag.
        SaveLoadScript.modesel = 2;
        count.SetValue(null, threshold);
        Run(1);
        Assert.Equal(0, Flag());
        SaveLoadScript.modesel = 1;
        count.SetValue(null, threshold - 1);
        Run(1);
        Assert.Equal(0, Flag());
        count.SetValue(null, threshold);
        Run(1);
        Assert.Equal((1, 1), (Flag(), PlayerPrefs.GetInt(flag)));
        UnlcksScr.unlckid = 0;
        Run(1);
        Assert.Equal(0, UnlcksScr.unlckid);
    }

    [Fact]
    public void DeathSavesBeatenRecordsAddsTotalsResetsTheRunAndLoadsGameOver()
    {
        Begin();
        (SaveLoadScript.topkills, SaveLoadScript.topscore, SaveLoadScript.totalkills, SaveLoadScript.srvivors) = (5, 1000, 100, 3);
        (GameInit.Kills, GameInit.Score, GameInit.SavedSurvs, GameInit.Health) = (10, 500, 2, 0);
        (CamSrc.PlinCar, CamSrc.carbtn, SpawnEnemies.spawnedEnemies, FruitsCount.fruitCount) = (true, 1, 4, 2);
        PlayerPrefs.SetInt("tpscr", 0);
        Run(1);
        // Kills 10 beat topkills 5 and are saved; score 500 does not beat 1000, so tpscr stays 0;
        // totals add up, giving 100 + 10 = 110 kills and 3 + 2 = 5 survivors.
        Assert.Equal((10, 10), (SaveLoadScript.topkills, PlayerPrefs.GetInt("tpkls")));
        Assert.Equal((1000, 0), (SaveLoadScript.topscore, PlayerPrefs.GetInt("tpscr")));
        Assert.Equal((110, 110, 5), (SaveLoadScript.totalkills, PlayerPrefs.GetInt("totkls"), SaveLoadScript.srvivors));
        Assert.Equal((100, 0, 0, 0, 0), (GameInit.Health, GameInit.Kills, GameInit.Score, GameInit.SavedSurvs, GameInit.gunAmmo));
        Assert.Equal((false, 0, 0, 0), (CamSrc.PlinCar, CamSrc.carbtn, SpawnEnemies.spawnedEnemies, FruitsCount.fruitCount));
        Assert.Equal("GmOverScn", Application.loadedLevelName);
        Assert.Null(GameObject.Find("GameInit"));
    }

    [Fact]
    public void NoDeathHandlingWhileRetrying()
    {
        Begin();
        (btnretry.doretry, GameInit.Health) = (true, 0);
        Run(1);
        Assert.Equal((0, ""), (GameInit.Health, Application.loadedLevelName));
    }

    [Theory]
    [InlineData(-400, true)]
    [InlineData(0, false)]
    public void OnlyTheMapHalfOnTheCamerasSideIsActive(float cameraX, bool left)
    {
        // A camera at x -400 activates only the left half; one at 0 activates only the right.
        MainCamera(cameraX);
        var init = Init();
        Run(1);
        Assert.Equal((left, !left), (init.mapL.active, init.mapR.active));
    }
}
