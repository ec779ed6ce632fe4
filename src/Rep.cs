/*
 * Plays the "Rep" animation when this object's collider is clicked. ClickButtonStop is called
 * first whatever the state. The animation plays only if the character is awake and no bedroom,
 * kitchen, gym, wardrobe, level-up, quit or settings view is active. It also requires that
 * wc.numberTwo and pada are false.
 */
using UnityEngine;

public class Rep : MonoBehaviour
{
    public void OnMouseDown()
    {
        SceneManager.Instance.ClickButtonStop();
        if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Gym.activeInHierarchy
            && !Managers.Wardrobe.isActiveWarderobe && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Player.wc.numberTwo && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        { 
            Managers.Player.anim.Play("Rep");
        }
    }
}
