/*
 * Race tests that enter a race through the loading scene, step frames and feed taps, holds, axis,
 * speed, rpm and checkpoint commands, then check the countdown and clock labels, car physics
 * values, camera, HUD text, finishing standings and saved unlocks. The timers, camera distances,
 * pause and control flags live in static fields, so tests read them directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests {
    [Fact]
    public void CountdownShowsThenGoThenTheRaceClock() {
        // One frame into the race shows "03", and each further 10 frames steps the countdown down
        // until GO shows beside a zeroed clock.
        Play.Boot("set SelectedPlayerCar 1", "set LevelNumer 1", "scene loadingScene", "frames 1");
        Assert.Contains("03", Play.Labels);
        Play.Run("frames 10");
        Assert.Contains("02", Play.Labels);
        Play.Run("frames 10");
        Assert.Contains("01", Play.Labels);
        Play.Run("frames 10");
        Assert.Contains("GO", Play.Labels);
        Assert.Contains("00:00:00", Play.Labels);
        // After 754 more frames GO is gone and the clock reads 1 minute 15 seconds, with the last
        // two digits left open by the pattern.
        Play.Run("frames 754");
        Assert.DoesNotContain("GO", Play.Labels);
        Assert.Matches(@"\| 01:15:[0-9][0-9] \|", Play.Labels);
    }

    [Fact]
    public void PauseMutesTheEngineAndStopsTimeUntilResumeWhichShowsAnAd() {
        Play.Race(1);
        SoundController_Script sound = (SoundController_Script) Object.FindObjectOfType(typeof(SoundController_Script));
        Assert.Equal(0.75f, sound.engineSound.volume);
        // At 40 110 the tap opens the pause menu. Holding the accelerate point for a frame
        // afterwards must change nothing while paused.
        Play.Run("tap 40 110", "frames 1");
        float clock = Timer_Script.timer;
        Play.Run("frames 10", "hold 800 720 1");
        Assert.Equal(0f, sound.engineSound.volume);
        Assert.True(PlayerCar_Script.disableControls);
        // The race clock must not have moved during the 10 paused frames.
        Assert.Equal(clock, Timer_Script.timer);
        Assert.Equal(0f, Play.Car.speedFactor);
        // At 370 250 resume restores the engine volume and the controls, lets the clock run on and
        // shows exactly one interstitial.
        Play.Run("tap 370 250", "frames 1");
        Assert.Equal(0.75f, sound.engineSound.volume);
        Assert.False(PlayerCar_Script.disableControls);
        Assert.True(Timer_Script.timer > clock);
        Assert.Equal(1, GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobPlugin>().interstitialsShown);
    }

    [Fact]
    public void PauseMenuRestartGoesThroughLoadingAndMainMenuLeavesTheRace() {
        Play.Race(2);
        // At 370 350 restart must leave timeScale at 1 and clear the paused flag before the
        // loading scene hands over to the race.
        Play.Run("tap 40 110", "tap 370 350");
        Assert.Equal("loadingScene", Play.Level);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PauseController_Script.paused);
        Play.Run("frames 1");
        Assert.Equal("gamePlayScene 2", Play.Level);
        Play.Run("frames 32", "tap 40 110", "tap 370 450");
        Assert.Equal("mainMenuScene", Play.Level);
        // Main menu at 370 450 must clear the static disableControls flag, or the next race would
        // start with no controls.
        Assert.False(PlayerCar_Script.disableControls);
    }

    [Fact]
    public void RaceBrakeAndReverseButtonsWorkOnlyAfterGo() {
        // Holding accelerate during the countdown gives no torque, so the controls wait for GO.
        Play.Boot("set SelectedPlayerCar 1", "set LevelNumer 1", "scene loadingScene", "hold 800 720 5");
        Assert.Equal(0f, Play.Car.FrontLeftWheel.motorTorque);
        Play.Run("frames 30", "hold 800 720 2");
        // Thirty more frames pass GO, after which accelerate drives the front wheels at 600/4.31
        // with no drag.
        Assert.Equal(600f / 4.31f, Play.Car.FrontLeftWheel.motorTorque);
        Assert.Equal(0f, Play.Car.rigidbody.drag);
        // Braking at 300 720 drops the torque to 0 and raises drag to 4, and reverse at 100 600
        // gives the same torque with a negative sign.
        Play.Run("hold 300 720 2");
        Assert.Equal(0f, Play.Car.FrontRightWheel.motorTorque);
        Assert.Equal(4f, Play.Car.rigidbody.drag);
        Play.Run("hold 100 600 2");
        Assert.Equal(-600f / 4.31f, Play.Car.FrontRightWheel.motorTorque);
    }

    [Fact]
    public void SteeringSpeedometerAndCentreOfMassFollowTheCarAndInput() {
        // The fourth car is chosen, and its name and centre of mass are checked.
        Play.Race(1, 4);
        Play.Run("axis -0.5", "speed 50");
        Assert.Equal(-5f, Play.Car.FrontLeftWheel.steerAngle);
        Assert.Equal(60, Play.Car.speedoMeter);
        // Both sides are compared as ToString text, which rounds to two decimals, so small float
        // errors cannot fail the check.
        Assert.Equal(new Vector3(-0.085f, 0.1f, 0).ToString(), Play.Car.rigidbody.centerOfMass.ToString());
        Assert.Equal("PlayerCar4", Play.Car.name);
    }

    [Fact]
    public void GearsShiftUpAndDownWithWheelRpm() {
        Play.Race(1);
        // Rpm 800 gives first gear, 1500 shifts up to second and falling to 500 shifts back down
        // to first.
        Play.Run("rpm 800");
        Assert.Equal(1, Play.Car.CurrentGear);
        Play.Run("rpm 1500");
        Assert.Equal(2, Play.Car.CurrentGear);
        Play.Run("rpm 500");
        Assert.Equal(1, Play.Car.CurrentGear);
    }

    [Fact]
    public void CameraButtonCyclesFarChaseFrontCameraAndNearChase() {
        Play.Race(1);
        Play.Run("frames 60");
        Transform car = Play.Car.transform;
        // After 60 frames the main camera should sit 25 units behind and 8 above the car, looking
        // roughly along the car's forward direction.
        Vector3 behind = car.position - car.forward * 25 + Vector3.up * 8;
        Assert.True((GameObject.Find("Main Camera").transform.position - behind).magnitude < 0.1f);
        Assert.True(Vector3.Dot(GameObject.Find("Main Camera").transform.forward, car.forward) > 0.9f);
        // Each tap at 950 200 moves one step through the cycle: far chase at 40 and 12, then the
        // front camera alone, then back to the near chase at 25 and 8.
        Play.Run("tap 950 200");
        Assert.Equal((40f, 12f), (CameraSmoothFollow_Script.distance, CameraSmoothFollow_Script.height));
        Play.Run("tap 950 200");
        Assert.True(GameObject.Find("FrontCamera").camera.enabled);
        Assert.False(GameObject.Find("Main Camera").camera.enabled);
        Play.Run("tap 950 200");
        Assert.False(GameObject.Find("FrontCamera").camera.enabled);
        Assert.Equal((25f, 8f), (CameraSmoothFollow_Script.distance, CameraSmoothFollow_Script.height));
    }

    [Fact]
    public void HudShowsPositionLapAndWrongWay() {
        Play.Race(1);
        Play.Run("frames 30");
        // Before any checkpoint the player shows as 6th of 6 on lap 0 of 2.
        Assert.StartsWith("6/6 | 0/2", Play.Labels);
        Play.Run("pass 1", "pass 2");
        Assert.StartsWith("1/6 | 0/2", Play.Labels);
        // Passing checkpoint 4 after 2 leaves the player's checkpoint at 2, because a skipped
        // checkpoint does not count.
        Play.Run("pass 4");
        Assert.Equal(2, carsController_Script.player_checkPoint);
        Play.Run("turn");
        Assert.StartsWith("Wrong Way | 1/6", Play.Labels);
        // A second turn faces forward again, and Play.Lap passes checkpoints 1 to 11 and then 0 to
        // complete the lap.
        Play.Run("turn");
        Play.Lap();
        Assert.StartsWith("1/6 | 1/2", Play.Labels);
    }

    [Fact]
    public void CheckpointsSortByTheirNamesAsNumbers() {
        Play.Race(1);
        // The tagged objects are reversed first, so the sort has real work to do. Names must end
        // in numeric order, with 10 and 11 after 9 rather than after 1.
        GameObject[] checkPoints = GameObject.FindGameObjectsWithTag("checkPoints").Reverse().ToArray();
        Assert.Equal(Enumerable.Range(0, 12).Select(i => i.ToString()), SortingGO_Script.SortArray(checkPoints).Select(c => c.name));
    }

    [Fact]
    public void TwoLapsFinishTheRaceShowTheStandingsAndUnlockTheNextLevel() {
        Play.Race(3);
        Play.Lap();
        Play.Lap();
        // Finishing two laps of level 3 first saves UnlockedLevel4 and shows the player's time in
        // the standings.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel4"));
        Assert.True(Timer_Script.player_Timer > 0);
        Assert.Contains("2/2", Play.Labels);
        Assert.Contains("1. Mira " + Timer_Script.setTimeFormatforDisplay(Timer_Script.player_Timer), Play.Labels);
        // Reloading the race resets the player's time and clears the standings.
        Play.Run("scene loadingScene", "frames 1");
        Assert.Equal(0f, Timer_Script.player_Timer);
        Assert.DoesNotContain("Mira", Play.Labels);
    }

    [Fact]
    public void RivalsLapAndFinishWithTheirTimesAndThePlaceDecidesTheUnlock() {
        Play.Race(1);
        // After 250 frames the first rival has one lap and the fifth is past a checkpoint. After
        // 230 more the first two have finished, in order, and the third has not.
        Play.Run("frames 250");
        Assert.Equal(1, carsController_Script.enemy1_lapCount);
        Assert.True(carsController_Script.enemy5_checkPoint > 0);
        Play.Run("frames 230");
        Assert.Equal(2, carsController_Script.enemy2_lapCount);
        Assert.InRange(Timer_Script.enemy1_Timer, 40f, 45f);
        Assert.InRange(Timer_Script.enemy2_Timer, Timer_Script.enemy1_Timer, 48f);
        Assert.Equal(0f, Timer_Script.enemy3_Timer);
        Vector3 finishedAt = GameObject.Find("Enemy_AICar01").transform.position;
        Play.Lap();
        Play.Lap();
        // A rival that has finished must stay put while the player completes its laps.
        Assert.Equal(finishedAt, GameObject.Find("Enemy_AICar01").transform.position);
        Assert.Contains("3. Mira", Play.Labels);
        // Third place in level 1 still unlocks level 2, but third place in level 2 does not unlock
        // level 3.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel2"));
        Play.Race(2);
        Play.Run("frames 480");
        Play.Lap();
        Play.Lap();
        Assert.Contains("3. Mira", Play.Labels);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel3"));
    }
}
