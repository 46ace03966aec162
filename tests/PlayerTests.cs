/*
 * Exercises the on-foot player that the constructor builds under a main camera: walking on the
 * left stick, aiming and firing on the right, weapon cooldowns and aim thresholds, the shotgun
 * spread, charged throws, damage sources and the shutdown at game end, plus the grenade and
 * dead-camera scripts. Time is counted in 0.02-second frames, so a cooldown of c seconds spans c /
 * 0.02 frames. Weapon and ammo are static fields on GameInit, set before a stick is held.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class PlayerTests : SceneTest
{
    readonly CameraRelativeControl control;

    public PlayerTests() => control = Player(MainCamera().transform);

    void Aim(float x, float y) => Hold(control.rotateJoystick, x, y);

    [Fact]
    public void LeftStickWalksRelativeToTheCameraAtFullSpeedFacingTheWay()
    {
        // A 0.3 pull toward -z still walks at full speed: ten frames move 1 unit, and the player
        // ends facing -z.
        Hold(control.moveJoystick, 0, -0.3f);
        Run(1);
        var from = control.transform.position;
        Run(10);
        var moved = control.transform.position - from;
        Near(-1, moved.z);
        Near(0, moved.x);
        Near(-1, control.transform.forward.z);
    }

    [Fact]
    public void RightStickAimsAndFiresTheWeaponWithFlashAndSoundThenCoolsDown()
    {
        (GameInit.selgun, GameInit.gunAmmo) = (1, 10);
        // Aiming at (0.5, 0.5) turns the player 45 degrees, so forward.x is about 0.707, and one
        // round is fired with a bullet, a flash and the fire sound.
        Aim(0.5f, 0.5f);
        Run(1);
        Assert.Equal(9, GameInit.gunAmmo);
        Near(0.707f, control.transform.forward.x);
        Assert.NotNull(GameObject.Find("bullet"));
        Assert.NotNull(GameObject.Find("flash"));
        var sound = (AudioSource)GameObject.Find("One shot audio").transform.GetComponent(typeof(AudioSource));
        Assert.True(sound.isPlaying);
        Assert.Same(control.firesound, sound.clip);
        // Ammo is still 9 after 26 frames (0.52 s) and 8 after 41 (0.82 s), so weapon 1's second
        // shot waits out its cooldown.
        Run(25);
        Assert.Equal(9, GameInit.gunAmmo);
        Run(15);
        Assert.Equal(8, GameInit.gunAmmo);
    }

    [Theory]
    [InlineData(2, 0.15f)]
    [InlineData(4, 0.17f)]
    [InlineData(5, 1f)]
    [InlineData(6, 1.5f)]
    [InlineData(8, 1f)]
    [InlineData(9, 0.12f)]
    public void EachWeaponFiresOneRoundThenWaitsItsCooldown(int weapon, float cooldown)
    {
        (GameInit.selgun, GameInit.gunAmmo) = (weapon, 10);
        Aim(0.5f, 0.5f);
        // The cast truncates; for 0.15 s it gives 7, so six frames spend one round and three more,
        // past the cooldown, spend a second.
        var frames = (int)(cooldown / 0.02f);
        Run(frames - 1);
        Assert.Equal(9, GameInit.gunAmmo);
        Run(3);
        Assert.Equal(8, GameInit.gunAmmo);
    }

    /// <summary>
    /// Weapon 1 fires at (0.5, 0.3) but not at (0.25, 0.25) or (1, 0); weapons 6 and 8 need (0.5,
    /// 0.4); zero ammo never fires.
    /// </summary>
    [Theory]
    [InlineData(1, 0.5f, 0.3f, 10, true)]
    [InlineData(1, 0.25f, 0.25f, 10, false)]
    [InlineData(1, 1f, 0f, 10, false)]
    [InlineData(6, 0.5f, 0.3f, 10, false)]
    [InlineData(6, 0.5f, 0.4f, 10, true)]
    [InlineData(8, 0.5f, 0.3f, 10, false)]
    [InlineData(8, 0.5f, 0.4f, 10, true)]
    [InlineData(2, 0.5f, 0.5f, 0, false)]
    public void AimStrengthAndAmmoGateTheShot(int weapon, float x, float y, int ammo, bool fires)
    {
        (GameInit.selgun, GameInit.gunAmmo) = (weapon, ammo);
        Aim(x, y);
        Run(1);
        Assert.Equal(fires ? ammo - 1 : ammo, GameInit.gunAmmo);
    }

    [Fact]
    public void ShotgunFiresThreePelletsForOneRound()
    {
        control.shtgnproj.tag = "Pellet";
        (GameInit.selgun, GameInit.gunAmmo) = (5, 10);
        Aim(0.5f, 0.5f);
        Run(1);
        var pellets = GameObject.FindGameObjectsWithTag("Pellet");
        Assert.Equal(9, GameInit.gunAmmo);
        // One round spends one ammo and leaves three pellets at heights 1.4, 1 and 0.6.
        Assert.Equal(new[] { 1.4f, 1f, 0.6f }, System.Array.ConvertAll(pellets, p => p.transform.position.y));
    }

    [Theory]
    [InlineData(3, "grenade")]
    [InlineData(7, "pipebomb")]
    public void ThrowChargesWhileHeldAndIsThrownOnReleaseWithItsCharge(int weapon, string thrown)
    {
        (GameInit.selgun, GameInit.gunAmmo) = (weapon, 5);
        var line = control.transform.Find("throwline");
        Aim(0.5f, 0.5f);
        // Held for three frames, the throw line shows at scale 2 and depth 8 with no ammo spent;
        // letting go throws one, launching it upward at 3200 × 0.02 = 64, and the next frame
        // spends nothing more.
        Run(3);
        Assert.True(line.renderer.enabled);
        Assert.Equal(new Vector3(2, 2, 2), line.localScale);
        Assert.Equal(8, line.localPosition.z);
        Assert.Equal(5, GameInit.gunAmmo);
        Aim(0, 0);
        Run(1);
        Assert.False(line.renderer.enabled);
        Assert.Equal(4, GameInit.gunAmmo);
        Near(3200 * 0.02f, GameObject.Find(thrown).rigidbody.velocity.y);
        Run(1);
        Assert.Equal(4, GameInit.gunAmmo);
    }

    [Fact]
    public void EnemiesSpitExplosionsAndTheWallActOnThePlayerUntilTheGameEnds()
    {
        Make("Enemy", 2).tag = "Enemy";
        // An enemy at x 2 costs 8 health at once; health is still 92 after 46 frames (0.92 s) and
        // drops by another 8 by 56 frames (1.12 s).
        Run(1);
        Assert.Equal(92, GameInit.Health);
        Run(45);
        Assert.Equal(92, GameInit.Health);
        Run(10);
        Assert.Equal(84, GameInit.Health);

        Collider Touch(string tag)
        {
            var other = Make(tag);
            other.tag = tag;
            return Add<Collider>(other);
        }
        // Spit right after the enemy hit does nothing until hurtdel is cleared, then costs 10; an
        // explosion stay costs 1.
        control.gameObject.SendMessage("OnTriggerEnter", Touch("SpitTag"));
        Assert.Equal(84, GameInit.Health);
        CameraRelativeControl.hurtdel = 0;
        control.gameObject.SendMessage("OnTriggerEnter", Touch("SpitTag"));
        Assert.Equal(74, GameInit.Health);
        control.gameObject.SendMessage("OnTriggerStay", Touch("ExplTag"));
        Assert.Equal(73, GameInit.Health);

        (CameraRelativeControl.plcre, GameInit.tempPlPos) = (1, new Vector3(5, 0, 7));
        control.gameObject.SendMessage("OnTriggerEnter", Touch("WallTag"));
        Assert.Equal(new Vector3(5, 10, 7), control.transform.position);
        control.transform.position = Vector3.zero;
        control.gameObject.SendMessage("OnTriggerEnter", Touch("WallTag"));
        Assert.Equal(Vector3.zero, control.transform.position);

        // After OnEndGame the enemy does no more harm over 100 frames, and the controls and both
        // joysticks are disabled.
        control.gameObject.SendMessage("OnEndGame", null);
        Run(100);
        Assert.Equal(73, GameInit.Health);
        Assert.False(control.enabled || control.moveJoystick.enabled || control.rotateJoystick.enabled);
    }

    [Fact]
    public void GrenadeExplodesAtTheContactFacingItsNormalSmokesAndIsDroppedThenDestroyed()
    {
        var grenade = Make("Grenade", 1, 3, 2);
        var script = Add<GrenadeScr>(grenade);
        (script.explPrefab, script.smokePrefab) = (Prefab("blast").transform, Prefab("smoke").transform);
        var wall = Make("Wall", 4, 0, 5);
        grenade.SendMessage("OnCollisionEnter", new Collision { gameObject = wall, contacts = new[] { new ContactPoint { point = wall.transform.position, normal = new Vector3(1, 0, 0) } } });
        var blast = GameObject.Find("blast").transform;
        // The blast sits at the contact with its up axis along the +x normal, the smoke at the
        // grenade's spot, and the grenade drops to -90; it outlasts 240 frames (4.8 s) but is gone
        // by 260 (5.2 s).
        Assert.Equal(new Vector3(4, 0, 5), blast.position);
        Near(1, blast.up.x);
        Assert.Equal(new Vector3(1, 3, 2), GameObject.Find("smoke").transform.position);
        Assert.Equal(-90, grenade.transform.position.y);
        Run(240);
        Assert.NotNull(GameObject.Find("Grenade"));
        Run(20);
        Assert.Null(GameObject.Find("Grenade"));
    }

    [Fact]
    public void DeadCameraTurnsAndRisesWithTime()
    {
        var camera = Make("DeadCam");
        Add<DeadCamScr>(camera);
        // 50 frames make one second, after which the camera is expected at height 5 and turned 30
        // degrees.
        Run(50);
        Near(5, camera.transform.position.y);
        Near(30, camera.transform.localEulerAngles.y);
    }
}
