/*
 * Drives the car scripts through the shared Scene helpers in fixed 0.02-second frames, checking
 * entering and leaving, pedals, steering, damage, body colour and props struck by a driven car.
 * Entering and leaving by button go through Press, so tests that drive first let one frame pass
 * after building the scene and then press. Expectations mostly read static fields on CamSrc and
 * GameInit, which the base class resets before each test, and Near compares within 0.01.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class CarTests : SceneTest
{
    /// <summary>
    /// Sets the action button and runs one frame; the tests use it to toggle a car between driven
    /// and parked.
    /// </summary>
    static void Press()
    {
        BtnAtk1.atck = 1;
        Run(1);
    }

    /// <summary>
    /// Puts a CarScript on a new object with the given cameras and a starting turnSpeed of 1; the
    /// turn and pedal theories pass null cameras because they never enter the car.
    /// </summary>
    static CarScript ParkedCarScript(GameObject playerCamera, GameObject carCamera)
    {
        var car = Add<CarScript>(Make("Car", 2));
        (car.PlayerCamera, car.CarCamera, car.turnSpeed) = (playerCamera, carCamera, 1);
        return car;
    }

    GameObject player, playerCamera, carCamera;

    /// <summary>The player under the main camera, and the car's camera switched off.</summary>
    void PlayerAndTwoCameras()
    {
        var camera = MainCamera();
        (player, playerCamera) = (Player(camera.transform).gameObject, camera.gameObject);
        // A second main camera, switched off, serves as the car's view.
        carCamera = MainCamera().gameObject;
        carCamera.SetActiveRecursively(false);
    }

    /// <summary>
    /// Driving means PlinCar set, the car tagged Player, the player and its camera off and the car
    /// camera on; parked flips each flag and leaves the car Untagged.
    /// </summary>
    void AssertDriven(Component car, bool driven) => Assert.Equal(
        (driven, driven ? "Player" : "Untagged", !driven, !driven, driven),
        (CamSrc.PlinCar, car.gameObject.tag, player.active, playerCamera.active, carCamera.active));

    [Fact]
    public void CarScriptEntersWithTheCamerasDrivesTurnsAndLeaves()
    {
        PlayerAndTwoCameras();
        var car = ParkedCarScript(playerCamera, carCamera);
        Run(1);
        Press();
        AssertDriven(car, true);
        (CamSrc.carbtn, CamSrc.carlftrit) = (1, 4);
        Run(10);
        Assert.True(car.transform.position.z > 1);
        Assert.True(car.transform.forward.x > 0);
        var at = car.transform.position;
        Press();
        AssertDriven(car, false);
        // Pedal 1 with steer input 4 for ten frames moved the car along z and turned it toward +x;
        // on leaving, the player is placed 3 units to the car's -x side.
        Assert.Equal(at.x - 3, player.transform.position.x);
    }

    [Theory]
    [InlineData(2f, 1.5f)]
    [InlineData(0.05f, 0.1f)]
    [InlineData(0f, 0f)]
    [InlineData(-0.5f, -1f)]
    public void CarScriptTurnSpeedFollowsAcceleration(float acceleration, float turnSpeed)
    {
        var car = ParkedCarScript(null, null);
        // No frame runs in these theories, so Start is delivered by message before
        // accelerationSpeed is set.
        car.gameObject.SendMessage("Start", null);
        car.accelerationSpeed = acceleration;
        car.getTurnSpeed();
        Assert.Equal(turnSpeed, car.turnSpeed);
    }

    /// <summary>
    /// Each row expects speed to equal the old accelerationSpeed, which then moves by pedal: pedal
    /// 1 adds 0.028 to 1 but leaves 6 at its limit, pedal 2 takes 0.018 from 1 but stops at -0.5,
    /// and no pedal pulls 1 down by 0.114 and -0.5 up by 0.014.
    /// </summary>
    [Theory]
    [InlineData(1, 1f, 1.028f)]
    [InlineData(1, 6f, 6f)]
    [InlineData(2, 1f, 0.982f)]
    [InlineData(2, -0.5f, -0.5f)]
    [InlineData(0, 1f, 0.886f)]
    [InlineData(0, -0.5f, -0.486f)]
    public void CarScriptPedalsAccelerateWithinTheSpeedLimits(int pedal, float acceleration, float after)
    {
        var car = ParkedCarScript(null, null);
        (CamSrc.carbtn, car.accelerationSpeed) = (pedal, acceleration);
        car.getMoveSpeed();
        Assert.Equal(acceleration, car.speed);
        Assert.Equal(after, car.accelerationSpeed, 0.0001f);
    }

    [Fact]
    public void CarScript2EntersDrivesSteersHoldsItsRollAndLeaves()
    {
        player = Player(MainCamera().transform, 0, 12).gameObject;
        var car = Car(16);
        var lights = car.transform.Find("CarLights").renderer;
        Run(1);
        Press();
        // Entering also starts the car's audio and lights and leaves a door object in the scene.
        Assert.Equal((true, "Player", false, true, true), (CamSrc.PlinCar, car.gameObject.tag, player.active, car.audio.isPlaying, lights.enabled));
        Assert.NotNull(GameObject.Find("door"));

        CamSrc.carbtn = 1;
        Run(1);
        // One pedal-1 frame gives each front wheel 2 × 4 × 0.02 = 0.16 torque.
        Near(2 * 4 * 0.02f, car.FLWheel.motorTorque);
        Near(2 * 4 * 0.02f, car.FRWheel.motorTorque);
        // At 25 along z, steer input 4 gives a 1.2-degree front steer angle.
        car.rigidbody.velocity = new Vector3(0, 0, 25);
        CamSrc.carlftrit = 4;
        Run(1);
        Near(1.2f, car.FLWheel.steerAngle);
        Near(1.2f, car.FRWheel.steerAngle);

        car.rigidbody.velocity = Vector3.zero;
        // Raising the front-right wheel to height 1 with the car at rest should give an upward
        // velocity of 100 × 0.02 = 2 within one frame; pedal 2 then reverses at -1.5 × 4 × 0.02 =
        // -0.12 torque.
        car.FRWheel.transform.localPosition = new Vector3(1, 1, 1.5f);
        Run(1);
        Near(100 * 0.02f, car.rigidbody.velocity.y);
        CamSrc.carbtn = 2;
        Run(1);
        Near(-1.5f * 4 * 0.02f, car.FLWheel.motorTorque);

        Press();
        // Leaving restores CarTag, silences the car, turns the lights off, zeroes the car inputs,
        // sets plcre and stores the car position in tempPlPos.
        Assert.Equal((false, "CarTag", true, false, false), (CamSrc.PlinCar, car.gameObject.tag, player.active, car.audio.isPlaying, lights.enabled));
        Assert.Equal((0, 0, 0f), (CamSrc.carbtn, CamSrc.carlftrit, CamSrc.carspeed));
        Assert.True(CameraRelativeControl.plcre > 0);
        Assert.Equal(new Vector3(-2.5f, 0, 16), player.transform.position);
        Assert.Equal(car.transform.position, GameInit.tempPlPos);
    }

    [Fact]
    public void CarScript2ExplodesWhenWreckedAndGivesThePlayerBack()
    {
        player = Player(MainCamera().transform, 0, 12).gameObject;
        var car = Car(16);
        Run(1);
        Press();
        GameInit.selgun = 1;
        // The private damage field, read by reflection, is the car's remaining health.
        var health = Private<int>(car, "damage");
        var attack = Make("Bullet");
        attack.tag = "Attack";
        car.gameObject.SendMessage("OnCollisionEnter", Contact(attack));
        Assert.Equal(health - 4, Private<int>(car, "damage"));
        // Damage equal to all that health wrecks the car within a frame: the car object goes, an
        // explosion and a wreck appear, and the player returns on foot at x -3, z 16.
        car.gameObject.SendMessage("OnDamage", health);
        Run(1);
        Assert.Null(GameObject.Find("Car"));
        Assert.NotNull(GameObject.Find("explosion"));
        Assert.NotNull(GameObject.Find("wreck"));
        Assert.Equal((false, true), (CamSrc.PlinCar, player.active));
        Assert.Equal((-3f, 16f), (player.transform.position.x, player.transform.position.z));
    }

    /// <summary>
    /// Walls and other cars hurt only a driven car and only above some speed (15 and 20 cost 2, 10
    /// costs nothing); enemies cost 8 only when driven; attacks cost 4, BoomHit and explosions 99
    /// and spit 5, driven or not.
    /// </summary>
    [Theory]
    [InlineData("OnCollisionEnter", "Wall", 15, true, 2)]
    [InlineData("OnCollisionEnter", "Wall", 10, true, 0)]
    [InlineData("OnCollisionEnter", "Wall", 15, false, 0)]
    [InlineData("OnCollisionEnter", "Enemy", 0, true, 8)]
    [InlineData("OnCollisionEnter", "Enemy", 0, false, 0)]
    [InlineData("OnCollisionEnter", "CarTag", 20, true, 2)]
    [InlineData("OnCollisionEnter", "CarTag", 20, false, 0)]
    [InlineData("OnCollisionEnter", "Attack", 0, false, 4)]
    [InlineData("OnCollisionEnter", "BoomHit", 0, false, 99)]
    [InlineData("OnTriggerEnter", "ExplTag", 0, false, 99)]
    [InlineData("OnTriggerEnter", "SpitTag", 0, false, 5)]
    public void CarScript2DamageForEachContact(string message, string tag, float speed, bool driven, int loss)
    {
        Player(MainCamera().transform, 0, 12);
        var car = Car(16);
        Run(1);
        if (driven)
        {
            car.rigidbody.velocity = new Vector3(0, 0, 5);
            Press();
        }
        GameInit.selgun = 1;
        var other = Make(tag, 0, 0.5f, 16);
        other.tag = tag;
        // Contact reads other.rigidbody, so every tag but Wall gets one.
        if (tag != "Wall")
            Add<Rigidbody>(other);
        var health = Private<int>(car, "damage");
        // Trigger messages carry a Collider; collision messages carry a Collision whose relative
        // velocity is speed along z.
        car.gameObject.SendMessage(message, message == "OnTriggerEnter" ? Add<Collider>(other) : Contact(other, speed));
        Assert.Equal(health - loss, Private<int>(car, "damage"));
    }

    /// <summary>
    /// Assembles a CarScript3 car by hand: a body with rigidbody and audio, four wheel colliders
    /// and two front wheel transforms, all children of the body.
    /// </summary>
    static CarScript3 RearDrivenCar(GameObject playerCamera, GameObject carCamera)
    {
        var car = Make("Car3", 2, 0.5f, 0);
        Add<Rigidbody>(car);
        Add<AudioSource>(car);
        var drive = Add<CarScript3>(car);
        (drive.PlayerCamera, drive.CarCamera) = (playerCamera, carCamera);
        WheelCollider Wheel(string name) => Add<WheelCollider>(Make(name, 0, 0, 0, car.transform));
        (drive.rearWheel1, drive.rearWheel2, drive.frontWheel1, drive.frontWheel2) = (Wheel("RL"), Wheel("RR"), Wheel("FL"), Wheel("FR"));
        (drive.wheelFL, drive.wheelFR) = (Make("wheelFL", 0, 0, 0, car.transform).transform, Make("wheelFR", 0, 0, 0, car.transform).transform);
        return drive;
    }

    [Fact]
    public void CarScript3EntersDrivesTheRearWheelsSteersEasilyAndLeaves()
    {
        PlayerAndTwoCameras();
        var car = RearDrivenCar(playerCamera, carCamera);
        Run(1);
        Press();
        AssertDriven(car, true);
        (CamSrc.carbtn, CamSrc.carlftrit) = (1, 4);
        Run(10);
        Assert.Equal((40f, 40f, 0f), (car.rearWheel1.motorTorque, car.rearWheel2.motorTorque, car.frontWheel1.motorTorque));
        // Steering builds up to 4 degrees in ten frames while only the rear wheels get torque
        // (40), and the front wheel mesh turns half as far as the steer angle.
        Near(4, car.frontWheel1.steerAngle);
        Near(2, car.wheelFL.localEulerAngles.y);
        Run(60);
        // Seventy frames in, the steer angle stops at 20 and the mesh at 10.
        Assert.Equal((20f, 20f), (car.frontWheel1.steerAngle, car.frontWheel2.steerAngle));
        Near(10, car.wheelFR.localEulerAngles.y);
        CamSrc.carlftrit = 0;
        Run(10);
        // With steering released, the angle falls by 4 in ten frames and reaches 0 within 60 more.
        Near(16, car.frontWheel1.steerAngle);
        Run(60);
        Assert.Equal(0f, car.frontWheel1.steerAngle);
        Press();
        AssertDriven(car, false);
        Assert.Equal(0f, car.rearWheel1.motorTorque);
    }

    [Fact]
    public void CarScript3ReversesOnlyAfterStoppingAndLettingGo()
    {
        Player(MainCamera().transform);
        var spare = Make("Spare");
        // One spare object serves as both cameras, since this test checks only the wheels.
        var car = RearDrivenCar(spare, spare);
        Run(1);
        Press();
        void Pedal(int pedal, float speed)
        {
            (CamSrc.carbtn, car.rigidbody.velocity) = (pedal, new Vector3(0, 0, speed));
            Run(1);
        }
        Pedal(0, 5);
        // Pedal 2 while moving at 5 brakes with 100 and no torque.
        Pedal(2, 5);
        Assert.Equal((0f, 100f), (car.rearWheel1.motorTorque, car.rearWheel1.brakeTorque));
        // Stopped but still holding pedal 2, the car keeps braking rather than reversing.
        Pedal(2, 0);
        Assert.Equal((0f, 100f), (car.rearWheel1.motorTorque, car.rearWheel1.brakeTorque));
        // Only after a frame with no pedal does pedal 2 at rest reverse, with -40 torque and no
        // brake.
        Pedal(0, 0);
        Pedal(2, 0);
        Assert.Equal((-40f, 0f), (car.rearWheel1.motorTorque, car.rearWheel1.brakeTorque));
    }

    [Fact]
    public void CarColourGivesTheCarAndTrunkOneOfTwoTexturesAndRemovesItself()
    {
        var body = Make("Car");
        var trunk = Make("Trunk");
        Add<Renderer>(body);
        Add<Renderer>(trunk);
        var colour = Add<CarColourScr>(body);
        (colour.texa, colour.texb, colour.CarTrunk) = (new Texture2D(), new Texture2D(), trunk);
        // One frame gives the body one of the two textures, gives the trunk the same one and
        // removes the colour script.
        Run(1);
        Assert.Contains(body.renderer.material.mainTexture, new Texture[] { colour.texa, colour.texb });
        Assert.Same(body.renderer.material.mainTexture, trunk.renderer.material.mainTexture);
        Assert.Null(body.transform.GetComponent(typeof(CarColourScr)));
    }

    [Fact]
    public void PropsHitByADrivenCarAreKnockedAwayOrBreakButNotByAWalker()
    {
        var player = Make("Player");
        player.tag = "Player";
        var sign = Make("Sign");
        var fence = Make("Fence", 5);
        Add<AudioSource>(sign);
        Add<AudioSource>(fence);
        Add<CutScript>(sign);
        Add<CutScript2>(fence).PartPref1 = Prefab("parts");
        Run(1);
        // A walker's contact, with PlinCar off, leaves the sign without a rigidbody and the fence
        // at height 0; once PlinCar is set, the same contact knocks the sign up and toward -x with
        // sound, and drops the fence to -30 with sound and a parts prefab.
        sign.SendMessage("OnCollisionEnter", Contact(player));
        fence.SendMessage("OnCollisionEnter", Contact(player));
        Assert.Equal((false, 0f), (sign.rigidbody, fence.transform.position.y));

        CamSrc.PlinCar = true;
        sign.SendMessage("OnCollisionEnter", Contact(player));
        fence.SendMessage("OnCollisionEnter", Contact(player));
        Assert.True(sign.rigidbody.velocity.y > 0 && sign.rigidbody.velocity.x < 0 && sign.transform.audio.isPlaying);
        Assert.Equal(-30, fence.transform.position.y);
        Assert.True(fence.transform.audio.isPlaying);
        Assert.NotNull(GameObject.Find("parts"));
        // A frame later the sign's CutScript is gone; after 100 more frames the fence is destroyed
        // while the sign stays.
        Run(1);
        Assert.Null(sign.transform.GetComponent(typeof(CutScript)));
        Run(100);
        Assert.Null(GameObject.Find("Fence"));
        Assert.NotNull(GameObject.Find("Sign"));
    }
}
