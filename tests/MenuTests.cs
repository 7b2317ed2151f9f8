/*
 * Tests of the menu screens that tap screen points through Play and then check the loaded level,
 * the last opened URL, saved PlayerPrefs values, the drawn labels and the ad objects. Each test
 * starts from Play.Boot, which boots the game and runs one frame before its own commands, so taps
 * land on a screen that has already started.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndOpenTheStorePage() {
        // At x 870 the tap heights 300, 500 and 400 reach the garage, the store page and the sound
        // settings in turn.
        Play.Boot("tap 870 300");
        Assert.Equal("carGarageScene", Play.Level);
        // The garage tap has left the menu, so the menu scene is loaded again before the next tap.
        Play.Run("scene mainMenuScene", "tap 870 500");
        Assert.Equal("https://play.google.com/store/apps/developer?id=PrireTor+GameStudio", Application.lastURL);
        Play.Run("tap 870 400");
        Assert.Equal("settingsSoundMenu", Play.Level);
    }

    [Fact]
    public void LevelOneStoresItsNumberAndGoesThroughLoadingIntoTheRace() {
        Play.Boot("scene levelSelectionScene", "tap 170 300");
        // The level number is read under this exact key spelling, which the loading scene also
        // uses.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
        Assert.Equal("loadingScene", Play.Level);
        // One frame in the loading scene is enough to load the race, whose level name carries the
        // saved level number.
        Play.Run("frames 1");
        Assert.Equal("gamePlayScene 1", Play.Level);
    }

    [Fact]
    public void LoadingSceneLoadsTheRaceOfTheSavedLevel() {
        Play.Boot("set LevelNumer 3", "scene loadingScene");
        Assert.Equal("gamePlayScene 3", Play.Level);
    }

    [Fact]
    public void LockedLevelShowsItsPopupUntilItsCrossIsTapped() {
        // The extra frame lets the popup draw its label before Play.Labels reads it.
        Play.Boot("scene levelSelectionScene", "tap 480 550", "frames 1");
        Assert.Equal("To Unlock:\nCross Finish Line 1st in Level 3", Play.Labels);
        // While the popup is open, level one's button loads nothing, so the level stays on the
        // selection screen.
        Play.Run("tap 170 300");
        Assert.Equal("levelSelectionScene", Play.Level);
        Play.Run("tap 830 300", "frames 1");
        Assert.Equal("", Play.Labels);
    }

    [Fact]
    public void UnlockedLevelLoadsAndSavedFlagsSurviveTheScreensStart() {
        // UnlockedLevel3 is saved before the selection screen starts, so the checks below show
        // that starting it keeps the saved value.
        Play.Boot("set UnlockedLevel3 1", "scene levelSelectionScene");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel3"));
        Assert.True(PlayerPrefs.HasKey("UnlockedLevel2"));
        Play.Run("tap 170 550");
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
        Assert.Equal("loadingScene", Play.Level);
        // At 90 710 the selection screen's button leads to the garage.
        Play.Run("scene levelSelectionScene", "tap 90 710");
        Assert.Equal("carGarageScene", Play.Level);
    }

    [Fact]
    public void MoreGamesBackLoadsTheMainMenu() {
        Play.Boot("scene moreGamesScene", "tap 150 700");
        Assert.Equal("mainMenuScene", Play.Level);
    }

    [Fact]
    public void BannerShowsOnTheMenuAndHidesInARaceWhereTheAdSessionStarts() {
        Play.Boot();
        AdmobPlugin banner = GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobPlugin>();
        Assert.True(banner.bannerShown);
        // No ad session key exists while only the menu has run.
        Assert.Null(AppTrackerAndroid.sessionKey);
        Play.Race(1);
        // The banner object is looked up again after Play.Race, which boots and builds the scenes
        // anew.
        Assert.False(GameObject.Find("AdmobMIRETRAObject").GetComponent<AdmobPlugin>().bannerShown);
        Assert.NotNull(AppTrackerAndroid.sessionKey);
    }
}
