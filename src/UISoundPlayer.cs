/*
 * Plays a confirmation or coin clip through this object's single AudioSource at half volume; each
 * call replaces whatever that source was playing.
 */
using UnityEngine;

public class UISoundPlayer : MonoBehaviour
{
    private AudioSource _GlobalSoundSource;


    //Sound1
    public AudioClip ConfirmationSound;
    //Sound2
    public AudioClip CoinSound;
    //Sound3
    public AudioClip NextRoom;


    // Use this for initialization
    public void Awake()
    {
        _GlobalSoundSource = GetComponent<AudioSource>();
    }


    public void PlayConfirmationSound()
    {
        _GlobalSoundSource.clip = ConfirmationSound;
        // The volume stays set on the source, so any later playback through it also uses 0.5.
        _GlobalSoundSource.volume = 0.5f;
        _GlobalSoundSource.Play();
    }
    public void PlayCoinSound()
    {
        _GlobalSoundSource.clip = CoinSound;
        _GlobalSoundSource.volume = 0.5f;
        _GlobalSoundSource.Play();
    }
}
