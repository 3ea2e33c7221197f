/*
 * At start the slider takes the AudioSource's current volume and from then on sets it. If either
 * reference is missing, an error is logged and no listener is added, so the slider changes
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSliderController : MonoBehaviour
{
    public AudioSource audioSource;
    public Slider volumeSlider;

    void Start()
    {
        if (audioSource != null && volumeSlider != null)
        {
            volumeSlider.value = audioSource.volume;
            volumeSlider.onValueChanged.AddListener(OnVolumeSliderValueChanged);
        }
        else
        {
            Debug.LogError("VolumeSliderController: Missing references to AudioSource or Slider.");
        }
    }

    void OnVolumeSliderValueChanged(float newValue)
    {
        if (audioSource != null)
        {
            audioSource.volume = newValue;
        }
    }
}
