/*
 * Exercises MenuManager in the menu scene at build index 0: level unlocking from saved progress,
 * the sound switch, panel navigation, level preview and start, external links and the back key.
 * Saved values go through PlayerPrefs, which the base constructor clears, so each test sets only
 * the keys it needs before calling Menu().
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// A level counts as open when its Button is interactable.
    /// </summary>
    static bool Open(GameObject level) { return level.GetComponent<Button>().interactable; }

    [Fact]
    public void Start_UnlocksLevelsFromSavedProgressAndOpensTheLevelScreenOnceAfterNext()
    {
        // With level1 at 1 and level2 and level3 at 2, images 1 and 2 are open and 3 and 4 closed;
        // the buttons named 2 to 5 under Level_Selection must match, so both lists are kept in
        // step.
        PlayerPrefs.SetInt("level1", 1);
        PlayerPrefs.SetInt("level2", 2);
        PlayerPrefs.SetInt("level3", 2);
        // The Next flag opens the level screen in place of the menu buttons.
        PlayerPrefs.SetString("Next", "true");
        MenuManager menu = Menu();
        bool[] unlocked = { true, true, false, false };
        Assert.Equal(unlocked, new[] { 1, 2, 3, 4 }.Select(i => Open(menu.levelImages[i])));
        Assert.Equal(unlocked, new[] { "2", "3", "4", "5" }.Select(n => Open(Child("Canvas", "Level_Selection").transform.Find(n).gameObject)));
        Assert.True(menu.levelScreen.activeSelf);
        Assert.False(menu.MenuButtons.activeSelf);

        // A second menu load opens the plain menu, so the first load uses up the Next flag.
        Assert.False(Menu().levelScreen.activeSelf);
    }

    [Fact]
    public void Sound_SavedSettingAppliesAtStartAndTheButtonSwitchesAndSavesIt()
    {
        // A saved 0 means sound off: the listener starts paused and only the off icon shows.
        PlayerPrefs.SetInt("SOUND", 0);
        MenuManager menu = Menu();
        GameObject on = menu.Setting.transform.Find("SoundOn").gameObject, off = menu.Setting.transform.Find("off").gameObject;
        Assert.True(AudioListener.pause);
        Assert.Equal((false, true), (on.activeSelf, off.activeSelf));

        // Each click flips the saved value between 0 and 1, the listener's pause with it, and
        // which of the two icons shows.
        menu.SoundButtonClick();
        Assert.Equal((1, false, true, false), (PlayerPrefs.GetInt("SOUND"), AudioListener.pause, on.activeSelf, off.activeSelf));
        Assert.Same(menu.SoundOn, on.GetComponent<Image>().sprite);

        menu.SoundButtonClick();
        Assert.Equal((0, true, false, true), (PlayerPrefs.GetInt("SOUND"), AudioListener.pause, on.activeSelf, off.activeSelf));
    }

    [Fact]
    public void Panels_OpenFromTheirButtonsAndBackReturnsToTheMenu()
    {
        MenuManager menu = Menu();
        menu.Play();
        Assert.Equal((true, false), (menu.levelScreen.activeSelf, menu.MenuButtons.activeSelf));
        menu.BackButton();
        // Help opens its image while the menu buttons stay visible, but Settings hides them and
        // shows one Heyzap interstitial.
        menu.Help();
        Assert.Equal((true, true), (menu.HelpImage.activeSelf, menu.MenuButtons.activeSelf));
        menu.SettingButton();
        Assert.Equal((true, false), (menu.Setting.activeSelf, menu.MenuButtons.activeSelf));
        Assert.Equal(1, Printed(HeyzapInterstitial));

        // One Back closes every open panel and brings the menu buttons back.
        menu.BackButton();
        Assert.Equal((true, false, false, false), (menu.MenuButtons.activeSelf, menu.levelScreen.activeSelf, menu.HelpImage.activeSelf, menu.Setting.activeSelf));
    }

    [Fact]
    public void LevelPreview_ShowsExactlyThatLevelAndOtherIdsChangeNothing()
    {
        MenuManager menu = Menu();
        // LevelsButton takes ids counted from 1, so 7 shows only image index 6.
        menu.LevelsButton(7);
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 10).Where(i => menu.levelImages[i].activeSelf));
        // The ids 0 and 11 fall outside 1 to 10 and leave the preview as it was.
        menu.LevelsButton(0);
        menu.LevelsButton(11);
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 10).Where(i => menu.levelImages[i].activeSelf));
    }

    [Fact]
    public void LevelStart_ShowsLoadingSavesTheLevelAndLoadsTheGame_OtherIdsDoNothing()
    {
        MenuManager menu = Menu();
        // Ids out of range start nothing: after a frame no loading panel shows and the menu scene
        // is still loaded.
        menu.LevelsClick(0);
        menu.LevelsClick(11);
        Engine.Step(Frame);
        Assert.Equal((false, 0), (menu.Loading.activeSelf, Application.loadedLevel));

        menu.LevelsClick(4);
        // A valid id shows the loading panel and saves the id under Level at once; the game scene
        // loads on the next frame and activates levels[id − 1].
        Assert.Equal((true, 4), (menu.Loading.activeSelf, PlayerPrefs.GetInt("Level")));
        Engine.Step(Frame);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(GameManager1.Instance.levels[3].activeSelf);
    }

    [Fact]
    public void Links_OpenTheFiveStoreAndSocialPagesAndNothingElse()
    {
        MenuManager menu = Menu();
        // Seven values, 0 to 6, are tried, yet exactly five different URLs open, and the first one
        // opened is a Play Store details page.
        for (int value = 0; value <= 6; value++) menu.OpenLink(value);
        Assert.Equal(5, Engine.OpenedUrls.Distinct().Count());
        Assert.StartsWith("https://play.google.com/store/apps/details", Engine.OpenedUrls[0]);
    }

    [Fact]
    public void BackKey_Quits()
    {
        Menu();
        Engine.Step(Frame);
        Assert.False(Engine.QuitRequested);
        // Nothing asks to quit until Escape is pressed, and the request follows on the next frame.
        Engine.Press(KeyCode.Escape);
        Engine.Step(Frame);
        Assert.True(Engine.QuitRequested);
    }
}
