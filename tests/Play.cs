// Drives the game as the example does: boots it, builds scenes with the example's scene builder
// and runs the example's commands. The engine stand-in is static, so tests run one at a time.
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play {
    public static void Run(params string[] commands) {
        foreach (string command in commands) Program.Run(command);
    }

    public static void Boot(params string[] commands) {
        Scenes.Boot();
        Run("frames 1");
        Run(commands);
    }

    /// <summary>Boots and starts a race through the loading scene, up to just after GO.</summary>
    public static void Race(int level, int car = 1) {
        Boot("set SelectedPlayerCar " + car, "set LevelNumer " + level, "scene loadingScene", "frames 32");
    }

    public static void Lap() {
        Run(Enumerable.Range(1, Scenes.checkPointCount).Select(i => "pass " + i % Scenes.checkPointCount).ToArray());
    }

    public static string Labels { get { return string.Join(" | ", EngineHost.labels); } }
    public static string Level { get { return Application.loadedLevelName; } }
    public static PlayerCar_Script Car { get { return (PlayerCar_Script) Object.FindObjectOfType(typeof(PlayerCar_Script)); } }
    public static StartUpSoundController_Script Sound { get { return (StartUpSoundController_Script) Object.FindObjectOfType(typeof(StartUpSoundController_Script)); } }
}
