using UnityEngine;
using System.Collections;

/// <summary>
/// Plays an optional intro movie, then loads the main menu.
/// </summary>
public class GameSplash : MonoBehaviour {
	public string videoName;
	void Start()
	{
		// An empty name passes this check; only null skips the movie.
		if(videoName!=null)
		{
		Handheld.PlayFullScreenMovie(videoName,Color.black,FullScreenMovieControlMode.CancelOnInput);
		}
        StartCoroutine(showSplash());
	}

    /// <summary>
    /// The short wait puts the scene load one frame after the movie call.
    /// </summary>
    IEnumerator showSplash()
    {
        yield return new WaitForSeconds(0.01f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main_Menu");
    }
}
