/*
 * Runs the main menu and level selection. Start submits the saved kill count to the leaderboard,
 * finds the ad, store and icon managers, and applies the saved music setting. It also copies the
 * hint flag to Hint_Populate_Data and shows the loading screen for five seconds before the ad and
 * icons. Escape quits from the main menu and goes back from level selection. Level buttons unlock
 * from the saved unlockLevel count, and PlayLevel saves the choice that LevelLoader reads in the
 * gameplay scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Menus_Script_Handler : MonoBehaviour
{
    public GameObject PlayButton;
    public GameObject RateUSDialog;
    public GameObject RemoveAdsButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen;
    public GameObject level_selection;
    public GameObject unlockAllButton;
    public GameObject[] level, level2;
    public int playerPrefUnlockValue;
    public bool inLevelSelection;
    public bool enableHints_loadingScreen;
    private GameObject SoundManager;
    public GameObject SoundON;
    public GameObject SoundOff;
    public GameObject MusicON;
    public GameObject MusicOFF;
    public GameObject MenuMusic;
    public GameObject SettingDialog;

    AdsCallingManager AdsCallingMngr;
    public ChartboostManager CharBoostMngr;

    public jsonParsing json;

    void Awake()
    {
        // Time.timeScale persists across scene loads, so a pause left by the previous scene is
        // cleared here.
        Time.timeScale = 1;
    }
    void Start()
    {
        PlayGamesScript.AddScoreToLeaderboard("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("enemykill", 0));
        AdsCallingMngr = FindObjectOfType<AdsCallingManager>();

        CharBoostMngr = FindObjectOfType<ChartboostManager>();
        json = FindObjectOfType<jsonParsing>();
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }

        // A true music status means muted: OnMusicPressed sets it true when it stops the music.
        if (!Constant.GetMusicStatus())
        {
            MenuMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        PlayGamesScript.AddScoreToLeaderboard("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("enemykill"));
        // The flag is static, so it survives scene loads. Hint_Populate_Data reads it only in
        // Start, so hints appear only on objects started after this assignment.
        Hint_Populate_Data.enableHints = enableHints_loadingScreen;
        StartCoroutine(loadScreenDisplay());
    }

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(5);
        loadingScreenObject.SetActive(false);
        // The ad and icons appear only after the loading screen hides.
        CharBoostMngr.showchartBoost();
        json.showIcons();
    }

    void Update()
    {
        // inLevelSelection is set by playButton and cleared by backButton, so Escape acts on
        // whichever panel is showing.
        if (!inLevelSelection)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backButton();
            }
        }
    }

    public void OnsettingPressed()
    {
        SettingDialog.SetActive(true);
    }

    public void CloseSetting() {

        SettingDialog.SetActive(false);
    }

    public void rateUSButton()
    {

        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        RateUSDialog.SetActive(true);
    }

    public void moreAppsButton()
    {

    }

    public void OnRateUsMarket()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Application.OpenURL("market://details?id=" + Application.identifier);
        closeRateUsDialog();
    }

    public void RemoveAdsButtonPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }

    public void closeRateUsDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        RateUSDialog.SetActive(false);
    }

    public void playButton()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        json.HideIcons();
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();
    }

    public void OnSoundPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // As with music, a true sound status means off: the SoundOff icon shows once it becomes
        // true.
        if (!Constant.GetSoundStatus())
        {
            SoundOff.SetActive(true);
            SoundON.SetActive(false);
            Constant.SetSoundStatus(true);

        }
        else
        {
            SoundOff.SetActive(false);
            SoundON.SetActive(true);
            Constant.SetSoundStatus(false);
            
        }


    }

    public void OnMusicPressed()
    {

    
        if (!Constant.GetMusicStatus())
        {
            MusicOFF.SetActive(false);
            MusicON.SetActive(true);
            Constant.SetMusicStatus(true);
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        else {

            MusicOFF.SetActive(true);
            MusicON.SetActive(false);
            Constant.SetMusicStatus(false);
            MenuMusic.GetComponent<AudioSource>().Play();
        }
    }

    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;
        // The unlock-all button hides when every level is already unlocked or the unlock purchase
        // flag is set.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("unlock_levels") == 1)
        {
            unlockAllButton.SetActive(false);
        }
        levelCheck();
    }

    public void levelCheck()
    {
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel",1);
        // unlockLevel defaults to 1 and is capped at 12. With 4, buttons 0 to 3 of both arrays
        // become interactable, and the rest keep their scene state.
        for (int i = 0; i < playerPrefUnlockValue && i < 12; i++)
        {
            level[i].GetComponent<Button>().interactable = true;
            level2[i].GetComponent<Button>().interactable = true;
        }
    }

    public void PlayLevel(int levelNumber)
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        loadingScreenObject.SetActive(true);
        // LevelLoader reads this 1-based number to pick the level prefab.
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        Application.LoadLevel("GamePlay 3-flash");
    }

    public void backButton()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
        CharBoostMngr.showchartBoost();
        json.showIcons();
    }

    public void unlockAllButtonPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }

    public void privacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy");
    }

    public void removeAds()
    {
        AdsCallingMngr.Purchase_RemoveAds();
    }

    public void UnlockAllLevel()
    {
        AdsCallingMngr.Purchase_UnlockLevels();
    }


    public void AfterUnlockedlevel(int value)
    {
        // Unlocks all 12 levels whatever value is passed, matching the cap in levelCheck.
        PlayerPrefs.SetInt("unlockLevel", 12);
    }
}
