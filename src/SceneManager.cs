using UnityEngine;

/// <summary>
/// The talking pet repeats what it hears. ClickButtonStartAnimator records from the microphone;
/// ClickButtonStop ends a recording and plays the recorded part back in the pet's voice (its own
/// AudioSource, at a raised pitch), or, with no recording to play, stops a playback under way.
/// </summary>
public class SceneManager : MonoBehaviour
{
    public static SceneManager Instance;

    public AudioSource characterAudio;
    public float pitch = 1.6f;
    public int maxSeconds = 10;
    public int frequency = 44100;

    private AudioClip _recording;

    void Awake()
    {
        Instance = this;
    }

    public void ClickButtonStartAnimator()
    {
        _recording = Microphone.Start(null, false, maxSeconds, frequency);
    }

    public void ClickButtonStop()
    {
        if (_recording != null)
        {
            // Only the part heard so far is kept: all of it once maxSeconds have passed.
            float[] samples = new float[Microphone.IsRecording(null) ? Microphone.GetPosition(null) : _recording.samples];
            Microphone.End(null);
            _recording.GetData(samples, 0);
            _recording = null;
            AudioClip repeat = AudioClip.Create("Repeat", samples.Length, 1, frequency, false);
            repeat.SetData(samples, 0);
            characterAudio.clip = repeat;
            characterAudio.pitch = pitch;
            characterAudio.Play();
        }
        else
        {
            characterAudio.Stop();
        }
    }
}
