/*
 * Switches the mixer's exposed "MasterVolume" parameter when the toggle changes. It sets -3.9 dB
 * when the toggle is off and -80 dB, which is effectively silent, when it is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class MicControlC : MonoBehaviour
{
    public Toggle isSoundOn;
    public AudioMixer mixer;

    public void ToogleSound()
    {
        if (!isSoundOn.isOn)
        {
            Debug.Log("test");
            mixer.SetFloat("MasterVolume", -3.9f);
        }
        else
        {
            Debug.Log("test1");
            mixer.SetFloat("MasterVolume", -80);
        }
    }
    private Microphone MicIn;

    public int Time;
}
