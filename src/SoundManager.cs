/*
 * Plays clips through the AudioSource on its own object. An exclusive play first stops what that
 * source is playing. Awake sets Instance.
 */
using UnityEngine;

namespace SgLib;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip carBreak;
    public AudioClip gameOver;

    private void Awake()
    {
        Instance = this;
    }

    public void PlaySound(AudioClip clip, bool isExclusive, float volume)
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        if (isExclusive)
        {
            audioSource.Stop();
        }
        audioSource.PlayOneShot(clip, volume);
    }
}
