/*
 * Runs the main menu scene: on load it picks which panel to open, unlocks level buttons from saved
 * progress and restores the sound state, and its public methods serve as button handlers. State
 * passes through PlayerPrefs: "Next" and the "levelN" keys are read in Awake, "SOUND" is read in
 * Start and written by SoundButtonClick, and LevelsClick writes "Level" before it loads scene
 * index 1. Awake runs before Start, so button locks are set before the sound panel is restored and
 * before the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All GameObject fields and the ten levelImages entries must be assigned in the Inspector; an
/// unassigned one throws at its first use.
/// </summary>
public class MenuManager : MonoBehaviour {
    /*********************
     * Manager 
     *********************/

    #region Loading
    public GameObject levelScreen;
    /// <summary>
    /// Main menu button group, hidden when the level screen or settings panel opens and shown again
    /// by BackButton.
    /// </summary>
    public GameObject MenuButtons;
    /// <summary>
    /// Activated just before a level scene load starts, so it stays visible until the new scene
    /// replaces this one.
    /// </summary>
    public GameObject Loading;
    /// <summary>
    /// Settings panel; Start and SoundButtonClick look up its children named "SoundOn" and "off" by
    /// name, so renaming them breaks both methods.
    /// </summary>
    public GameObject Setting;
    public GameObject LockBtn;
    public GameObject HelpImage;
    /// <summary>
    /// Sprites assigned to the "off" and "SoundOn" child images when the sound state is restored or
    /// toggled.
    /// </summary>
    public Sprite SoundOff;
    public Sprite SoundOn;
    #endregion

    /// <summary>
    /// Expected to hold ten entries, index i for level i+1; LevelsButton shows exactly one, and
    /// Awake toggles the Button on indexes 1 to 9, so index 0 is never locked here.
    /// </summary>
    public GameObject[] levelImages;

    #region Level Unlockers And Quit
    /// <summary>
    /// Runs each time the menu scene loads, so any progress saved during play is reflected on
    /// return.
    /// </summary>
    void Awake()
    {
        // A "Next" value of "true" opens the level screen instead of the menu; setting it back to
        // "false" makes that happen only once per time it is set, and a missing key does not
        // match.
        if (PlayerPrefs.GetString("Next") == "true")
        {

            levelScreen.SetActive(true);
            MenuButtons.SetActive(false);
            PlayerPrefs.SetString("Next", "false");
        }

        // Level 2 unlocks when "level1" holds at least 1; each later block uses key levelN with
        // threshold N to unlock level N+1, e.g. "level3" = 3 enables levelImages[3] and button
        // "4". GetInt returns 0 for a missing key, so on a fresh install every level past the
        // first starts locked.
        if (PlayerPrefs.GetInt("level1") >= 1)
        {

            levelImages[1].GetComponent<Button>().interactable = true;
            // Both the preview entry and the button found by name under Canvas/Level_Selection are
            // changed; the lookup throws if that path or its Button component is absent.
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("2").GetComponent<Button>().interactable = true;
        }
        else
        {

            // Locking in the else branch keeps both buttons in step with the saved value in either
            // direction.
            levelImages[1].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("2").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level2") >= 2)
        {

            levelImages[2].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("3").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[2].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("3").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level3") >= 3)
        {

            levelImages[3].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("4").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[3].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("4").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level4") >= 4)
        {

            levelImages[4].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("5").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[4].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("5").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level5") >= 5)
        {

            levelImages[5].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("6").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[5].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("6").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level6") >= 6)
        {

            levelImages[6].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("7").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[6].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("7").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level7") >= 7)
        {

            levelImages[7].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("8").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[7].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("8").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level8") >= 8)
        {

            levelImages[8].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("9").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[8].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("9").GetComponent<Button>().interactable = false;

        }
        if (PlayerPrefs.GetInt("level9") >= 9)
        {

            levelImages[9].GetComponent<Button>().interactable = true;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("10").GetComponent<Button>().interactable = true;
        }
        else
        {

            levelImages[9].GetComponent<Button>().interactable = false;
            GameObject.Find("Canvas").transform.Find("Level_Selection").Find("10").GetComponent<Button>().interactable = false;

        }
    }
    /// <summary>
    /// Escape quits the application from any panel rather than going back one step.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // "SOUND" defaults to 1, so sound is on until the player turns it off; pausing the
        // AudioListener silences all audio in the scene.
        if (PlayerPrefs.GetInt("SOUND", 1) == 0)
        {
            AudioListener.pause = true;
            // In the off state only the "off" child stays active; in the on state only "SoundOn"
            // does, so the panel shows one button matching the saved value.
            Setting.transform.FindChild("SoundOn").GetComponent<Image>().sprite = SoundOff;
            Setting.transform.FindChild("SoundOn").gameObject.SetActive(false);
            Setting.transform.FindChild("off").gameObject.SetActive(true);


        }
        else
        {
            AudioListener.pause = false;
            Setting.transform.FindChild("off").GetComponent<Image>().sprite = SoundOff;
            Setting.transform.FindChild("SoundOn").gameObject.SetActive(true);
            Setting.transform.FindChild("off").gameObject.SetActive(false);
        }
    }

    #region Buttons

    /// <summary>
    /// Swaps the menu buttons for the level screen; BackButton reverses this.
    /// </summary>
    public void Play()
    {
        levelScreen.SetActive(true);
        MenuButtons.SetActive(false);
    }
    public void SoundButtonClick()
    {

        // Reads the saved value, flips it and writes it back, so Start restores the same state on
        // the next menu load. Any value other than 1 counts as off and is changed to 1.
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            print("Of");
            PlayerPrefs.SetInt("SOUND", 0);
            AudioListener.pause = true;
            Setting.transform.FindChild("off").gameObject.SetActive(true);
            Setting.transform.FindChild("SoundOn").gameObject.SetActive(false);
        }
        else
        {
            print("ON");
            PlayerPrefs.SetInt("SOUND", 1);
            AudioListener.pause = false;
            // Resets the "SoundOn" sprite on each switch to on.
            Setting.transform.FindChild("SoundOn").GetComponent<Image>().sprite = SoundOn;
            Setting.transform.FindChild("SoundOn").gameObject.SetActive(true);
            Setting.transform.FindChild("off").gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// Hides every sub-panel at once, so it can serve as the back handler for the level screen,
    /// help and settings alike.
    /// </summary>
    public void BackButton()
    {

        MenuButtons.SetActive(true);
        levelScreen.SetActive(false);
        HelpImage.SetActive(false);
        Setting.SetActive(false);
    }
    public void Help()
    {
        // Only shows the overlay; BackButton is the one that hides it.
        HelpImage.SetActive(true);

    }
    public void SettingButton()
    {
        // Calls HeyZapAdscCall's shared Instance before the settings panel opens; the menu is
        // hidden only after that call returns.
        HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
        MenuButtons.SetActive(false);
        Setting.SetActive(true);
    }
    /// <summary>
    /// id is 1-based: id N activates levelImages[N-1] and deactivates the other nine, e.g. id 4
    /// shows index 3 and hides 0 to 2 and 4 to 9. An id outside 1 to 10 changes nothing, and every
    /// branch indexes up to 9, so a shorter array throws.
    /// </summary>
    public void LevelsButton(int id)
    {
        if (id == 1)
        {
            levelImages[0].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 2)
        {
            levelImages[1].SetActive(true);
            levelImages[0].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 3)
        {
            levelImages[2].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 4)
        {
            levelImages[3].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 5)
        {
            levelImages[4].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 6)
        {
            levelImages[5].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 7)
        {
            levelImages[6].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 8)
        {
            levelImages[7].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[9].SetActive(false);
        }
        if (id == 9)
        {
            levelImages[8].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[0].SetActive(false);
            levelImages[9].SetActive(false);

        }
        if (id == 10)
        {
            levelImages[9].SetActive(true);
            levelImages[1].SetActive(false);
            levelImages[2].SetActive(false);
            levelImages[3].SetActive(false);
            levelImages[4].SetActive(false);
            levelImages[5].SetActive(false);
            levelImages[6].SetActive(false);
            levelImages[7].SetActive(false);
            levelImages[8].SetActive(false);
            levelImages[0].SetActive(false);
        }
    }
    /// <summary>
    /// Every id loads the same scene index 1, so only the value saved under "Level" tells levels
    /// apart; an id outside 1 to 10 neither saves nor loads.
    /// </summary>
    public void LevelsClick(int id)
    {
        if (id == 1)
        {
            // The loading panel is turned on before the load request so it is on screen while the
            // next scene loads.
            Loading.SetActive(true);
            // Must be written before Application.LoadLevel, since the next scene starts after this
            // call.
            PlayerPrefs.SetInt("Level", 1);
            Application.LoadLevel(1);
        }

        if (id == 2)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 2);
            Application.LoadLevel(1);
        }

        if (id == 3)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 3);
            Application.LoadLevel(1);
        }

        if (id == 4)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 4);
            Application.LoadLevel(1);
        }

        if (id == 5)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 5);
            Application.LoadLevel(1);
        }

        if (id == 6)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 6);
            Application.LoadLevel(1);
        }

        if (id == 7)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 7);
            Application.LoadLevel(1);
        }

        if (id == 8)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 8);
            Application.LoadLevel(1);
        }

        if (id == 9)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 9);
            Application.LoadLevel(1);
        }

        if (id == 10)

        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 10);
            Application.LoadLevel(1);
        }
    }
    /// <summary>
    /// Values 1 to 5 each open a fixed external page in the system browser: a store listing, a
    /// developer page and three social profiles. Any other value opens nothing.
    /// </summary>
    public void OpenLink(int value)
    {

        if (value == 1)
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.catvsmouse.sim&hl=en");
        if (value == 2)
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        if (value == 3)
            Application.OpenURL("https://www.facebook.com/ExampleStudio");
        if (value == 4)
            Application.OpenURL("https://plus.google.com/u/1/EXAMPLE_PROFILE_ID");
        if (value == 5)
            Application.OpenURL("https://twitter.com/ExampleStudio");

    }
    #endregion
}
