/*
 * Turns a tap on the gift into a popup: Gift1 appears, Sneg runs snow for three seconds, the
 * Settings animation and ZVUK play, BobVolume drops to -80 and OpenPause is set. NoPress and
 * ShowVideo1 both close it, show the character again, clear OpenPause and re-enable the collider.
 * NoPress also restores BobVolume and the idle animation, while ShowVideo1 first requests the Gift
 * reward video.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Stores;
public class Gift : MonoBehaviour
{
    public GameObject Gift1;
    public ParticleSystem snow;
    public AudioClip ZVUK;
    public AudioSource giftsound;
    public BoxCollider giftcol;



	void Start ()
    {
        Gift1.SetActive(false);
    }
	
	void OnMouseDown()
    {
        // The popup opens only when none of the quit, mini-game, arrangement or level-up screens
        // is showing, so taps behind those panels do nothing.
        if (!Managers.Room.QuitPanel.activeInHierarchy && !Managers.Room.MiniGamePanel.activeInHierarchy && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            StartCoroutine("Sneg");
            Gift1.SetActive(true);
            Managers.Player.anim.Play("Settings");
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
            giftsound.clip = ZVUK;
            giftsound.volume = 1f;
            giftsound.Play();
            // The collider stays off until NoPress or ShowVideo1 turns it back on, so the gift
            // cannot be tapped again while its popup is open.
            giftcol.enabled = false;

        // The character is parked at the pause position while the popup is open.
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        Managers.Room.OpenPause = true;
        }
    }
    

   public void NoPress()
    {
        Gift1.SetActive(false);
        Managers.Room.Character.SetActive(true);
        Managers.Room.OpenPause = false;
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.goToLivingRoom();
        }
        else
        {
            Managers.Room.GiftPanelsupermaket.SetActive(false);
        }
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        giftcol.enabled = true;
        snow.enableEmission = false;
        Managers.Player.anim.Play("1_Idle");
    }

    public void ShowVideo1()
    {
        adsUnity.ShowRewardVideo("Gift");
        Gift1.SetActive(false);
        giftcol.enabled = true;
        Managers.Room.Character.SetActive(true);
        Managers.Room.OpenPause = false;
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.goToLivingRoom();
        }
        else
        {
            Managers.Room.goToSupermarket();
        }
    }


    public IEnumerator Sneg()
    {
        snow.enableEmission = true;
        yield return new WaitForSeconds(3f);
        snow.enableEmission = false;
    }
}
