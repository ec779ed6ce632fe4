/*
 * Counts a shared level down by one every DecSpeed seconds, refills it to 100 once it reaches
 * zero, and writes it to PlayerPrefs each frame so Awake can restore it.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AudioPlayerEvent : UnityEngine.Events.UnityEvent { }
[System.Serializable]
public class AudioPlayerBoolEvent : UnityEngine.Events.UnityEvent<bool> { }
[System.Serializable]
public class AudioRecorderEvent : UnityEngine.Events.UnityEvent { }
[System.Serializable]
public class AudioRecorderClipEvent : UnityEngine.Events.UnityEvent<AudioClip> { }

public class Stroksi : MonoBehaviour {

    public int DecSpeed;
    /// <summary>
    /// Static, so every Stroksi instance reads and changes one value; if no key is saved, Awake
    /// keeps its current value.
    /// </summary>
    public static int StrokaLevel;
    public int StrokaLevelPreuzimanje;

    public bool decValueRunning = false;
    public bool incValueRunning = false;

    // Use this for initialization
    void Awake() {
        StrokaLevel = PlayerPrefs.GetInt("StrokaLevel1", StrokaLevel);
    }

    // Update is called once per frame
    void Update() {
        INcDec();
        StrokaLevelFunc();
    }

    IEnumerator DecValue()
    {
        decValueRunning = true;
        StrokaLevel -= 1;
        yield return new WaitForSeconds(DecSpeed);
        decValueRunning = false;
    }

    IEnumerator IncValue()
    {
        incValueRunning = true;
        StrokaLevel = 100;
        yield return new WaitForSeconds(DecSpeed);
        incValueRunning = false;
    }

    public void IncStrokaValue()
    {
        if (!incValueRunning)
        {
            StartCoroutine(IncValue());
        }
    }

    public void DecWCValue()
    {
        // The flag lets only one decrement coroutine run at a time, so per-frame calls give one
        // step per DecSpeed seconds; with DecSpeed 3, going from 100 to 0 takes about 300 seconds.
        if (!decValueRunning)
        {
            StartCoroutine(DecValue());
        }
    }

    void INcDec()
    {
        // The level falls one step at a time and is reset to 100 once it has run out.
        DecWCValue();
        if (StrokaLevel <= 0) IncStrokaValue();
    }

    void StrokaLevelFunc()
    {
        PlayerPrefs.SetInt("StrokaLevel1", StrokaLevel);
    }

}
