/*
 * A click on this object's collider, when no pause, arrangement, level-up or quit panel is open,
 * switches the room to the supermarket and plays the assigned clip at full volume.
 */
using UnityEngine;

public class ClickOnFridge : MonoBehaviour
{
    public AudioSource _audioSrc;
    public AudioClip Play;

    public void OnMouseDown()
    {
        if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            Managers.Room.goToSupermarket();
            _audioSrc.clip = this.Play;
            _audioSrc.volume = 1f;
            _audioSrc.Play();
        }
    }
}
