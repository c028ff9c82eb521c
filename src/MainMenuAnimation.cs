/*
 * Loops RobotIntocar forever, three seconds forward and then three seconds in reverse, with each
 * cycle started as a new coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuAnimation : MonoBehaviour
{
    Animation Anim;

    // Use this for initialization
    void Start()
    {
        Anim = gameObject.GetComponent<Animation>();
        StartCoroutine(StartAnimation());

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator StartAnimation()
    {
        Anim["RobotIntocar"].speed = 1;
        Anim.Play("RobotIntocar");
        yield return new WaitForSeconds(3);
        Anim["RobotIntocar"].speed = -1;
        // Starting at the clip's length lets the speed of -1 play it back from the last frame.
        Anim["RobotIntocar"].time = Anim["RobotIntocar"].length;
        Anim.Play("RobotIntocar");
        yield return new WaitForSeconds(3);
        StartCoroutine(StartAnimation());
    }



}
