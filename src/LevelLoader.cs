/*
 * Spawns the saved level's prefab at a fixed height on load; Selected_level 3 picks
 * levelsArray[2], and the default is level 1.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
    public Transform[] levelsArray;

    public Vector3[]  PlayerPOs;

    void Awake()
    {
        Instantiate(levelsArray[PlayerPrefs.GetInt("Selected_level", 1) - 1], new Vector3(0,-33.45f,0), Quaternion.identity);
    }

    // Use this for initialization
    void Start () {
		
	}
}
