/*
 * Drives GameManager1 through whole levels started from the menu: which level object is active,
 * the countdown in TimerTxt, the win and fail panels with their single ad, and the pause, resume,
 * restart, next and home buttons. Level(n) clicks the menu's level button and steps one frame, so
 * the game scene is loaded when each test begins, and Engine.Run then advances time frame by
 * frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void SetUp_ActivatesTheSavedLevelAndArmsItsCompletion()
    {
        GameManager1 game = Level(3);
        // Level numbers start at 1 and the levels array at 0, so level 3 is element 2, and it must
        // be the only active one.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 10).Where(i => game.levels[i].activeSelf));
        // The third level's completion flag is saved as the string "true" under "Third" as soon as
        // the level is set up.
        Assert.Equal("true", PlayerPrefs.GetString("Third"));
        Assert.Equal(3, game.CurrentLevel);
    }

    [Fact]
    public void Countdown_RunsDownFrameByFrameAndAtZeroShowsTheFailPanelOnce()
    {
        GameManager1 game = Level(1);
        Engine.Step(Frame);
        // The text shows the time left as minutes : seconds with a trailing space; one frame into
        // level 1 it reads 29.
        Assert.Equal("00 : 29 ", game.TimerTxt.text);
        Engine.Run(29.5f);
        Assert.Equal("00 : 00 ", game.TimerTxt.text);
        Assert.False(game.GameFail.activeSelf);

        // At zero the text stops changing but the fail panel waits; 1.5 s more brings it, with the
        // joystick hidden and time stopped.
        Engine.Run(1.5f);
        Assert.Equal((true, false, 0f), (game.GameFail.activeSelf, game.Joystick.activeSelf, Time.timeScale));
        // The extra frames spent at zero must not repeat the fail message or the ad.
        Assert.Equal(1, Printed("GameFail"));
        Assert.Equal(1, Printed(HeyzapInterstitial));
    }

    [Theory]
    [InlineData(6, "00 : 28 ")]
    [InlineData(8, "00 : 53 ")]
    [InlineData(9, "00 : 23 ")]
    public void Countdown_LengthFollowsTheLevelGroup(int level, string shown)
    {
        GameManager1 game = Level(level);
        Engine.Run(1.5f);
        Assert.Equal(shown, game.TimerTxt.text);
    }

    [Fact]
    public void Complete_ShowsOnceFourSecondsAfterTheLastRatWithOneAd()
    {
        GameManager1 game = Level(1);
        // Destroying the only rat tagged Rat makes it the last one, and the panel must appear
        // between 3.9 and 4.1 s later.
        GameObject.Destroy(GameObject.FindWithTag("Rat"));
        Engine.Run(3.9f);
        Assert.False(game.Complete.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal((true, false), (game.Complete.activeSelf, game.Joystick.activeSelf));
        // Two more seconds confirm that the win message and the ad come once, not on every frame.
        Engine.Run(2);
        Assert.Equal(1, Printed("win"));
        Assert.Equal(1, Printed(HeyzapInterstitial));
    }

    [Fact]
    public void Buttons_PauseResumeRestartNextAndHome()
    {
        GameManager1 game = Level(2);
        game.PauseBtn();
        Assert.Equal((0f, true, false), (Time.timeScale, game.PausePanel.activeSelf, game.Joystick.activeSelf));
        game.ResumeBtn();
        Assert.Equal((1f, false, true), (Time.timeScale, game.PausePanel.activeSelf, game.Joystick.activeSelf));

        // Restart reloads the game scene at build index 1, giving a new GameManager1, and shows
        // one AdMob interstitial.
        game.Restart();
        Engine.Step(Frame);
        Assert.NotSame(game, GameManager1.Instance);
        Assert.Equal((1, 1), (Application.loadedLevel, Printed("AdMob: shows the interstitial ADMOB_INTERSTITIAL_ID")));

        GameManager1.Instance.NextButton();
        Engine.Step(Frame);
        MenuManager menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
        // NextButton saves 2 under level2 and returns to the menu with its level screen open and
        // the third level image enabled.
        Assert.Equal((2, true, true), (PlayerPrefs.GetInt("level2"), menu.levelScreen.activeSelf, menu.levelImages[2].GetComponent<Button>().interactable));

        menu.LevelsClick(3);
        Engine.Step(Frame);
        GameManager1.Instance.Home();
        Engine.Step(Frame);
        Assert.Equal((0, false), (Application.loadedLevel, GameObject.Find("MenuManager").GetComponent<MenuManager>().levelScreen.activeSelf));
    }

    [Fact]
    public void Next_OnTheLastLevelShowsAnAdAndStaysInTheGame()
    {
        // Level 10 is the last one, so Next keeps the game scene and only shows the Heyzap
        // interstitial.
        Level(10).NextButton();
        Engine.Step(Frame);
        Assert.Equal((1, 1), (Application.loadedLevel, Printed(HeyzapInterstitial)));
    }

    [Fact]
    public void GameLoose_ShowsTheFailPanelAndOneAdHowEverOftenItIsCalled()
    {
        GameManager1 game = Level(1);
        game.GameLoose();
        // Calling GameLoose twice still gives a single fail message and a single ad.
        game.GameLoose();
        Assert.Equal((true, false, 0f), (game.GameFail.activeSelf, game.Joystick.activeSelf, Time.timeScale));
        Assert.Equal(1, Printed("GameFail"));
        Assert.Equal(1, Printed(HeyzapInterstitial));
    }

    [Fact]
    public void GameLoose_AfterTheCountdownEndedShowsNoSecondPanelOrAd()
    {
        GameManager1 game = Level(1);
        Engine.Run(30.1f);
        // The panel is hidden by hand so that a second showing by GameLoose would be visible.
        game.GameFail.SetActive(false);
        game.GameLoose();
        Assert.False(game.GameFail.activeSelf);
        Assert.Equal(1, Printed("GameFail"));
        Assert.Equal(1, Printed(HeyzapInterstitial));
    }
}
