using UnityEngine;

/// <summary>
/// Plays the game's sound effects by the name of the object that holds each source.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource[] soundEffects;

    /// <summary>
    /// A name no source carries plays nothing.
    /// </summary>
    public void PlaySoundEffect(string soundName)
    {
        foreach (AudioSource sound in soundEffects)
        {
            if (sound.gameObject.name == soundName)
            {
                sound.Play();
            }
        }
    }
}
