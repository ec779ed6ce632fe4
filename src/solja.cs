/*
 * On click, plays the assigned clip at full volume unless the pet is in the number-two state or a
 * level-up, arrangement or quit panel is active.
 */
using UnityEngine;

public class solja : MonoBehaviour
{

    public AudioClip Solja;
    public AudioSource audioSrc;


    private void OnMouseDown()
    {
        if (!Managers.Player.wc.numberTwo && !Managers.Level.levelUpCanvas.activeInHierarchy 
            && !Managers.Arrangement.isActiveArrangment && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            audioSrc.clip = Solja;
            audioSrc.volume = 1f;
            audioSrc.Play();
        }
    }
}
