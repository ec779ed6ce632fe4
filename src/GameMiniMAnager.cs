/*
 * Saves game state and then switches to a mini-game scene. Each public handler starts its own
 * coroutine, and all five coroutines follow the same steps. First they record the "firstLaunch"
 * key if it is missing. Then they ask the player and room managers to save, flush PlayerPrefs,
 * wait 0.2 seconds and load one scene by build index. The indexes run from 2 for OpenColor to 6
 * for Mole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameMiniMAnager : MonoBehaviour {

    /// <summary>
    /// Button handler that loads scene 2 through Waith1. The other handlers map in order:
    /// Numbershoter to 3, Dropbox to 4, towerjump to 5 and Mole to 6.
    /// </summary>
    public void OpenColor()
    {
        StartCoroutine(Waith1(0.1f));
    }

    public void Numbershoter()
    {
        StartCoroutine(Waith2(0.1f));
    }

    public void Dropbox ()
    {
        StartCoroutine(Waith3(0.1f));
    }

    public void towerjump()
    {
        StartCoroutine(Waith4(0.1f));
    }

    public void Mole()
    {
         StartCoroutine(Waith5(0.1f));
    }

    private IEnumerator Waith1(float time)
    {
        // The first-launch key written here is the same key that Settingspan.Start checks before
        // it resets the social reward flags.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            print("ceradis");
        }
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Room.SaveLastRoom();
        // Writes the saved values to disk before the scene changes, so they survive if the app is
        // closed during the load.
        PlayerPrefs.Save();
       // WaitForSeconds runs on scaled time, so with Time.timeScale at 0 this wait never ends and
       // the scene never loads.
       yield return new WaitForSeconds(0.2f);
       Application.LoadLevel(2);
      
    }

    private IEnumerator Waith2(float time)
    {
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            print("ceradis");
        }
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Room.SaveLastRoom();
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(3);
    }

    private IEnumerator Waith3(float time)
    {
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            print("ceradis");
        }
        // Logs the current play, sleep and eat values before they are saved.
        print(Managers.Player.play.value);
        print(Managers.Player.sleep.value);
        print(Managers.Player.eat.value);
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Room.SaveLastRoom();
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(4);
    }

    private IEnumerator Waith4(float time)
    {
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            print("ceradis");
        }
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Room.SaveLastRoom();
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(5);
    }

    private IEnumerator Waith5(float time)
    {
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("firstLaunch", 1);
            print("ceradis");
        }
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Room.SaveLastRoom();
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(6);
    }
}
