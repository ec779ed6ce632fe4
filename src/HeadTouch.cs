/*
 * Counts quick taps on the head to escalate the character's reaction: the first tap plays
 * HeadTouch, the second Head Touch2 and the third Fall, which sets Managers.Room.pada and blocks
 * further taps while it stays true. Update adds frame time to vreme and clears both tap flags once
 * it passes limit, so taps too far apart start the count over. In the bedroom a separate branch
 * plays HeadTouchsleep or HeadTouch, depending on whether the character is awake.
 */
using UnityEngine;

public class HeadTouch : MonoBehaviour
{
    bool prva, druga;
    float vreme;
    float limit = 0.8f;
    private void Update()
    {

        if (!Input.GetMouseButtonUp(0))
        {
            vreme += Time.deltaTime;
            // Example: taps 0.5 s apart keep vreme below 0.8, so three taps reach Fall; a 1 s
            // pause clears both flags first.
            if(vreme>limit)
            {
                prva = false;
                druga = false;
            }
        }
    }

    public void Start()
    {
        prva = false;
        druga = false;
    }



    public void OnMouseDown()
    {
        SceneManager.Instance.ClickButtonStop();
        vreme = 0;
        if (!Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy &&!Managers.Player.wc.numberTwo && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Arrangement.SettingsPanel.activeInHierarchy && !Managers.Room.pada)
        {
            if (!prva && !druga)
            {
                Managers.Player.anim.Play("HeadTouch");
                prva = true;
            }
            else if (prva && !druga)
            {
                Managers.Player.anim.Play("Head Touch2");
                druga = true;
            }
            else if (prva && druga && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Showersoba.activeInHierarchy)
            {
                    Managers.Player.anim.Play("Fall");
                druga = false;
                prva = false;
                Managers.Room.pada = true;
            }
            else
            {
                // Reached on the third tap in the kitchen or shower, where Fall is not played, so
                // the count restarts without an animation.
                druga = false;
                prva = false;
            }
        }

       if (Managers.Room.BedRoom.activeInHierarchy && !Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            Managers.Player.anim.Play("HeadTouchsleep");
        }
        else if (Managers.Room.BedRoom.activeInHierarchy && Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            Managers.Player.anim.Play("HeadTouch");
        }


    }

    private void OnMouseUp()
    {
        // Pressing and releasing the mouse restart the timer that decides when the tap count resets.
        vreme = 0;
    }

}
