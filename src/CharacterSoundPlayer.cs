/*
 * Plays the character's sounds through a single AudioSource on the same GameObject. Most sound
 * methods set a clip and a volume and then call Play, so each new sound replaces whatever this
 * source was playing. Awake mutes the source, so nothing is heard until one of these methods sets
 * a volume. The class also steps Animator counters through the shared brojacanim parameter, shows
 * a food object for a second under state checks, passes recording start and stop to SceneManager,
 * and hides two effect objects. PunchSp and PlayDrink use two bools to switch between two clips on
 * successive calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ensures an AudioSource exists on this GameObject, so the GetComponent call in Awake finds one.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CharacterSoundPlayer : MonoBehaviour
{
    /// <summary>
    /// Shown by foodenter and hidden again one second later by ugasi.
    /// </summary>
    public GameObject food;
    public AudioClip Empty;

    /// <summary>
    /// Toggle for PlayDrink: when false the next call plays Drink, when true it plays Anim_17. Each
    /// call flips it, and its Inspector value decides the first choice.
    /// </summary>
    public bool mazenje;

    public AudioClip Patos;
    public AudioClip Pad;
    public AudioClip Pad0;
    public AudioClip Pad2;

    public AudioClip Anim_0;
    public AudioClip Anim_1;
    public AudioClip Anim_2;
    public AudioClip Anim_3;
    public AudioClip Anim_4;
    public AudioClip Anim_5;
    public AudioClip Anim_5_2;
    public AudioClip Anim_5_3;
    public AudioClip Anim_6;
    public AudioClip Punch;
    public AudioClip Anim_6_2;
    public AudioClip Anim_10;
    public AudioClip Anim_12;
    public AudioClip Anim_13;
    public AudioClip Anim_14;
    public AudioClip Anim_16;
    public AudioClip Anim_17;
    public AudioClip Anim_18_2;
    public AudioClip Anim19;
    public AudioClip Anim21;
    public AudioClip Anim22;
    public AudioClip Anim23;
    public AudioClip Anim24;
    public AudioClip Anim25;
    public AudioClip Anim26;
    public AudioClip Dancing1;
    public AudioClip Anim20;
    public AudioClip Hi;
    public AudioClip Jupi;
    public AudioClip Smeh;
    public AudioClip hrce;
    public AudioClip Tegovi;
    public AudioClip Tezi;
    public AudioClip ToiletFlush1;
    public AudioClip Drink;

    /// <summary>
    /// Shared by every sound method. Awake overwrites any Inspector assignment with the component
    /// on this GameObject.
    /// </summary>
    public AudioSource _audioSrc;

    public GameObject z5;
    public GameObject Parent;
    public GameObject EfekatVatra;
    public GameObject EfekatZvezdice;
    /// <summary>
    /// Step counter shared by BrojacZaDve and BrojacZaTri, so calls to both continue from the same
    /// count.
    /// </summary>
    public int Brojac;
    public int Stomak;

    /// <summary>
    /// Toggle for PunchSp. It starts false, so the first call plays Anim_1.
    /// </summary>
    private bool spudarac;
    public void Awake()
    {
        _audioSrc = GetComponent<AudioSource>();
        // Starts muted. Every sound method below sets its own volume before playing.
        _audioSrc.volume = 0;
    }
    public void StopRecording()
    {
        SceneManager.Instance.ClickButtonStop();
    }
    public void StartRecording()
    {
        // Starting the animator recording is skipped while the supermarket view is active.
        if (!Managers.Room.Supermarket.activeInHierarchy)
        {
            SceneManager.Instance.ClickButtonStartAnimator();
        }
    }
    public void Padanjebool()
    {
        // Clears the room's pada flag, which foottouchl checks before it reacts to clicks.
        Managers.Room.pada = false;
    }

    public void foodenter()
    {
        // The food object is shown when the Animator's base layer is in "Hangry Iddle", the
        // character is awake, wc.numberTwo is false, and no arrangement, level-up, quit or gift
        // panel is active.
        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Hangry Iddle") &&
            !Managers.Arrangement.isActiveArrangment &&
            Managers.Player.isAwake &&
            !Managers.Level.levelUpCanvas.activeInHierarchy &&
            !Managers.Player.wc.numberTwo &&
            !Managers.Room.QuitPanel.activeInHierarchy  &&
            !Managers.Room.Giftpanel.activeInHierarchy)
        {
            food.SetActive(true);
        }
        // Started whether or not food was shown, so food is switched off one second after every
        // call. The string must match the coroutine's method name.
        StartCoroutine("ugasi");
    }
    public IEnumerator ugasi()
    {
        yield return new WaitForSeconds(1);
        food.SetActive(false);
    }
    public void UTULIMUZIKU()
    {
        // Swapping in the Empty clip also stops any clip this source was playing.
        _audioSrc.clip = Empty;
        _audioSrc.volume = 0.7f;
        _audioSrc.Play();
    }
    /// <summary>
    /// Increments Brojac and writes it to brojacanim. Starting from 0, three calls give 1, then 2,
    /// then 3, which fires the Vrati trigger and resets the value to 0 before it is written.
    /// </summary>
    public void BrojacZaDve()
    {

        Brojac += 1;
        if (Brojac > 2)
        {
            Managers.Player.anim.SetTrigger("Vrati");
            Brojac = 0;
        }
        Managers.Player.anim.SetInteger("brojacanim", Brojac);

    }
    /// <summary>
    /// Alternates Stomak between 1 and 0 and writes it to the same brojacanim parameter as the
    /// Brojac methods, so whichever method runs last sets that parameter.
    /// </summary>
    public void Stomakdve()
    {

        Stomak += 1;
        if (Stomak > 1)
        {
            Stomak = 0;
        }
        Managers.Player.anim.SetInteger("brojacanim", Stomak);

    }

    /// <summary>
    /// Works like BrojacZaDve with a cycle of four: starting from 0, calls give 1, 2, 3, then Vrati
    /// and 0.
    /// </summary>
    public void BrojacZaTri()
    {

        Brojac += 1;
        if (Brojac > 3)
        {
            Managers.Player.anim.SetTrigger("Vrati");
            Brojac = 0;
        }
        Managers.Player.anim.SetInteger("brojacanim", Brojac);

    }
    public void Patoss()
    {
        _audioSrc.clip = Patos;
        _audioSrc.volume = 0.2f;
        _audioSrc.Play();
    }
    public void Hrcee()
    {
        _audioSrc.clip = hrce;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void Padapocetak()
    {
        _audioSrc.clip = Pad0;
        _audioSrc.volume = 0.6f;
        _audioSrc.Play();
    }
    public void Pada()
    {
        _audioSrc.clip = Pad;
        _audioSrc.volume = 0.6f;
        _audioSrc.Play();
    }
    public void Padakraj()
    {
        _audioSrc.clip = Pad2;
        _audioSrc.volume = 0.6f;
        _audioSrc.Play();
    }
    public void Smile()
    {
        _audioSrc.clip = Smeh;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    public void Dancing()
    {
        _audioSrc.clip = Dancing1;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void EmptySound()
    {
        _audioSrc.clip = Empty;
        _audioSrc.volume = 0.2f;
        _audioSrc.Play();
    }

    public void Hii()
    {
        _audioSrc.clip = Hi;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    public void Jupii()
    {
        _audioSrc.clip = Jupi;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }

    public void PlayAnim_0()
    {
        _audioSrc.volume = 0.6f;
        _audioSrc.clip = Anim_0;
        _audioSrc.Play();
    }
    /// <summary>
    /// Anim_1 still replaces the current clip while the mini-game panel is open, but at volume 0,
    /// so the earlier sound is cut off silently.
    /// </summary>
    public void PlayAnim_1()
    {
        if (MiniGames.OpenMiniPanel)
        {
            _audioSrc.volume = 0;
        }
        else
        {
            _audioSrc.volume = 1f;
        }
        _audioSrc.clip = Anim_1;
        _audioSrc.Play();
    }
    public void PlayAnim_2()
    {
        _audioSrc.clip = Anim_2;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_tegovi()
    {
        _audioSrc.clip = Tegovi;
        _audioSrc.volume = 0.1f;
        _audioSrc.Play();
    }
    public void Tezii()
    {
        _audioSrc.clip = Tezi;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_3()
    {
        _audioSrc.clip = Anim_3;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_4()
    {
        _audioSrc.clip = Anim_4;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_5()
    {
        _audioSrc.clip = Anim_5;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    public void PlayAnim_5_2()
    {
        _audioSrc.clip = Anim_5_2;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_5_3()
    {
        _audioSrc.clip = Anim_5_3;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    /// <summary>
    /// Plays Anim_1 at 0.5, without PlayAnim_1's mini-game check.
    /// </summary>
    public void PlayAnim_8()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_6()
    {
        _audioSrc.clip = Anim_6;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    public void Punchh()
    {
        _audioSrc.clip = Punch;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    /// <summary>
    /// Plays Anim_1 when spudarac is false and Anim_4 when it is true, then flips the flag.
    /// </summary>
    public void PunchSp()
    {
        if (!spudarac)
        {
            _audioSrc.clip = Anim_1;
            _audioSrc.volume = 0.8f;
            _audioSrc.Play();
            spudarac = true;
        }
        else
        {
            _audioSrc.clip = Anim_4;
            _audioSrc.volume = 0.8f;
            _audioSrc.Play();
            spudarac = false;
        }
    }
    public void PlayAnim_6_2()
    {
        _audioSrc.clip = Anim_6_2;
        _audioSrc.volume = 0.5f;
        _audioSrc.PlayOneShot(Anim_6_2, 0.5f);
    }
    public void PlayAnim_10()
    {
        _audioSrc.clip = Anim_10;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_12()
    {
        _audioSrc.clip = Anim_12;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_13()
    {
        _audioSrc.clip = Anim_13;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_14()
    {
        _audioSrc.clip = Anim_14;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_16()
    {
        _audioSrc.clip = Anim_16;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_17()
    {
        _audioSrc.clip = Anim_17;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_18_2()
    {
        _audioSrc.clip = Anim_18_2;
        _audioSrc.volume = 0.5f;
        // Turns loop off on the shared source. No method in this class turns it back on, so later
        // clips also play without looping.
        _audioSrc.loop = false;
        _audioSrc.Play();
    }
    public void PlayAnim_19()
    {
        _audioSrc.clip = Anim19;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_20()
    {
        _audioSrc.clip = Anim20;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }

    public void PlayAnim_21()
    {
        _audioSrc.clip = Anim21;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_22()
    {
        _audioSrc.clip = Anim22;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_23()
    {
        _audioSrc.clip = Anim23;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_24()
    {
        _audioSrc.clip = Anim24;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_25()
    {
        _audioSrc.clip = Anim25;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    public void PlayAnim_26()
    {
        _audioSrc.clip = Anim26;
        _audioSrc.volume = 0.8f;
        _audioSrc.Play();
    }
    public void PlayDrink()
    {
        if (!mazenje)
        {
            _audioSrc.clip = Drink;
            _audioSrc.volume = 0.5f;
            _audioSrc.Play();
            mazenje = true;
        }
        else if (mazenje)
        {
            _audioSrc.clip = Anim_17;
            _audioSrc.volume = 0.5f;
            _audioSrc.Play();
            mazenje = false;
        }
    }
    public void ToiletFlush()
    {
        _audioSrc.clip = ToiletFlush1;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
    /// <summary>
    /// Only deactivates the two effect objects. Nothing in this class activates them again.
    /// </summary>
    public void TurnOf()
    {
        EfekatVatra.SetActive(false);
        EfekatZvezdice.SetActive(false);
    }

}
