/*
 * Five tab handlers, F1 to F5. Each one activates exactly one of the objects f1 to f5, deactivates
 * the other four and then plays the click clip at full volume. Because of this, at most one of the
 * five is shown after any handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Minigamelist : MonoBehaviour
{
    public GameObject f1, f2, f3, f4, f5;
    public AudioClip Play;
    public AudioSource _audioSrc;
    /// <summary>
    /// All five methods follow this pattern and differ only in which object is set active.
    /// </summary>
    public void F1()
    {
     
       f1.SetActive(true);
        f2.SetActive(false);
        f3.SetActive(false);
        f4.SetActive(false);
        f5.SetActive(false);

        // Assigning the clip and calling Play restarts the sound from the beginning on repeated
        // taps.
        _audioSrc.clip = Play;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
     
    }
    public void F2()
    {

        f1.SetActive(false);
        f2.SetActive(true);
        f3.SetActive(false);
        f4.SetActive(false);
        f5.SetActive(false);

        _audioSrc.clip = Play;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
    public void F3()
    {

        f1.SetActive(false);
        f2.SetActive(false);
        f3.SetActive(true);
        f4.SetActive(false);
        f5.SetActive(false);

        _audioSrc.clip = Play;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
    public void F4()
    {
        f1.SetActive(false);
        f2.SetActive(false);
        f3.SetActive(false);
        f4.SetActive(true);
        f5.SetActive(false);

        _audioSrc.clip = Play;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
    public void F5()
    {

        f1.SetActive(false);
        f2.SetActive(false);
        f3.SetActive(false);
        f4.SetActive(false);
        f5.SetActive(true);

        _audioSrc.clip = Play;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }

}
