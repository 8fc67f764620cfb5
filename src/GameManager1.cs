/*
 * Runs one level of a ten-level game whose number comes from the saved "Level" preference. Awake
 * activates that level's object and raises a per-level flag, Update counts down a timer whose
 * length depends on the level and fails the level at zero, and the level is won once no object
 * tagged "Rat" remains. A win goes through the LevelComplete coroutine, which re-checks after four
 * seconds and clears the flag so it is handled once. Timer loss, GameLoose and the win share the
 * count field, so only the first of them shows its ad. Button handlers pause, resume, restart, go
 * home or advance, recording progress in preferences before loading scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager1 : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject Complete;
    public GameObject PausePanel;
    public GameObject GameFail;
    public GameObject Joystick;
    /// <summary>
    /// The countdown in Update runs only while this is false; Awake resets it to false for every
    /// scene load.
    /// </summary>
    public static bool Call = false;
    /// <summary>
    /// The scene's manager, set in Awake, for the parts that end the level.
    /// </summary>
    public static GameManager1 Instance;
    /// <summary>
    /// Shared by the fail and win paths: each increments it, and only the call that makes it
    /// exactly 1 shows its panel or ad.
    /// </summary>
    float count;
    public Text TimerTxt;
    /// <summary>
    /// Starting seconds for levels 1–6; time_2 serves levels 7–8 and time_3 levels 9–10.
    /// </summary>
    float time = 30f;
    float time_2 = 55f;
    float time_3 = 25f;
    void Awake()
    {
        // Set before anything else so EatPizza can reach this manager through Instance.
        Instance = this;
        Call = false;
        count = 0;
       print ("Bool" + Call);
        // Restores normal speed in case the previous scene was left paused or failed with
        // timeScale at 0.
        Time.timeScale = 1;
        PlayerPrefs.SetString("fail", "false");
        // Level N sets its own flag key and activates levels[N-1], so levels needs ten entries for
        // level 10; a saved level outside 1–10 activates nothing and leaves the timer idle.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetString("Ist", "true");
            levels[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetString("Scnd", "true");           
            levels[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetString("Third", "true");
            levels[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetString("Fourth", "true");
            levels[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetString("Fifth", "true");
            levels[4].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetString("Six", "true");
            levels[5].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetString("Seven", "true");
            levels[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetString("Eight", "true");
            levels[7].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetString("Nine", "true");
            levels[8].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetString("Ten", "true");
            levels[9].SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {
      
    }
    
    // Update is called once per frame
     void Update()
    { 
        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 10)
        {
            // Checked every frame, so StartCoroutine runs again on each frame without a rat; the
            // flag cleared by the first finished run makes the later runs do nothing.
            if (GameObject.FindWithTag("Rat") == null)
            {
                StartCoroutine("LevelComplete");
            }
        }
        if (Call == false) { 
        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 6)
        {         
            time -= Time.deltaTime;
            // Example: time 65.4 gives minutes 1 and seconds floor(5.4) = 5, shown as "01 : 05";
            // at the start, 29.7 shows "00 : 29".
            int minutes = Mathf.FloorToInt(time / 60F);
            int seconds = Mathf.FloorToInt(time - minutes * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minutes, seconds);
            if (time <= 0f)
            {
                // Time.timeScale becomes 0 below, so deltaTime is 0 and time stays at or below
                // zero; count keeps rising on every later frame, but only the first pass shows the
                // panel.
                count++;
                if (count == 1) {
                    print("GameFail");
                    Time.timeScale = 0;
                    Joystick.SetActive(false);
                    GameFail.SetActive(true);
                    HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
                }
            }
        }
        if (PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 8)
        {
            // Same countdown on its own field, starting at 55 s, shown as "00 : 55".
            time_2 -= Time.deltaTime;
            int minutes = Mathf.FloorToInt(time_2 / 60F);
            int seconds = Mathf.FloorToInt(time_2 - minutes * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minutes, seconds);
            if (time_2 <= 0f)
            {
                    count++;
                    if (count == 1)

                    {
                        print("GameFail");
                        Time.timeScale = 0;
                        Joystick.SetActive(false);
                        GameFail.SetActive(true);
                        HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
                    }
                }
        }
        if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 10)
        {
            // Levels 9 and 10 start from 25 s.
            time_3 -= Time.deltaTime;
            int minutes = Mathf.FloorToInt(time_3 / 60F);
            int seconds = Mathf.FloorToInt(time_3 - minutes * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minutes, seconds);
            if (time_3 <= 0f)
            {
                    count++;
                    if (count == 1)
                    {
                        print("GameFail");
                        Time.timeScale = 0;
                        Joystick.SetActive(false);
                        GameFail.SetActive(true);
                        HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
                    }
                }
        }
    }
    }


/// <summary>
/// WaitForSeconds uses scaled time, so a pause (timeScale 0) holds the four-second wait until play
/// resumes. Each branch needs the current level, its flag still "true" and still no rat. If the
/// timer already failed the level, count is past 1, so the Complete panel still appears but no ad
/// is shown.
/// </summary>
IEnumerator LevelComplete()


    {
        yield return new WaitForSeconds(4f);
        // The rat check is repeated because a rat may reappear during the wait; the flag is
        // cleared at the end of the branch so the other runs queued by Update skip it.
        if (PlayerPrefs.GetString("Ist") == "true" && PlayerPrefs.GetInt("Level") == 1 && GameObject.FindWithTag("Rat") == null)
        {
            print("win");
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1) {
                print("AdsCall");
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Ist", "false");
        }
        if (PlayerPrefs.GetString("Scnd") == "true" && PlayerPrefs.GetInt("Level") == 2 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1) { 
            HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Scnd", "false");
        }
        if (PlayerPrefs.GetString("Third") == "true" && PlayerPrefs.GetInt("Level") == 3 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Third", "false");
        }
        if (PlayerPrefs.GetString("Fourth") == "true" && PlayerPrefs.GetInt("Level") == 4 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            // Only level 4 also stores "Comp" as "false".
            PlayerPrefs.SetString("Comp", "false");
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Fourth", "false");
        }
        if (PlayerPrefs.GetString("Fifth") == "true" && PlayerPrefs.GetInt("Level") == 5 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Fifth", "false");
        }
        if (PlayerPrefs.GetString("Six") == "true" && PlayerPrefs.GetInt("Level") == 6 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Six", "false");
        }
        if (PlayerPrefs.GetString("Seven") == "true" && PlayerPrefs.GetInt("Level") == 7 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Seven", "false");
        }
        if (PlayerPrefs.GetString("Eight") == "true" && PlayerPrefs.GetInt("Level") == 8 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Eight", "false");
        }
        if (PlayerPrefs.GetString("Nine") == "true" && PlayerPrefs.GetInt("Level") == 9 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Nine", "false");
        }
        if (PlayerPrefs.GetString("Ten") == "true" && PlayerPrefs.GetInt("Level") == 10 && GameObject.FindWithTag("Rat") == null)
        {
            count++;
            Joystick.SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
            }
            PlayerPrefs.SetString("Ten", "false");
        }
    }    
    /// <summary>
    /// The saved level number, 1 to 10.
    /// </summary>
    public int CurrentLevel
    {
        get { return PlayerPrefs.GetInt("Level"); }
    }
    /// <summary>
    /// Loses the level as the countdown does at zero. count is shared with it, so only the first
    /// loss or win shows its panel and ad.
    /// </summary>
    public void GameLoose()
    {
        count++;
        if (count == 1)
        {
            print("GameFail");
            Time.timeScale = 0;
            Joystick.SetActive(false);
            GameFail.SetActive(true);
            HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
        }
    }
    public void Restart()
    {
        // Restores time first, since restarting from the fail or pause panel happens while
        // timeScale is 0.
        Time.timeScale = 1;
        // Reloads the current scene by build index; Awake there resets count, the timers and the
        // level flag.
        Application.LoadLevel(Application.loadedLevel);
        AdManager.Instance.ShowAdMobInterstitial();
    }
    public void Home()
    {
        // Loads build index 0 without touching timeScale.
        Application.LoadLevel(0);
    }
    public void PauseBtn()
    {
        // With timeScale 0, deltaTime is 0, so the countdown stops and any pending LevelComplete
        // wait stops too.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        Joystick.SetActive(false);
        HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
    }
    public void ResumeBtn()
    {
        // Undoes PauseBtn in reverse, giving back the joystick and hiding the panel.
        Time.timeScale = 1;
        Joystick.SetActive(true);
        PausePanel.SetActive(false);
    }
    public void NextButton()
    {
        // The ad is requested before any scene load, for every level.
        HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd();
        // Level N stores "levelN" = N and sets "Next" to "true", then loads scene 0; "Level"
        // itself is not changed here. Level 10 has no branch, so from there the button only shows
        // the ad.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("level2", 2);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("level3",3);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("level4", 4);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("level5", 5);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("level6", 6);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("level7", 7);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("level8", 8);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("level9", 9);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
    }
   
}
