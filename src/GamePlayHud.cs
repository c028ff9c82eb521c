/*
 * Runs the gameplay HUD for one level. It reads the selected and unlocked levels from PlayerPrefs,
 * shows that level's objective and sets its time limit. The countdown starts once the objective
 * dialog is closed, and the HUD then shows the complete or fail dialog. Closing the objective sets
 * IsCutScene, which lets Update start the countdown; ShowLevelCompleteDialog and ShowFailedDialog
 * set isLevelfail, which stops it. Buttons reload scenes by name, pause by almost stopping time,
 * and record the rate-us choice in Constant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayHud : MonoBehaviour
{


    int SelectedLevel;
    public GameObject PauseDialog;
    public GameObject LevelComplete;
    public GameObject LevelFail;
    public GameObject rateUs;
    public GameObject Objectivedialog;
    public Text Objective;
    bool isLevelComplete;
    GameObject SoundManager;
    public GameObject GameplayMusic;
    public GameObject tutorialObj;
    public int tutorial;
    public int selectedLevel;
    public int unlockedLevel;
    public Image TimerFiller;
    public float MaxTIme;
    public float MinTime;
    bool isLevelfail;

    public bool IsCutScene;

    public AdsCallingManager AdsCallingMngr;

    void Awake()
    {

        // Selected_level and unlockLevel both default to 1 when they have never been saved, so a
        // fresh install plays level 1 and has level 1 unlocked.
        selectedLevel = PlayerPrefs.GetInt("Selected_level", 1);
        unlockedLevel = PlayerPrefs.GetInt("unlockLevel", 1);

        tutorial = PlayerPrefs.GetInt("tutorial", 1);

        // Resets timeScale because the pause button leaves it near zero, and Time.timeScale keeps
        // its value across scene loads.
        Time.timeScale = 1.0f;
    }

    public void ShowObjective()
    {
        // Each branch sets MaxTIme and MinTime to the same value, so the timer bar starts full:
        // levels 1 to 8 get 200 seconds and levels 9 to 12 get 240. For any other level no branch
        // runs, so the dialog stays hidden and both times keep their Inspector values.
        if (selectedLevel == 1)
        {
            MaxTIme =  200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl1;
        }
        if (selectedLevel == 2)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl2;
        }
        if (selectedLevel == 3)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl3;
        }
        if (selectedLevel == 4)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl4;
        }
        if (selectedLevel == 5)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl5;
        }

        if (selectedLevel == 6)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl6;
        }


        if (selectedLevel == 7)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl7;
        }

        if (selectedLevel == 8)
        {
            MaxTIme = 200.0f;
            MinTime = 200.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl8;
        }
        if (selectedLevel == 9)
        {
            MaxTIme = 240.0f;
            MinTime = 240.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl9;
        }

        if (selectedLevel == 10)
        {
            MaxTIme = 240.0f;
            MinTime = 240.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
        }
        if (selectedLevel == 11)
        {
            MaxTIme = 240.0f;
            MinTime = 240.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl11;
        }

        if (selectedLevel == 12)
        {
            MaxTIme = 240.0f;
            MinTime = 240.0f;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl12;
        }
        


    }

    public void CloseObjectiveDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Setting IsCutScene here is what lets Update start the countdown; until this runs, the
        // timer does not move.
        IsCutScene = true;
        Time.timeScale = 1.0f;
        Objectivedialog.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        AdsCallingMngr = FindObjectOfType<AdsCallingManager>();
        // The sound object is found by tag, and every button handler below calls PlaySound on it.
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        // The gameplay music plays when the music flag reads false, including when the flag was
        // never saved.
        if (!Constant.GetMusicStatus())
        {
            GameplayMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            GameplayMusic.GetComponent<AudioSource>().Stop();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!isLevelfail && IsCutScene)
        {
            // MinTime drops by scaled frame time, so the pause timeScale of 0.0001 almost freezes
            // it. For a 200-second level, the fill shows 0.5 after 100 seconds. Reaching zero
            // calls ShowFailedDialog, whose isLevelfail flag stops this branch, so the failure is
            // raised only once.
            MinTime -= 1.0f * Time.deltaTime;
            if (MinTime > 0)
            {
                TimerFiller.fillAmount = MinTime / MaxTIme;
            }
            else
            {
                ShowFailedDialog();
            }
        }
    }


    public void ShowLevelCompleteDialog()
    {

        // isLevelfail is set on completion as well, because that flag is what stops the countdown
        // in Update and keeps it from failing a level that was already won.
        isLevelfail = true;
        StartCoroutine(ShowLevelComplete());

    }

    IEnumerator ShowLevelComplete()
    {
        AdsCallingMngr.showAdds();
        yield return new WaitForSeconds(1.0f);
        SoundManager.GetComponent<SoundManager>().PlaySound(1);
        // The rate-us prompt appears only when level 2 is completed, and only until RateUs or
        // RateUsLater has saved the flag.
        if (selectedLevel == 2 && !Constant.GetRateUsStatus())
        {
            rateUs.SetActive(true);
        }
            LevelComplete.SetActive(true);
        if (selectedLevel == 12)
        {
            // After level 12, the main menu is loaded from inside this coroutine. The complete
            // dialog has already been activated by then, and the unlock step below still runs in
            // the same call.
            Application.LoadLevel("MainMenu");
        }
        // Unlocks the next level only when the level just won is the highest one unlocked. For
        // example, with selected 3 and unlocked 3, unlockLevel becomes 4; with selected 2 and
        // unlocked 3, nothing changes.
        if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
        {
            PlayerPrefs.SetInt("unlockLevel", (PlayerPrefs.GetInt("unlockLevel", 1)) + 1);
            unlockedLevel = PlayerPrefs.GetInt("unlockLevel", 1);
        }
    }

    public void ShowFailedDialog()
    {
        isLevelfail = true;
        StartCoroutine(ShowDialog());
    }

    IEnumerator ShowDialog()
    {
        AdsCallingMngr.showAdds();
        // Waits two seconds, one more than on completion, before playing the fail sound and
        // showing the fail dialog.
        yield return new WaitForSeconds(2.0f);
        SoundManager.GetComponent<SoundManager>().PlaySound(2);
        LevelFail.SetActive(true);
    }

    public void OnRestartPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Clears the static XP, which would otherwise carry over into the reloaded scene.
        Constant.PlayerCurrentXP = 0.0f;
        Time.timeScale = 1.0f;
        PauseDialog.SetActive(false);
        Application.LoadLevel("GamePlay 3-flash");
    }

    public void OnHomePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 1.0f;
        PauseDialog.SetActive(false);
        Application.LoadLevel("MainMenu");
    }

    public void OnNextPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Constant.Isnext = true;
        // Raises Selected_level in PlayerPrefs and then reloads the gameplay scene, whose Awake
        // reads the new value back.
        PlayerPrefs.SetInt("Selected_level", (PlayerPrefs.GetInt("Selected_level", 1)) + 1);
        Application.LoadLevel("GamePlay 3-flash");
    }

    public void OnPausePressed()
    {
        AdsCallingMngr.showAdds();
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // A very small timeScale, rather than 0, almost freezes play, and Update's countdown slows
        // by the same factor.
        Time.timeScale = 0.0001f;
        PauseDialog.SetActive(true);
    }

    public void OnResumePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 1.0f;
        PauseDialog.SetActive(false);
    }

    public void OnBackPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }


    public void RateUs()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        // Saves the flag before opening the app page so that the prompt does not return.
        Constant.SetRateUsStatus(true);
        Application.OpenURL("market://details?id=" + Constant.Package_Name);
    }

    public void RateUsLater()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        Constant.SetRateUsStatus(true);
    }

}
