// Stand-in of the microphone device (UnityEngine.Microphone): it hears the 16-bit PCM WAV file the host names (HostFile); the recording position advances with game time.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Microphone
    {
        public static string HostFile; // set by the host's "mic FILE"; null hears silence

        static AudioClip clip;
        static bool looping;
        static float startTime;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            float[] samples = new float[clip.samples];
            if (HostFile != null)
            {
                ReadWav(File.ReadAllBytes(HostFile), samples);
            }
            clip.SetData(samples, 0);
            looping = loop;
            startTime = Time.time;
            return clip;
        }

        public static void End(string deviceName)
        {
            clip = null;
        }

        public static bool IsRecording(string deviceName)
        {
            return clip != null && (looping || Heard() < clip.samples);
        }

        public static int GetPosition(string deviceName)
        {
            if (clip == null)
            {
                return 0;
            }
            return looping ? Heard() % clip.samples : Math.Min(Heard(), clip.samples);
        }

        static int Heard()
        {
            return (int)((Time.time - startTime) * clip.frequency);
        }

        // The first channel of the "data" chunk, as many samples as fit; the file's rate is taken as is.
        static void ReadWav(byte[] wav, float[] samples)
        {
            int channels = 1;
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, at, 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(wav, at + 10);
                }
                else if (id == "data")
                {
                    int count = Math.Min(samples.Length, BitConverter.ToInt32(wav, at + 4) / 2 / channels);
                    for (int i = 0; i < count; i++)
                    {
                        samples[i] = BitConverter.ToInt16(wav, at + 8 + i * 2 * channels) / 32768f;
                    }
                    return;
                }
            }
        }
    }
}
