using UnityEngine;

/// <summary>
/// Loops one of two clips chosen at random.
/// </summary>
public class MusicBehaviour : MonoBehaviour
{

    public AudioClip audioClip1;
    public AudioClip audioClip2;

    // Use this for initialization
    void Start()
    {
        audio.loop = true;

        StartGameMusic();
    }

    /*
    * Music start function that can be called from other scripts
    */
    public void StartGameMusic()
    {
        // Calling again while playing keeps the current track.
        if (audio.isPlaying) return;

        // Rounds a 0 to 1 value, giving each clip about half the time.
        if ((int)(Random.Range(0f, 1f) + 0.5f) == 0)
        {
            audio.clip = audioClip1;
        }
        else
        {
            audio.clip = audioClip2;
        }

        audio.Play();
    }

    public void StopGameMusic()
    {
        audio.Stop();
    }
}
