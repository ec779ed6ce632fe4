/*
 * Four callable methods each load one of four clips into this object's AudioSource and play it, so
 * each call replaces whatever that source was playing.
 */
using UnityEngine;
using UnityEngine.UI;
public class UISOUND : MonoBehaviour {
    private AudioSource _GlobalSoundSource;
    public AudioClip a1;
    public AudioClip a2;
    public AudioClip a3;
    public AudioClip a4;
    
    // Use this for initialization
    public void Awake()
    {
        _GlobalSoundSource = GetComponent<AudioSource>();
    }


    public void Play1()
    {
        _GlobalSoundSource.clip = a1;

        _GlobalSoundSource.Play();


    }
    public void Play2()
    {
        _GlobalSoundSource.clip = a2;

        _GlobalSoundSource.Play();

    }
    public void Play3()
    {
        _GlobalSoundSource.clip = a3;

        _GlobalSoundSource.Play();

    }
    public void Play4()
    {
        _GlobalSoundSource.clip = a4;

        _GlobalSoundSource.Play();

    }
}
