/*
 * Tests of the sound settings screen and the music switching, checking saved hud levels and the
 * volumes they give. The volumes seen here equal the level divided by 8, with levels kept between
 * 0 and 8.
 */
using UnityEngine;
using Xunit;

public class SoundTests {
    [Fact]
    public void SettingsButtonsStepHudLevelsAndVolumesWithinTheirRange() {
        Play.Boot("scene settingsSoundMenu");
        // The starting levels of 3 and 6 give volumes of 3/8 = 0.375 and 6/8 = 0.75.
        Assert.Equal(0.375f, Play.Sound.menuBGMusic.volume);
        Assert.Equal(0.75f, StartUpSoundController_Script.buttonSound.volume);
        // Six raises of the sound level from 3 stop at 8, and seven cuts of the effects level from
        // 6 stop at 0.
        for (int i = 0; i < 6; i++) Play.Run("tap 240 430");
        for (int i = 0; i < 7; i++) Play.Run("tap 375 430");
        Assert.Equal(8, PlayerPrefs.GetInt("soundHud"));
        Assert.Equal(1f, Play.Sound.gamePlayBGMusic.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("fxHud"));
        Assert.Equal(0f, StartUpSoundController_Script.buttonSound.volume);
        // Stepping back one on each side gives sound level 7 (0.875) and effects level 1 (0.125).
        Play.Run("tap 45 430", "tap 580 430");
        Assert.Equal(7, PlayerPrefs.GetInt("soundHud"));
        Assert.Equal(0.875f, Play.Sound.menuBGMusic.volume);
        Assert.Equal(0.125f, StartUpSoundController_Script.buttonSound.volume);
        Play.Run("tap 100 700");
        Assert.Equal("mainMenuScene", Play.Level);
    }

    [Fact]
    public void SavedHudLevelsComeBackOnStart() {
        Scenes.Boot();
        // The levels are saved before the first frame, so Start reads them back. From 1 the sound
        // level drops to 0, and the effects level stays capped at 8.
        Play.Run("set soundHud 1", "set fxHud 8", "frames 1", "scene settingsSoundMenu", "tap 45 430", "tap 580 430");
        Assert.Equal(0, PlayerPrefs.GetInt("soundHud"));
        Assert.Equal(8, PlayerPrefs.GetInt("fxHud"));
        Assert.Equal(0f, Play.Sound.menuBGMusic.volume);
        Assert.Equal(1f, StartUpSoundController_Script.buttonSound.volume);
    }

    [Fact]
    public void MusicSwitchesToRaceAndBackToMenuThroughThePauseMenu() {
        Play.Boot();
        Assert.True(Play.Sound.menuBGMusic.isPlaying);
        Play.Run("set SelectedPlayerCar 1", "set LevelNumer 1", "scene loadingScene", "frames 2");
        Assert.True(Play.Sound.gamePlayBGMusic.isPlaying);
        Assert.False(Play.Sound.menuBGMusic.isPlaying);
        // Leaving the race through the pause menu should stop the race music and start the menu
        // music again.
        Play.Run("tap 40 110", "tap 370 450", "frames 1");
        Assert.Equal("mainMenuScene", Play.Level);
        Assert.True(Play.Sound.menuBGMusic.isPlaying);
        Assert.False(Play.Sound.gamePlayBGMusic.isPlaying);
    }
}
