/*
 * Writes a one-second saw-wave WAV file, feeds it to the game as microphone input and records
 * through Character presses and taps. It then checks what the SceneManager's character audio
 * source plays. The clip played back is named Repeat, holds exactly the samples recorded so far
 * and plays at a pitch above 1. Recording ends on StopRecording or a head tap, and a longer wait
 * still yields ten seconds of samples. Each test builds its own Game over a fresh temporary prefs
 * file.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The pet repeats what the microphone hears (SceneManager, Microphone stand-in).
public class TalkTests
{
    const int Rate = 44100;

    static Game NewGame()
    {
        return new Game(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
    }

    static float Sample(int i)
    {
        // This is the float the game should read for sample i: the same short that Wav writes,
        // divided by 32768. For example, i = 2500 gives 500 * 10 = 5000 and 5000 / 32768 ≈ 0.1526.
        // The value i % 2000 * 10 tops out at 19990, so it always fits in a short.
        return (short)(i % 2000 * 10) / 32768f;
    }

    // One second of mono 16-bit PCM at 44100 Hz: a saw wave.
    static string Wav()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write("RIFF"u8);
            // The RIFF size is 36 header bytes plus the data, with two bytes per sample: 36 +
            // 88200 for one second.
            w.Write(36 + Rate * 2);
            w.Write("WAVEfmt "u8);
            // The fmt chunk: size 16, PCM format 1, one channel, the rate, a byte rate of Rate *
            // 2, a block align of 2 and 16 bits per sample.
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(Rate);
            w.Write(Rate * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write("data"u8);
            w.Write(Rate * 2);
            for (int i = 0; i < Rate; i++)
                w.Write((short)(i % 2000 * 10));
        }
        return path;
    }

    static AudioSource Voice(Game g)
    {
        return g.Get<SceneManager>().characterAudio;
    }

    // The pet plays the part heard so far, cut at that length, at a raised pitch.
    static void AssertRepeats(Game g, float minSeconds, float maxSeconds)
    {
        var voice = Voice(g);
        var clip = voice.lastPlayed;
        Assert.False(Microphone.IsRecording(null));
        Assert.Equal("Repeat", clip.name);
        // The seconds bound the sample count; 0.5 to 0.55 s means 22050 to 24255 samples.
        Assert.InRange(clip.samples, (int)(minSeconds * Rate), (int)(maxSeconds * Rate));
        var data = new float[clip.samples];
        clip.GetData(data, 0);
        // Every sample must match the source from index 0, so playback starts at the beginning of
        // what was heard.
        for (int i = 0; i < data.Length; i++)
            Assert.Equal(Sample(i), data[i]);
        Assert.True(voice.lastPitch > 1f);
        Assert.True(voice.isPlaying);
    }

    [Fact]
    public void RecordingIsPlayedBackAtARaisedPitch()
    {
        var g = NewGame();
        g.Do("mic " + Wav() + "\npress Character StartRecording\nwait 0.5");
        Assert.True(Microphone.IsRecording(null));
        var shown = g.Do("press Character StopRecording\nshow");
        AssertRepeats(g, 0.5f, 0.55f);
        // The dump names the clip and its length in seconds.
        Assert.Contains("audio Character: Repeat 0.5", shown);
    }

    [Fact]
    public void ARecordingThatRanItsFullLengthIsRepeated()
    {
        var g = NewGame();
        g.Do("mic " + Wav() + "\npress Character StartRecording\nwait 11\npress Character StopRecording");
        // The wait is eleven seconds, but the clip holds exactly ten seconds of samples.
        Assert.Equal(10 * Rate, Voice(g).lastPlayed.samples);
        Assert.True(Voice(g).isPlaying);
    }

    [Fact]
    public void TapOnThePetEndsTheRecordingAndOnlyThen()
    {
        var g = NewGame();
        int before = Voice(g).playCount;
        g.Do("mic " + Wav() + "\ntap headCollider");
        // A tap while nothing is recording plays nothing on the voice source.
        Assert.Equal(before, Voice(g).playCount);
        g.Do("press Character StartRecording\nwait 0.3\ntap headCollider");
        AssertRepeats(g, 0.3f, 0.35f);
    }

    [Fact]
    public void InTheSupermarketNothingRecords()
    {
        var g = NewGame();
        g.Do("mic " + Wav() + "\npress RoomManager goToSupermarket\npress Character StartRecording\nwait 0.5");
        // In the supermarket, StartRecording leaves the microphone off.
        Assert.False(Microphone.IsRecording(null));
    }

    [Fact]
    public void TapDuringThePlaybackStopsIt()
    {
        var g = NewGame();
        g.Do("mic " + Wav() + "\npress Character StartRecording\nwait 0.5\npress Character StopRecording\ntap headCollider");
        Assert.False(Voice(g).isPlaying);
        // The tap's own sound plays on the pet's other source, at its own pitch.
        var own = g.Find("Character").GetComponent<AudioSource>();
        Assert.Equal("Anim_1", own.lastPlayed.name);
        Assert.Equal(1f, own.lastPitch);
    }
}
