/*
 * Shows a randomly chosen entry of hint_data on this object's Text every two seconds, never the
 * same one twice in a row, but only if the static enableHints flag was set before Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hint_Populate_Data : MonoBehaviour
{

    public string[] hint_data;
    public int display_hintNumber;
    public int previousHint;
    public static bool enableHints = false;

    // Use this for initialization
    void Start () {

        if (enableHints && hint_data.Length > 0)
        {
            previousHint = -1;
            StartCoroutine(showHint());
        }
    }
	
	/// <summary>
	/// Each pass starts a new copy of itself, so the chain runs until the object is disabled. With
	/// a single hint every later pick repeats, so it retries each frame.
	/// </summary>
	IEnumerator showHint()
    {
        display_hintNumber = UnityEngine.Random.Range(0, hint_data.Length);
        if (display_hintNumber != previousHint)
        {
            gameObject.GetComponent<Text>().text = "Hint: " + hint_data[display_hintNumber];
            previousHint = display_hintNumber;
            yield return new WaitForSeconds(2);
            StartCoroutine(showHint());
        }
        else
        {
            // A repeated pick tries again next frame.
            yield return null;
            StartCoroutine(showHint());
        }
        
    }


}
