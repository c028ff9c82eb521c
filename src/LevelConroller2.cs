/*
 * Runs level flow: Start waits a level-specific cut-scene time, then swaps cameras, shows the
 * objective and points the radar camera at the Player. task counts the enemies still needed, and
 * EnemyDead shows the win dialog once it reaches zero. The two fail methods differ only in which
 * camera script they disable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;

public class LevelConroller2 : MonoBehaviour {
    public GamePlayHud gp;
    RadarCameraFollow RCF;
    GameObject pl;
    public GameObject CutScenecamera;
    public GameObject AfterCutScene;
    public int task;
    public GameObject RocketFireButton;
    public GameObject FireButton;
    public GameObject camera;
    // Use this for initialization
    void Start () {
        gp = FindObjectOfType<GamePlayHud>();
        RCF = FindObjectOfType<RadarCameraFollow>();

        if (gp.selectedLevel == 1) {
            // Cut-scene lengths per level in seconds; levels 2 and 8 share 10.2, and levels 7 and
            // 12 share 10.
            StartCoroutine(SwitchCutScene(11.5f));
        }
        else if (gp.selectedLevel == 2)
        {
            StartCoroutine(SwitchCutScene(10.2f));
        }
        else if (gp.selectedLevel == 3)
        {
            StartCoroutine(SwitchCutScene(16.1f));
        }
        else if (gp.selectedLevel == 6)
        {
            StartCoroutine(SwitchCutScene(12f));
        }
        else if (gp.selectedLevel == 7)
        {
            StartCoroutine(SwitchCutScene(10f));
        }
        else if (gp.selectedLevel == 8)
        {
            StartCoroutine(SwitchCutScene(10.2f));
        }
        else if (gp.selectedLevel == 12)
        {
            StartCoroutine(SwitchCutScene(10f));
        }
        else {
            // Levels without a cut scene still go through SwitchCutScene, after roughly one frame.
            StartCoroutine(SwitchCutScene(0.00001f));
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator SwitchCutScene(float time)
    {

        yield return new WaitForSeconds(time);
        CutScenecamera.SetActive(false);
        AfterCutScene.SetActive(true);
        gp.ShowObjective();
        // The Player is looked up only after AfterCutScene is active, since FindGameObjectWithTag
        // returns active objects only.
        pl = GameObject.FindGameObjectWithTag("Player");
        RCF.SetTarget(pl);
    }

    public void ShowLevelWin() {

        gp.ShowLevelCompleteDialog();

    }
    public void showLevelFail() {
        gp.ShowFailedDialog();
        camera.GetComponent<CnControls.ThirdPersonOrbitCam>().enabled = false;
    }
    public void showLevelFailIn() {
        gp.ShowFailedDialog();
        camera.GetComponent<Invector.vCamera.vThirdPersonCamera>().enabled = false;
    }

    public void EnemyDead() {
        // task is set in the Inspector. With 3, the third call reaches 0 and shows the win dialog;
        // later calls go negative and show it again.
        task--;
        if (task <= 0) {

            ShowLevelWin();
        }
    }

    public void OnfirePressed() {
        // Blocks the fire button for eight seconds after each press.
        FireButton.GetComponent<Button>().interactable = false;
        StartCoroutine(showFireButton());
    }
    IEnumerator showFireButton()
    {
        yield return new WaitForSeconds(8);
        FireButton.GetComponent<Button>().interactable = true;
    }
}
