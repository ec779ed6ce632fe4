/*
 * Opens and closes the mini-games panel over the room. The open state is kept in the static
 * OpenMini and saved under the "OpenMini" key, so Start restores it when the scene loads again.
 * When the panel opens, the character is parked at the pause position, the HUD is hidden and the
 * character's mixer volume drops to -80 dB. The panel can be opened by tapping this object's
 * collider or through a button that first plays an animation and checks again after a delay. If
 * the tap fails because sleep is too low, a sleep potion hint is shown briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniGames : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and other scripts share one flag; Start and Close keep it in step
    /// with OpenMini.
    /// </summary>
    public static bool OpenMiniPanel = false;
    public GameObject MiniGamesPanel;
    public BoxCollider2D ovaj;
    void Start()
    {
        // Replaces whatever Facijalne was set to in the inspector with the room's character.
        Facijalne = Managers.Room.Character;
        // Mutes the character first; the volume is restored only when the saved state is closed.
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
        SleepPotion.SetActive(false);
        // When the key is missing, the current static value is the default. Any other stored value
        // than 0 or 1 leaves the panel as the scene set it, with the volume still at -80 from
        // above.
        OpenMini = PlayerPrefs.GetInt("OpenMini", OpenMini);
        if (OpenMini == 0)
        {
            OpenMiniPanel = false;
            MiniGamesPanel.SetActive(false);
            Macka.volume = 1f;
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        }
        else
            if (OpenMini == 1)
        {
            OpenMiniPanel = true;
            MiniGamesPanel.SetActive(true);
            Managers.Room.Character.transform.position = Managers.Room.PausePosition;
            Macka.volume = 0f;
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
        }


    }
    public GameObject Facijalne;
    public GameObject Settings;
    public GameObject Rooms;
    public GameObject HudCanvas;
    public GameObject GiftPan;

    public AudioClip Play1;
    public AudioSource _audioSrc;

    public static int OpenMini;

    public void OnMouseDown()
    {
        // Opens only when the character is awake, sleep is above 10 and no arrangement, wardrobe,
        // pause, quit, level-up, settings or rating UI is showing.
        if (!Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe && Managers.Player.isAwake && !Managers.Room.OpenPause &&
            Managers.Player.sleep.value > 10 && !Managers.Room.QuitPanel.activeInHierarchy
          && !Managers.Level.levelUpCanvas.activeInHierarchy && !Settings.activeInHierarchy && !Managers.Room.rateMenu.activeInHierarchy)
        {
            OpenMini = 1;
            adsUnity.HideBanner();
            OpenMiniPanel = true;
            Managers.Player.anim.Play("Settings");
            _audioSrc.clip = Play1;
            _audioSrc.volume = 0.3f;
            _audioSrc.Play();
            PlayerPrefs.SetInt("OpenMini", OpenMini);
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
            PlayerPrefs.Save();
            MiniGamesPanel.SetActive(true);
            Facijalne.transform.position = Managers.Room.PausePosition;
            HudCanvas.SetActive(false);
            // Turns off this collider so taps cannot reopen the panel while it is up; Close turns
            // it back on.
            ovaj.enabled = false;
            GiftPan.SetActive(false);
        }
        else
        if (Managers.Player.sleep.value < 10)
        {
            StartCoroutine(DestroySleep(2f));
        }

    }

    /// <summary>
    /// Button route to the panel: it plays the click sound at once and leaves the opening to
    /// WaithMini.
    /// </summary>
    public void OpenMiniButton()
    {
        adsUnity.HideBanner();
        _audioSrc.clip = Play1;
        _audioSrc.volume = 0.3f;
        _audioSrc.Play();
        // The 0.3 passed here becomes the delay between the button animation and the panel
        // opening.
        StartCoroutine(WaithMini(0.3f));
    }

    public void Close()
    {
        ovaj.enabled = true;
        OpenMini = 0;
        OpenMiniPanel = false;
        PlayerPrefs.SetInt("OpenMini", OpenMini);
        PlayerPrefs.Save();
        MiniGamesPanel.SetActive(false);
        Facijalne.transform.position = Managers.Room.CharacterLivingRoomPostion;
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        // Shows an interstitial ad each time the panel is closed, after the open state has been
        // saved as 0.
        adsUnity.ShowInterstitial();
        HudCanvas.SetActive(true);
    }

    public AudioSource Macka;

    private IEnumerator WaithMini(float Time)
    {
        // The first check only starts the "MiniGame" button animation. After the wait, the
        // conditions are checked again because the state may have changed. That second check
        // leaves out the Settings and rating menus. Unlike OnMouseDown, this path does not change
        // the collider or the gift panel.
        if (!Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe && Managers.Player.isAwake && !Managers.Room.OpenPause &&
            Managers.Player.sleep.value > 10 && !Managers.Room.QuitPanel.activeInHierarchy
          && !Managers.Level.levelUpCanvas.activeInHierarchy && !Settings.activeInHierarchy)
        {
            MiniGame.Play("MiniGame");

        }
        else
            if (Managers.Player.sleep.value < 10)
        {
            StartCoroutine(DestroySleep(1f));
        }

        yield return new WaitForSeconds(Time);
        if (!Managers.Arrangement.isActiveArrangment && !Managers.Wardrobe.isActiveWarderobe && Managers.Player.isAwake && !Managers.Room.OpenPause &&
            Managers.Player.sleep.value > 10 && !Managers.Room.QuitPanel.activeInHierarchy
          && !Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            OpenMini = 1;
            OpenMiniPanel = true;
            PlayerPrefs.SetInt("OpenMini", OpenMini);
            PlayerPrefs.Save();
            Managers.Player.anim.Play("Settings");
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
            MiniGamesPanel.SetActive(true);
            Facijalne.transform.position = Managers.Room.PausePosition;
            HudCanvas.SetActive(false);
        }
    }

    public Animator MiniGame;

    public GameObject SleepPotion;

    /// <summary>
    /// Shows the sleep potion hint for the given number of seconds. If two of these overlap,
    /// whichever finishes first hides the hint.
    /// </summary>
    private IEnumerator DestroySleep(float Time)
    {
        SleepPotion.SetActive(true);
        yield return new WaitForSeconds(Time);
        SleepPotion.SetActive(false);
    }
}
