using UnityEngine;

/// <summary>
/// Plays the game's sound effects by index through the AudioSource on the "Sound" object.
/// </summary>
public class SoundManager : MonoBehaviour {

    public AudioClip[] sounds;

    public void PlaySound(int index)
    {
        // A stored sound flag of true means the sound is off, as in Menus_Script_Handler.OnSoundPressed.
        if (!Constant.GetSoundStatus())
        {
            GetComponent<AudioSource>().clip = sounds[index];
            GetComponent<AudioSource>().Play();
        }
    }
}
