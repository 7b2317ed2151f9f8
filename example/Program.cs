// The start: plays Unity's part for the game's scripts. It boots the game at its main menu, then
// reads one command a line from standard input (README.md lists them) and, after each, prints the
// scene's name, what the scripts logged and the labels on screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
    const float frameSeconds = 0.1f;

    public static void Main() {
        Scenes.Boot();
        // Running one frame before reading input makes the first printout show the main menu as it
        // stands after a frame.
        Console.Write(Run("frames 1"));
        // The loop ends when standard input ends and ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null; ) Console.Write(Run(line));
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line) {
        // Repeated spaces give no empty words, and a blank line prints nothing at all, not even
        // the scene line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        StringWriter output = new StringWriter();
        // Only entries logged during this command are printed, so the count is taken before
        // anything runs.
        int logStart = EngineHost.logged.Count;
        try {
            switch (words[0]) {
                // The rest of the line is joined back, so scene names with spaces, such as
                // "gamePlayScene 1", can be loaded.
                case "scene": EngineHost.LoadLevel(string.Join(" ", words.Skip(1))); Frames(1); break;
                // A tap presses and releases within the same single frame, since Frames clears
                // both flags afterwards.
                case "tap": Point(words); EngineHost.pointerReleased = true; Frames(1); break;
                // A hold keeps the pointer down for the given number of frames and never sets the
                // release flag.
                case "hold": Point(words); Frames(int.Parse(words[3])); break;
                case "frames": Frames(int.Parse(words[1])); break;
                // No frame runs here, so scripts only see the new value on a later frame or scene
                // load.
                case "set": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
                case "axis": Input.horizontal = Number(words[1]); Frames(1); break;
                case "rpm": Car().FrontLeftWheel.rpm = Car().FrontRightWheel.rpm = Number(words[1]); Frames(1); break;
                case "speed": Car().rigidbody.velocity = Car().transform.forward * Number(words[1]); Frames(1); break;
                case "pass": Pass(int.Parse(words[1])); Frames(1); break;
                // The facing is reversed, so a second "turn" restores it.
                case "turn": Car().transform.forward = Car().transform.forward * -1; Frames(1); break;
                case "state": State(output); break;
                default: output.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) {
            // Parse errors, missing words and failed look-ups all end here, and the log and labels
            // are still printed below.
            output.WriteLine("cannot do '" + line + "': " + e.Message);
        }
        foreach (string entry in EngineHost.logged.Skip(logStart)) output.WriteLine("log: " + entry);
        // Multi-line labels are flattened so each command's screen stays on one output line.
        output.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(" | ", EngineHost.labels.Select(l => l.Replace("\n", " "))));
        return output.ToString();
    }

    /// <summary>
    /// Invariant culture makes "-0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Point(string[] words) {
        EngineHost.pointerX = Number(words[1]);
        EngineHost.pointerY = Number(words[2]);
        EngineHost.pointerDown = true;
    }

    static void Frames(int count) {
        for (int i = 0; i < count; i++) EngineHost.RunFrame(frameSeconds);
        // Clearing the flags after the loop makes a tap last exactly one frame.
        EngineHost.pointerDown = EngineHost.pointerReleased = false;
    }

    static PlayerCar_Script Car() {
        PlayerCar_Script car = (PlayerCar_Script) UnityEngine.Object.FindObjectOfType(typeof(PlayerCar_Script));
        if (car == null) throw new InvalidOperationException("no player car in this scene");
        return car;
    }

    /// <summary>Puts the player's car on checkpoint N, facing along the track, and enters its trigger.</summary>
    static void Pass(int number) {
        GameObject checkPoint = GameObject.FindGameObjectsWithTag("checkPoints").First(c => c.name == number.ToString());
        Car().transform.position = checkPoint.transform.position;
        Car().transform.forward = checkPoint.transform.forward;
        // The collider is found by exact class name, so a WheelCollider on the checkpoint would
        // not match.
        Car().SendMessage("OnTriggerEnter", checkPoint.GetComponent("Collider"));
    }

    static void State(TextWriter output) {
        output.WriteLine("prefs: " + string.Join(" ", EngineHost.prefs.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
        StartUpSoundController_Script sound = (StartUpSoundController_Script) UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        // If the scene has no start-up sound controller this throws, and Run reports it.
        output.WriteLine("music: " + (sound.gamePlayBGMusic.isPlaying ? "race" : "menu") + " volume " + sound.menuBGMusic.volume + ", button volume " + StartUpSoundController_Script.buttonSound.volume + ", engine volume " + SoundController_Script.EVolume);
        output.WriteLine("banner: " + (GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobPlugin>().bannerShown ? "shown" : "hidden") + ", interstitials: " + GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobPlugin>().interstitialsShown + ", last URL: " + Application.lastURL);
        PlayerCar_Script car = (PlayerCar_Script) UnityEngine.Object.FindObjectOfType(typeof(PlayerCar_Script));
        // Scenes without a player car print only the prefs, music and banner lines.
        if (car == null) return;
        output.WriteLine("car: gear " + car.CurrentGear + ", speedFactor " + car.speedFactor + ", motorTorque " + car.FrontLeftWheel.motorTorque + ", steerAngle " + car.FrontLeftWheel.steerAngle + ", drag " + car.rigidbody.drag + ", centerOfMass " + car.rigidbody.centerOfMass + ", speedometer " + car.speedoMeter);
        output.WriteLine("camera: distance " + CameraSmoothFollow_Script.distance + ", height " + CameraSmoothFollow_Script.height + ", " + (GameObject.Find("FrontCamera").camera.enabled ? "FrontCamera" : "Main Camera") + " on");
    }
}
