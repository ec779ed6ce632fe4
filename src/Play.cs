/*
 * Turns mouse input on the character into petting animations. Hold time builds up in vreme. A
 * release at 0.4 seconds or less plays "Stomach Touch", while a longer drag starts "Cuddle". One
 * second after "Cuddle" starts, provera becomes true, and the drag handler then switches to the
 * "Cuddle Iddle" loop. Every drag frame also raises the play value.
 */
using System.Collections;
using UnityEngine;

public class Play : MonoBehaviour
{
    /// <summary>
    /// Accumulated hold time in seconds; only the two long-hold branches of OnMouseUp reset it to
    /// 0.
    /// </summary>
    private float vreme;
    /// <summary>
    /// True once "Cuddle" has run for a second; it gates the switch to the idle cuddle loop.
    /// </summary>
    private bool provera;

    public void OnMouseDown()
    {
        SceneManager.Instance.ClickButtonStop();
        provera = false;
    }

    public void OnMouseDrag()
    {
        // Runs once per drag frame, so the play gain depends on frame rate. The increment happens
        // immediately, before the coroutine's wait.
        StartCoroutine("MazenjeAdd");
        vreme += Time.deltaTime;
       if(!Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy && Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy
            && !Managers.Player.wc.numberTwo && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        {
            if (vreme > 0.4f && !provera)
            {
                // Avoids restarting "Cuddle" while the loop is already playing.
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Cuddle Iddle"))
                {
                    StartCoroutine("poziv");
                }
            }
            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Cuddle") && provera)
            {
                Managers.Player.anim.Play("Cuddle Iddle");
            }
        }
    }

    public void OnMouseUp()
    {
        vreme += Time.deltaTime;
        if (!Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy
            && !Managers.Player.wc.numberTwo && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        {
            // For example, a release after 0.2 seconds of holding plays "Stomach Touch". This gate
            // does not test the Kitchen, unlike the drag handler.
            if (vreme <= 0.4f)
            {
                Managers.Player.anim.Play("Stomach Touch");
            }
          else
            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Cuddle Iddle"))
            {
                provera = false;
                Managers.Player.anim.CrossFade("Cuddle End", 0.1f);
                vreme = 0;
            }
            else
            {
                provera = false;
                Managers.Player.anim.Play("1_Idle");
                vreme = 0;
            }
        }
    }
    /// <summary>
    /// Sets provera after 1 second so the next drag frame can move from "Cuddle" to "Cuddle Iddle".
    /// </summary>
    public IEnumerator poziv()
    {
        Managers.Player.anim.Play("Cuddle");
        yield return new WaitForSeconds(1f);
        provera = true;
    }

    private IEnumerator MazenjeAdd()
    {
        Managers.Player.play.IncPlayValue();
        yield return new WaitForSeconds(0.1f);
    }
}
