// Plays the engine's part for one scene: builds it (Scene.cs), then reads
// "frames lx ly rx ry attack pedal steer" lines from standard input, holds the touch sticks and
// buttons for that many frames of 0.02 s and prints the state after each line.
// Arguments: mode and weapon (1 and 1 when left out), as the menu would set them.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
SaveLoadScript.modesel = args.Length > 0 ? int.Parse(args[0]) : 1;
SaveLoadScript.frmdgun = args.Length > 1 ? int.Parse(args[1]) : 1;

var camera = Scene.MainCamera();
Scene.Init();
var control = Scene.Player(camera.transform);
var text = Scene.Hud();
Scene.GunPickup(SaveLoadScript.frmdgun == 2 ? 4 : 2, 8);
Scene.Car(16);
Scene.Make("Enemy", 0, 0, 30).tag = "Enemy";

var player = control.transform;
string line;
while ((line = Console.ReadLine()) != null)
{
    var input = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), float.Parse);
    if (input.Length < 8)
        continue;
    Scene.Hold(control.moveJoystick, input[1], input[2]);
    Scene.Hold(control.rotateJoystick, input[3], input[4]);
    if (input[5] == 1)
        BtnAtk1.atck = 1;
    CamSrc.carbtn = (int)input[6];
    CamSrc.carlftrit = (int)input[7];
    for (var frame = 0; frame < input[0]; frame++)
        FrameLoop.Step(0.02f);
    BtnAtk1.atck = 0;
    Console.WriteLine($"{text.text.Replace('\n', ' ')} | health {GameInit.Health} | weapon {GameInit.selgun} ammo {GameInit.gunAmmo}" +
        $" | player {player.position.x:0.0} {player.position.z:0.0} | in car {(CamSrc.PlinCar ? "yes" : "no")}");
    if (Application.loadedLevelName != string.Empty)
    {
        Console.WriteLine($"loaded {Application.loadedLevelName}");
        break;
    }
}
