/*
 * Checks the pickup and HUD scripts: a gun pickup's swap, hide and return cycle, fruit collection
 * that opens a gate once, HUD text by mode and car state, and GUI elements scaled to the screen
 * height. Each test gets a new Player-tagged object from the constructor and moves it to where a
 * pickup or fruit should be taken.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class PickupAndHudTests : SceneTest
{
    readonly GameObject player;

    public PickupAndHudTests()
    {
        player = Make("Player");
        player.tag = "Player";
    }

    [Fact]
    public void GunPickupAddsOrReplacesTheWeaponThenHidesAndComesBack()
    {
        var pickup = GunPickup(4, 10);
        (GameInit.selgun, GameInit.gunAmmo) = (1, 5);
        Run(1);
        // Out of reach, nothing changes and the pickup sits at height 2.
        Assert.Equal((1, 5, 2f), (GameInit.selgun, GameInit.gunAmmo, pickup.transform.position.y));
        player.transform.position = new Vector3(0, 0, 8);
        // At z 8 the pickup swaps weapon 1 with 5 ammo for weapon 4 with 30 and plays its sound.
        Run(1);
        Assert.Equal((4, 30), (GameInit.selgun, GameInit.gunAmmo));
        Assert.True(pickup.audio.isPlaying);
        // After 700 frames (14 s) the pickup is hidden at -30; 30 frames later the player, still
        // in place, takes it again and weapon 4's ammo rises by 30 to 60.
        Run(700);
        Assert.Equal((30, -30f), (GameInit.gunAmmo, pickup.transform.position.y));
        Run(30);
        Assert.Equal(60, GameInit.gunAmmo);
    }

    [Fact]
    public void FruitsCountThemselvesAreCollectedNearbyAndUnlockTheGateOnceWithItsSound()
    {
        var counter = Make("Fruits");
        var sound = Add<AudioSource>(counter);
        Add<FruitsCount>(counter).exsndplay = new AudioClip();
        foreach (var x in new[] { 10, 20 })
            Add<FruitScript>(Make("Fruit" + x, x)).particle = Prefab("sparkle");
        Run(2);
        Assert.Equal((2, 0, 0), (FruitsCount.fruitCount, FruitsCount.fruitsGot, FruitsCount.unlockGate));
        // At x 11 only the fruit at 10 is in reach: it is removed, leaves a sparkle, and fruitsGot
        // counts 1.
        player.transform.position = new Vector3(11, 0, 0);
        Run(2);
        Assert.Equal((1, 0), (FruitsCount.fruitsGot, FruitsCount.unlockGate));
        Assert.Null(GameObject.Find("Fruit10"));
        Assert.NotNull(GameObject.Find("sparkle"));
        player.transform.position = new Vector3(20, 0, 1);
        Run(2);
        // The second fruit sets unlockGate and plays the gate sound; once stopped, the sound stays
        // silent through a further frame.
        Assert.Equal((2, 1, true), (FruitsCount.fruitsGot, FruitsCount.unlockGate, sound.isPlaying));
        sound.Stop();
        Run(1);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void HudShowsScoreByModeFuelOnlyInACarAndSickTimerOnlyInMissionThree()
    {
        var money = Hud();
        var fuel = Add<GUIText>(Make("Fuel"));
        Add<DrawCarFuel>(fuel.gameObject);
        var sick = Add<GUIText>(Make("Sick"));
        Add<DrawSickTimer>(sick.gameObject);
        (GameInit.Kills, GameInit.Score, GameInit.SavedSurvs, DrawCarFuel.tempfuel, SurvivorScr.sicktimer) = (3, 40, 2, 7, 12.9f);
        SaveLoadScript.modesel = 2;
        Run(1);
        Assert.Equal("Kills: 3\nScore: 40", money.text);
        // Mode 2 shows no survivor line, and fuel and sick timer stay hidden while not in a car
        // and outside mission 3.
        Assert.False(fuel.enabled || sick.enabled);
        (SaveLoadScript.modesel, CamSrc.PlinCar, GameInit.colctmsn) = (1, true, 3);
        Run(1);
        Assert.Equal("Kills: 3\nScore: 40\nSurvivors: 2", money.text);
        // Fuel shows 7, and the sick timer shows 12.9 as 12.
        Assert.Equal((true, "7", true, "12"), (fuel.enabled, fuel.text, sick.enabled, sick.text));
    }

    [Fact]
    public void GuiFixesScaleToTheScreenHeightOnceAndRemoveThemselves()
    {
        // 1280 is twice the 640 set by the base class, so offsets, font size and inset all double.
        Screen.height = 1280;
        var text = Add<GUIText>(Make("Text"));
        (text.pixelOffset, text.fontSize) = (new Vector2(10, 5), 16);
        Add<GUITextFix>(text.gameObject);
        var texture = Add<GUITexture>(Make("Texture"));
        texture.pixelInset = new Rect { x = 20, y = 40, width = 100, height = 50 };
        Add<GUITextureFix>(texture.gameObject);
        Run(2);
        Assert.Equal((20f, 10f, 32), (text.pixelOffset.x, text.pixelOffset.y, text.fontSize));
        Assert.Equal(new Rect { x = 40, y = 80, width = 200, height = 100 }, texture.pixelInset);
        Assert.Null(text.GetComponent(typeof(GUITextFix)));
        Assert.Null(texture.GetComponent(typeof(GUITextureFix)));
    }
}
