using UnityEngine;

/// <summary>
/// Plays the button sound for every screen.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource ButtonSound;

    void Awake()
    {
        instance = this;
    }

    public void OnButtonPressedSound()
    {
        ButtonSound.Play();
    }
}
