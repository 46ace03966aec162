// The example's scene, built in code as the engine would load it from a scene file. The tests build
// their scenes from the same pieces.
using UnityEngine;

public static class Scene
{
    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    public static T Add<T>(GameObject to) where T : Component => (T)to.AddComponent(typeof(T));

    /// <summary>A prefab: kept out of play, cloned by Instantiate. Those that are pushed carry a Rigidbody.</summary>
    public static GameObject Prefab(string name, bool pushed = false)
    {
        var prefab = Make(name);
        prefab.active = false;
        if (pushed)
            Add<Rigidbody>(prefab);
        return prefab;
    }

    /// <summary>The main camera, high above and looking straight down, so that a stick's y walks along +z.</summary>
    public static Camera MainCamera(float x = 0)
    {
        var camera = Make("Main Camera", x, 20, 0);
        camera.tag = "MainCamera";
        camera.transform.forward = new Vector3(0, -1, 0);
        return Add<Camera>(camera);
    }

    public static GameInit Init()
    {
        var init = Add<GameInit>(Make("GameInit"));
        init.mapL = Make("mapL", -500);
        init.mapR = Make("mapR");
        init.itemObj = Prefab("item");
        return init;
    }

    /// <summary>The player, tagged Player, with its two sticks, weapons and sounds.</summary>
    public static CameraRelativeControl Player(Transform cameraTransform, float x = 0, float z = 0)
    {
        var player = Make("Player", x, 0, z);
        player.tag = "Player";
        Add<CharacterController>(player);
        Add<AnimationController>(player);
        Add<Renderer>(Make("throwline", 0, 0, 0, player.transform));
        Make("shotpoint", 0, 1, 1, player.transform);
        var control = Add<CameraRelativeControl>(player);
        control.moveJoystick = Add<Joystick>(Make("LeftStick"));
        control.rotateJoystick = Add<Joystick>(Make("RightStick"));
        control.cameraTransform = cameraTransform;
        control.projectile = Prefab("bullet");
        control.fireproj = Prefab("flash");
        control.uziproj = Prefab("uzibullet");
        control.akproj = Prefab("akbullet");
        control.shtgnproj = Prefab("pellet");
        control.grenproj = Prefab("grenade", true);
        control.rpgproj = Prefab("rocket", true);
        control.pbombproj = Prefab("pipebomb", true);
        control.flameproj = Prefab("flame", true);
        control.firesound = Clip();
        control.aksound = Clip();
        control.shtgnsound = Clip();
        control.rpgsound = Clip();
        control.grnlnchsnd = Clip();
        control.flamesnd = Clip();
        control.throwsnd = Clip();
        control.uzisound = Clip();
        return control;
    }

    static AudioClip Clip() => new AudioClip { length = 0.5f };

    /// <summary>Holds a stick at (x, y) as a touch would; it counts as touched while either is not 0.</summary>
    public static void Hold(Joystick stick, float x, float y)
    {
        stick.position = new Vector2(x, y);
        stick.tapCount = x != 0 || y != 0 ? 1 : 0;
    }

    /// <summary>The HUD text that shows kills, score and survivors.</summary>
    public static GUIText Hud()
    {
        var hud = Make("HUD");
        var text = Add<GUIText>(hud);
        Add<DrawMoneyScr>(hud);
        Add<GUITextFix>(hud);
        return text;
    }

    public static GunPickScr GunPickup(int weapon, float z)
    {
        var pickup = Make("GunPickup", 0, 0, z);
        Add<AudioSource>(pickup);
        var script = Add<GunPickScr>(pickup);
        script.weapon = weapon;
        return script;
    }

    /// <summary>A parked car, tagged CarTag, on two front wheels that touch the ground.</summary>
    public static CarScript2 Car(float z)
    {
        var car = Make("Car", 0, 0.5f, z);
        car.tag = "CarTag";
        Add<Rigidbody>(car);
        Add<AudioSource>(car);
        Add<Renderer>(Make("carbody", 0, 0, 0, car.transform));
        Add<Renderer>(Make("CarLights", 0, 0, 2, car.transform)).enabled = false;
        Make("PlCarExit", -2.5f, -0.5f, 0, car.transform);
        var drive = Add<CarScript2>(car);
        drive.FLWheel = Add<WheelCollider>(Make("FLWheel", -1, 0, 1.5f, car.transform));
        drive.FRWheel = Add<WheelCollider>(Make("FRWheel", 1, 0, 1.5f, car.transform));
        drive.texa = new Texture2D();
        drive.texb = new Texture2D();
        drive.texc = new Texture2D();
        drive.carSmoke = Prefab("carSmoke");
        drive.carHit = Prefab("carHit");
        drive.carHitCar = Prefab("carHitCar");
        drive.DoorPref = Prefab("door");
        drive.ExlPref = Prefab("explosion");
        drive.BloodSkid = Prefab("bloodSkid");
        drive.DestrCar = Prefab("wreck");
        return drive;
    }
}
