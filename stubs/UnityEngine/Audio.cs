// Stand-in of the Unity engine: AudioSource, AudioClip and AudioMixer; no sound device, what plays is kept.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }
        /// <summary>
        /// stream is ignored here, and the samples are always held in memory.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] d, int offsetSamples)
        {
            int o = offsetSamples * channels;
            Array.Copy(data, o, d, 0, Math.Max(0, Math.Min(d.Length, data.Length - o)));
            return true;
        }
        public bool SetData(float[] d, int offsetSamples)
        {
            int o = offsetSamples * channels;
            Array.Copy(d, 0, data, o, Math.Max(0, Math.Min(d.Length, data.Length - o)));
            return true;
        }
    }
    public class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        float endTime;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        // host-facing: what was last started by Play or PlayOneShot
        public AudioClip lastPlayed { get; private set; }
        public float lastPitch { get; private set; }
        public int playCount { get; private set; }
        public bool isPlaying { get { return playing && (loop || Time.time < endTime); } }
        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            Started(clip);
            playing = clip.samples > 0 && pitch != 0f;
            endTime = Time.time + clip.length / Math.Abs(pitch);
        }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && isActiveAndEnabled) Started(clip);
        }
        public void Stop() { playing = false; }
        void Started(AudioClip c) { lastPlayed = c; lastPitch = pitch; playCount++; }
    }
}
namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        // host-facing: the parameters set so far
        public IReadOnlyDictionary<string, float> Values { get { return values; } }
        /// <summary>
        /// Gives true for any name, whereas Unity gives false for a parameter that is not exposed.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
