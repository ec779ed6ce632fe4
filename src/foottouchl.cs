/*
 * A click on this object's collider first calls SceneManager.Instance.ClickButtonStop. Then, if
 * the character is awake, no bedroom, kitchen, gym, wardrobe or panel is active, wc.numberTwo is
 * false and Managers.Room.pada is false, it plays "Left Leg" and "Left Leg2" on alternate clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class foottouchl : MonoBehaviour
{
    private CharacterSoundPlayer Sound;
    private bool prva;
    private bool druga;

    public void Start()
    {
        druga = false;
        prva = false;
    }
    public void OnMouseDown()
    {
        SceneManager.Instance.ClickButtonStop();
        if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Gym.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Player.wc.numberTwo 
            && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        {
            // prva records that "Left Leg" has played. The next click plays "Left Leg2" and clears
            // prva, so the cycle starts over.
            if (prva == false && druga == false)
            {
                Managers.Player.anim.Play("Left Leg");
                prva = true;
            }
            else if (prva == true && druga == false)
            {
                Managers.Player.anim.Play("Left Leg2");
                druga = false;
                prva = false;
            }

        }
    }
}
