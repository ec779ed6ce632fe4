/*
 * Plays a two-step right-leg reaction when the foot is clicked in the main room with the pet awake
 * and no other mode, panel or fall active. Each press alternates between the steps.
 */
using UnityEngine;

public class touchFoot : MonoBehaviour
{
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
        if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy &&
            !Managers.Room.Gym.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe && !Managers.Level.levelUpCanvas.activeInHierarchy
             && !Managers.Player.wc.numberTwo && !Managers.Room.QuitPanel.activeInHierarchy &&
            !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        {


            // The first accepted click plays Right Leg and sets prva. The second plays Right Leg2
            // and clears both flags, so the third starts over; clicks that fail the guard do not
            // advance the sequence.
            if (!prva && !druga)
            {
                Managers.Player.anim.Play("Right Leg");
                prva = true;
            }
            else if (prva && !druga)
            {
                Managers.Player.anim.Play("Right Leg2");
                druga = false;
                prva = false;
            }

        }


    }


}
