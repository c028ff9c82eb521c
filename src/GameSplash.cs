using UnityEngine;
using System.Collections;

/// <summary>
/// Plays an optional intro movie, then loads the main menu.
/// </summary>
public class GameSplash : MonoBehaviour {
	public string videoName;
	void Start()
	{
		// A scene's string field is never null, so an empty name is what skips the movie.
		if(!string.IsNullOrEmpty(videoName))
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
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }
}
