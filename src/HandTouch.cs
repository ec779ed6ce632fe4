/*
 * Reacts to a tap on the hand while the character is awake and outside the bedroom, kitchen, WC,
 * gym and wardrobe: it plays Head Touch2 and, two seconds later, shows Grebe at a fixed spot if
 * the living room is still active.
 */
using System.Collections;
using UnityEngine;

public class HandTouch : MonoBehaviour {
    public GameObject Grebe;

    void OnStart() { }

    public void OnMouseDown()
    {
        if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.WC.activeInHierarchy && !Managers.Room.Gym.activeInHierarchy && !Managers.Wardrobe.isActiveWarderobe)
        {
            // udariuglavu becomes 1.5 only when play, eat, wc and sleep are all at zero; any
            // nonzero need sets it to 0.
            if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
            {
                Managers.Player.anim.SetFloat("udariuglavu", 1.5f);
            }
            else
            {
                Managers.Player.anim.SetFloat("udariuglavu", 0);
            }
            StartCoroutine(GrebeStart(2f));
            Managers.Player.anim.Play("Head Touch2");
            print("test");
        }

    }

    IEnumerator GrebeStart(float time)
    {
        yield return new WaitForSeconds(time);
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Grebe.SetActive(true);
            Grebe.GetComponent<RectTransform>().localPosition = new Vector3(-170, -280f, 0);
        }
        else
        {
            print("grebanjeneradi");
        }
    }


}
