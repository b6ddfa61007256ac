/*
 * Drives Player through console-style lines and checks the menus, level locks, timer, pause, quit
 * and ad calls. xUnit builds a new GameTests, and with it a new Player, for each test. The
 * scripts' static state survives between tests, so the constructor resets it. Console output is
 * captured so that logged ad calls, opened links and collision messages can be counted. Assertions
 * read Player.Shows and Locked, Application.loadedLevel, Time.timeScale, AudioListener.volume,
 * PlayerPrefs and those counts.
 */
using UnityEngine;
using Xunit;

// The scripts share static state, so these run one at a time (one class) and reset it first.
public class GameTests
{
    readonly StringWriter log = new StringWriter();
    readonly Player player = new Player();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Screen.sleepTimeout = 0;
        Levelsslection.LevelSelected = 0;
        Application.isQuitting = false;
        // Debug.Log writes to the console, so the stubbed ads and OpenURL land in log.
        Console.SetOut(log);
    }

    /// <summary>
    /// Counts substrings: "ad: complete" also matches "ad: complete interstitial". Text logged once
    /// splits the log into 2 pieces, giving 1.
    /// </summary>
    int Logged(string text) { return log.ToString().Split(text).Length - 1; }

    [Fact]
    public void TimeStringPadsMinutesAndSecondsUnderTen()
    {
        Gamemanagermain game = new Gamemanagermain();
        // 65 seconds is 1 minute 5 seconds, so both parts are padded to "01:05". At 605 only the
        // seconds need a zero: "10:05".
        Assert.Equal("01:05", game.GetTimeString(65));
        Assert.Equal("01:15", game.GetTimeString(75));
        Assert.Equal("10:05", game.GetTimeString(605));
        Assert.Equal("10:15", game.GetTimeString(615));
    }

    [Fact]
    public void MainMenuOpensWithTimeAwakeScreenAndBannerAndHidesRemoveAdsOnceBought()
    {
        // Zeroed first so the assertion shows that loading the menu restores it.
        Time.timeScale = 0;
        player.Load(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1, Logged("ad: banner"));
        Assert.True(player.Shows("RemoveAds"));

        // With the purchase saved, a reload is expected to hide the button.
        PlayerPrefs.SetInt("Removeads", 1);
        player.Load(1);
        Assert.False(player.Shows("RemoveAds"));
    }

    [Fact]
    public void PlayOpensLevelSelection()
    {
        player.Load(1);
        player.Run("OnPlay");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MainMenuQuitDialogPausesAndMutesNoResumesYesQuits()
    {
        player.Load(1);
        player.Run("Quit");
        Assert.True(player.Shows("quitpanel"));
        // The dialog pauses time and mutes, and "onno" restores both to 1.
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.Equal(1, Logged("ad: complete"));
        player.Run("onno");
        Assert.False(player.Shows("quitpanel"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        player.Run("onyes");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void RateUsOpensStorePageFromMenuAndGameplay()
    {
        player.Load(1);
        player.Run("onrateus");
        player.Load(3);
        player.Run("onrateus");
        // One store link each from the menu and from gameplay makes 2.
        Assert.Equal(2, Logged("open https://play.google.com/store/apps/details?id=com.example.flightgame"));
    }

    [Fact]
    public void LocksShowAboveSavedProgressAndInappHidesAtNineteen()
    {
        player.Load(2);
        // With nothing saved, all 19 locks show.
        Assert.Equal(19, player.Locked);
        // Unlocked 5 frees up to level 6, so locks 7 to 20 remain: 14.
        PlayerPrefs.SetInt("Unlocked", 5);
        player.Load(2);
        Assert.False(player.Shows("lock 6"));
        Assert.True(player.Shows("lock 7"));
        Assert.Equal(14, player.Locked);
        Assert.True(player.Shows("UnlockAll"));
        // At 19 every lock is gone and the unlock-all purchase is hidden.
        PlayerPrefs.SetInt("Unlocked", 19);
        player.Load(2);
        Assert.Equal(0, player.Locked);
        Assert.False(player.Shows("UnlockAll"));
    }

    [Fact]
    public void ChoosingLevelRemembersItShowsLoadingAndAdThenLoadsGameplay()
    {
        PlayerPrefs.SetInt("Unlocked", 4);
        player.Load(2);
        // With Unlocked 4, lock 5 is hidden, so the click reaches the script. Gameplay then loads
        // at build index 3.
        player.Run("ButtonClick 5");
        Assert.Equal(5, Levelsslection.LevelSelected);
        Assert.True(Levelsslection.Instance.loadinglevelsscren.activeSelf);
        Assert.Equal(1, Logged("ad: interstitial"));
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LockedOrUnknownLevelButtonDoesNothing()
    {
        player.Load(2);
        // Lock 2 is active and swallows the click. Level 21 has no lock, so that click reaches the
        // script, which is expected to ignore it.
        player.Run("ButtonClick 2");
        player.Run("ButtonClick 21");
        Assert.Equal(0, Levelsslection.LevelSelected);
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(player.Shows("loadinglevelsscren"));
    }

    [Fact]
    public void LevelSelectionBackReturnsToMainMenuWithAd()
    {
        player.Load(2);
        player.Run("bckbtnlvl");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Logged("ad: complete"));
    }

    [Fact]
    public void InstructionsShowForChosenLevelPlayHidesThemWithSoundBackReturns()
    {
        player.Load(3);
        Assert.False(player.Shows("Startpanelinstrctn"));
        // Instructions are expected only for this level, not for level 0.
        Levelsslection.LevelSelected = 20;
        player.Load(3);
        Assert.True(player.Shows("Startpanelinstrctn"));
        player.Run("playbtninstrct");
        Assert.False(player.Shows("Startpanelinstrctn"));
        Assert.True(Gamemanagermain.Instance.airportnew.isPlaying);
        player.Run("onbackbtninxtrct");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TimerCountsDownAndFailsTheLevelOnceAtZero()
    {
        player.Load(3);
        // 90 frames of 1/30 second take 3 seconds off 120, so the timer shows "01:57".
        player.Run("wait 3");
        Assert.Equal("01:57", Gamemanagermain.Instance.timermaintext.text);
        Assert.False(player.Shows("levelfailpanel"));
        // This runs past zero. The fail ad must be logged only once, not once per frame.
        player.Run("wait 120");
        Assert.True(player.Shows("levelfailpanel"));
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.Equal("00:00", Gamemanagermain.Instance.timermaintext.text);
        Assert.Equal(1, Logged("ad: fail"));
    }

    [Fact]
    public void PauseStopsTimeSoundAndTimerResumeUndoesIt()
    {
        player.Load(3);
        player.Run("onpause");
        Assert.True(player.Shows("pausepanel"));
        Assert.Equal(1, Logged("ad: pause"));
        // Time is paused, so the 150 frames are expected to leave the timer at 120.
        player.Run("wait 5");
        Assert.Equal(120, Gamemanagermain.Instance.timermain);
        player.Run("onresume");
        Assert.False(player.Shows("pausepanel"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void RestartReloadsGameplayAndMenuButtonsLoadTheirScenes()
    {
        player.Load(3);
        player.Run("wait 1");
        player.Run("onRestart");
        Assert.Equal(120, Gamemanagermain.Instance.timermain);
        // 121 seconds run the timer out, so the fail panel's restart is the one tested.
        player.Run("wait 121");
        player.Run("onrestartlvlfail");
        Assert.Equal(120, Gamemanagermain.Instance.timermain);
        Assert.Equal(1, AudioListener.volume);
        player.Run("wait 1");
        player.Run("onpause");
        player.Run("onRestartpausepanel");
        Assert.Equal(120, Gamemanagermain.Instance.timermain);
        Assert.False(player.Shows("pausepanel"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        player.Run("onpause");
        player.Run("onmainmenu");
        // The main-menu button loads index 0, which Player also builds as the main menu.
        Assert.Equal((0, 1f), (Application.loadedLevel, AudioListener.volume));
        player.Load(3);
        player.Run("wait 121");
        // After a timeout, next level returns to level selection, index 2.
        player.Run("onnextlevel");
        Assert.Equal((2, 1f), (Application.loadedLevel, AudioListener.volume));
    }

    [Fact]
    public void GameplayQuitDialogPausesNoResumesYesQuits()
    {
        player.Load(3);
        player.Run("onquit");
        Assert.True(player.Shows("quitpanel"));
        Assert.Equal(0, Time.timeScale);
        player.Run("onno");
        Assert.False(player.Shows("quitpanel"));
        Assert.Equal(1, Time.timeScale);
        player.Run("onyes");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void CompletingNewestLevelUnlocksNextButNotOnReplay()
    {
        player.Load(2);
        // There is no "lock 1", so level 1 is never covered.
        player.Run("ButtonClick 1");
        player.Run("onlevelcomplete");
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
        Assert.Equal(1, Logged("ad: complete"));
        player.Run("onnextlevel");
        // Unlocked 1 frees level 2, leaving locks 3 to 20: 18.
        Assert.Equal(18, player.Locked);
        player.Run("ButtonClick 1");
        player.Run("onlevelcomplete");
        // Replaying level 1 must not raise Unlocked past 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
    }

    [Fact]
    public void CollisionLogsOnlyForPlayertest()
    {
        player.Load(3);
        // Only the hit tagged Playertest is expected to log.
        player.Run("collide Playertest");
        player.Run("collide Untagged");
        Assert.Equal(1, Logged("collision working"));
    }
}
