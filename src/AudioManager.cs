using UnityEngine;

/// <summary>
/// Plays the game's sounds by clip name through one AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] sounds;

    public void PlaySoundByName(string name)
    {
        foreach (AudioClip sound in sounds)
        {
            if (sound.name == name)
            {
                audioSource.clip = sound;
                audioSource.Play();
                return;
            }
        }
    }
}
