/*
 * Runs the rescue levels. Start plays a level-specific sound and, after the cut-scene time, swaps
 * to gameplay and shows the objective. Touching the hint calls ShowPickingUp, which hides movement
 * controls and shows the pick-up button a second later. Pressing that button runs PickPetient,
 * which swaps scene objects in timed steps so the robot lifts and then carries the lying figure.
 * ShowLevelWinDialog ends the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;


public class levelController : MonoBehaviour {
    public GamePlayHud gp;

    SmoothFollow sm;
    public GameObject CutScenecamera, AfterCutScene;
    public GameObject Robotwalkable;
    public GameObject RobotPickingAnimated;
    public GameObject RobotCarrying;
    public GameObject Lyingboy;
    public GameObject animBoy;
    public GameObject CarryingBoy;
    public GameObject FinalRobotDestination;
    public GameObject FlyingButton;
    public GameObject JoyStick;
    public GameObject PickUpButton;
    private GameObject SoundManager;
    // Use this for initialization
    void Start () {
        gp = FindObjectOfType<GamePlayHud>();
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        // Levels not listed here, such as 2 or 6, start no cut-scene switch, so CutScenecamera and
        // AfterCutScene keep their scene state.
        if (gp.selectedLevel == 5)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(6);
            StartCoroutine(SwitchCutScene(15f));
        }
        else if (gp.selectedLevel == 1)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(6);
            StartCoroutine(SwitchCutScene(13f));
        }
        else if (gp.selectedLevel == 9)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(6);
            StartCoroutine(SwitchCutScene(15f));
        }
        else if (gp.selectedLevel == 3)
        {
            StartCoroutine(SwitchCutScene(6f));
        }
        else if (gp.selectedLevel == 4)
        {
            StartCoroutine(SwitchCutScene(7f));
        }
        else if (gp.selectedLevel == 7)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(7);
            StartCoroutine(SwitchCutScene(13f));
        }

    }

    // Update is called once per frame
    void Update () {
    
	}

    /// <summary>
    /// Controls hide at once; the pick-up button appears one second later through SwitchBoys.
    /// </summary>
    public void ShowPickingUp()
    {
        JoyStick.SetActive(false);
        FlyingButton.SetActive(false);
        StartCoroutine(SwitchBoys());
    }
    public void ShowLevelWinDialog() {
    
        gp.ShowLevelCompleteDialog();
    
    }

    IEnumerator SwitchBoys()
    {

        yield return new WaitForSeconds(1);
        PickUpButton.SetActive(true);
    }

    IEnumerator SwitchCutScene(float time) {

        yield return new WaitForSeconds(time);
        CutScenecamera.SetActive(false);
        AfterCutScene.SetActive(true);
        gp.ShowObjective();
    }

    /// <summary>
    /// animboyPick and switchRobot2 both wait 0.3 seconds from this call, so the lying figure and
    /// the carried figure swap on the same beat; the robot swap follows one second later.
    /// </summary>
    public void PickPetient() {
        Robotwalkable.SetActive(false);
        JoyStick.SetActive(true);
        FlyingButton.SetActive(true);
        PickUpButton.SetActive(false);
        RobotPickingAnimated.SetActive(true);
        StartCoroutine(animboyPick());
        RobotPickingAnimated.GetComponent<Animation>().CrossFade("Take 001");
        StartCoroutine(switchRobot2());
    }
    IEnumerator animboyPick() {
        yield return new WaitForSeconds(0.3f);
        Lyingboy.SetActive(false);
        animBoy.SetActive(true);
    }
    IEnumerator switchRobot2() {
        yield return new WaitForSeconds(0.3f);
        CarryingBoy.SetActive(true);
        yield return new WaitForSeconds(1f);
       
        
        RobotPickingAnimated.SetActive(false);
        RobotCarrying.SetActive(true);
        // The orbit camera caches the player transform, so it must search again for the
        // Player-tagged object now that the walking robot is inactive.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CnControls.ThirdPersonOrbitCam>().FindPlayer();
        FinalRobotDestination.SetActive(true);
        


    }

  


}
