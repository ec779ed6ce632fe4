/*
 * Handles two kinds of interaction on this object's collider. Clicks count head touches and
 * eventually trigger a fall. Food items that stay inside the trigger are eaten while
 * DragFood._canEat is set. Eating reads the item's ID from the name of its material's main
 * texture, changes Managers.Player stats, hides the item's MeshRenderer and plays "Eat Second".
 * DragFood.WaithCollider checks that hidden renderer 0.2 s after release to refill the inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class EatFood : MonoBehaviour
{


    #region Variables

    private List<Food> _food;
    private string _eatFoodID;
    public CharacterSoundPlayer status { get; private set; }
    /// <summary>
    /// Counts accepted head touches from 0 to 3.
    /// </summary>
    private int _hitCNT = 0;

    private Coroutine _canBeHitCorutine;

    private Animator _anim;

    private bool _canBeHit = true;


    #endregion
    public void Start()
    {
        _anim = Managers.Player.anim;
    }


    public void OnMouseDown()
    {

        if (_canBeHit)
        {
            // Starting from 0, accepted clicks play HeadTouch and raise the count to 1, 2 and 3.
            // The next accepted click plays Fall and resets the count to 0, unless HeadTouch is
            // still playing, in which case the count stays at 3.
            if (_hitCNT == 3)
            {

                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("HeadTouch"))
                {
                    Managers.Player.anim.Play("Fall");

                    _hitCNT = 0;
                    Debug.Log(_eatFoodID);
                }

            }
            else if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Fall"))
            {
                _hitCNT++;
                Managers.Player.anim.Play("HeadTouch");
            }
        }

        // Every click, even an ignored one, clears the flag and schedules another call to
        // ToogleCanBeHit by name 4 s later.
        _canBeHit = false;
        Invoke("ToogleCanBeHit", 4f);
    }

    public void ToogleCanBeHit()
    {
        _canBeHit = true;
    }

    /// <summary>
    /// Runs every physics step while a collider stays inside the trigger, so the same item is seen
    /// repeatedly. The food loop skips items whose renderer is already hidden, and the potion
    /// branches stop once their stat reaches 100.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "food")
        {
            // If PlayerPrefs has no firstLaunch key, the Spavaj and Food Animator integers are set
            // to 1 and 0 on every stay call.
            if (PlayerPrefs.HasKey("firstLaunch") == false)
            {
                Managers.Player.anim.SetInteger("Spavaj", 1);
                Managers.Player.anim.SetInteger("Food", 0);
            }
            Debug.Log("Eat1");

            Debug.Log(DragFood._canEat + "StaJe");
            _eatFoodID = other.gameObject.GetComponent<Renderer>().material.mainTexture.name;

            if (DragFood._canEat == true)
            {
                Debug.Log("Eat2");
                // The four named potions skip the Restors loop. Every other ID, including the
                // drinks and "food-potions-7-Strawberry-Juice", goes through it when eat is below
                // 95.
                if (_eatFoodID != "food-potions-3-Max-Potion" && _eatFoodID !=
                    "food-potions-1-Energy-Potion" && _eatFoodID != "food-potions-2-Hungry-Potion" && _eatFoodID != "food-potions-4-Sleep-Potion")
                {
                    if (Managers.Player.eat.value < 95)
                    {
                        _food = Managers.Database.allFoodList;
                        // Restors is added once, for the matching ID while the food is still
                        // shown; "Eat Second" plays for it unless it is a drink.
                        for (int i = 0; i < _food.Count; i++)
                        {


                            if (_food[i].ID == _eatFoodID && other.gameObject.GetComponent<MeshRenderer>().enabled)
                            {
                                Managers.Player.eat.IncEatValue(_food[i].Restors);
                                other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                                // Drinks get their Restors here but no animation. Their own
                                // branches below play "Eat Second" only when sleep is below 95.
                                // For example, coffee listed in allFoodList, with eat 50 and sleep
                                // 96, raises eat and hides the item without "Eat Second".
                                if (_eatFoodID != "food-drinks-1-Coffee" && _eatFoodID != "food-drinks-2-Ice-Tea" && _eatFoodID != "food-drinks-3-Milk"
                                    && _eatFoodID != "food-drinks-5-Orange-Juice" &&
                                    _eatFoodID != "food-drinks-4-Milkshake" &&
                                    _eatFoodID != "food-drinks-6-Orangeade" &&
                                    _eatFoodID != "food-potions-7-Strawberry-Juice" &&
                                    _eatFoodID != "food-drinks-7-Strawberry-Juice")
                                {
                                    _anim.Play("Eat Second");
                                }
                            }

                        }
                    }
                    
                }
                // The sleep potion uses a threshold of 100, while the hungry potion below uses 95.
                // So a sleep potion is consumed at sleep 99, but a hungry potion is not consumed
                // at eat 96.
                if (_eatFoodID == "food-potions-4-Sleep-Potion"
                    && Managers.Player.sleep.value < 100)
                {
                    Managers.Player.sleep.value = 100;
                    Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
                    Managers.Player.sleep.SetPercentageText();
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-potions-3-Max-Potion")
                {
                    // The potion is consumed only if at least one of the four stats is below 100.
                    // Then all four are set to 100 and their sliders and percentage texts are
                    // updated.
                    if (Managers.Player.eat.value < 100 || Managers.Player.wc.value < 100 || Managers.Player.play.value < 100 || Managers.Player.sleep.value < 100)
                    {
                        Managers.Player.eat.value = 100;
                        Managers.Player.eat.slid.value = Managers.Player.eat.value;
                        Managers.Player.eat.SetPercentageText();

                        Managers.Player.sleep.value = 100;
                        Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
                        Managers.Player.sleep.SetPercentageText();

                        Managers.Player.wc.value = 100;
                        Managers.Player.wc.slid.value = Managers.Player.sleep.value;
                        Managers.Player.wc.SetPercentageText();

                        Managers.Player.play.value = 100;
                        Managers.Player.play.slid.value = Managers.Player.play.value;
                        Managers.Player.play.SetPercentageText();
                        other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                        _anim.Play("Eat Second");
                    }
                }
                if (_eatFoodID == "food-potions-1-Energy-Potion"  && Managers.Player.play.value < 100)
                {
                    Managers.Player.play.value = 100;
                    Managers.Player.play.slid.value = Managers.Player.play.value;
                    Managers.Player.play.SetPercentageText();
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                    print(Managers.Player.play.value);
                }
                if (_eatFoodID == "food-potions-2-Hungry-Potion" && Managers.Player.eat.value < 95)
                {
                    Managers.Player.eat.value = 100;
                    Managers.Player.eat.slid.value = Managers.Player.eat.value;
                    Managers.Player.eat.SetPercentageText();
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                    print(Managers.Player.sleep.value);
                }
                // The drink branches hide the item and play "Eat Second" but do not change sleep.
                // Coffee also calls AutoSavePlayerPrefs.
                if (_eatFoodID == "food-drinks-1-Coffee" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    Managers.Player.AutoSavePlayerPrefs();
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-drinks-2-Ice-Tea" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-drinks-3-Milk" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-drinks-4-Milkshake" && Managers.Player.sleep.value < 95)
                {
                    // Refreshes the sleep slider and text from the unchanged sleep value.
                    Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
                    Managers.Player.sleep.SetPercentageText();
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-drinks-5-Orange-Juice" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-drinks-6-Orangeade" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Eat Second");
                }
                if (_eatFoodID == "food-potions-7-Strawberry-Juice" && Managers.Player.sleep.value < 95)
                {
                    other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    // Writes PlayerPrefs to disk after this item is consumed.
                    PlayerPrefs.Save();
                    _anim.Play("Eat Second");
                }
            } 
            }
        }
        public void OnMouseUp()
    {
        // On release, "Eat Lag" replaces the current state unless "Eat Second" is playing.
        if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Eat Second"))
        {
            _anim.Play("Eat Lag");
        }
    }
}
