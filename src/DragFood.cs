/*
 * Lets the player drag a food item and release it over the character. Pressing turns on
 * Managers.Player.eatCollider and plays "Eat First" or "NoEat", and dragging moves the item with
 * the cursor. Releasing sets the static _canEat flag, which EatFood reads in its trigger, and then
 * starts two coroutines. If EatFood has hidden the item's MeshRenderer by then, the item snaps
 * back to its start and the inventory refills; otherwise it slides back. _canEat and FoodName are
 * static, so all instances share them.
 */
using System.Collections;
using UnityEngine;

public class DragFood : MonoBehaviour
{
    #region Variables
    public float retrunSpeed = 1.3f;

    private Vector3 _startPosition;
    private Vector3 _screenPoint;
    private Vector3 _offset;

    private Coroutine _retrunToStart;
    private Animator _anim;

    /// <summary>
    /// Set true on mouse up. It is cleared on press, on drag and by WaithCollider 0.2 s later,
    /// which limits how long EatFood has to consume the item.
    /// </summary>
    public static bool _canEat = false;
    private GameObject thisObject;
    public static string FoodName;

    public GameObject Food;

    public float collisionDole;

    #endregion
    public void Awake()
    {
        _startPosition = gameObject.transform.position;
    }
    public void Start()
    {
        _anim = Managers.Player.anim;
    }

    private void OnMouseDown()
    {
        FoodName = name;
        thisObject = GameObject.Find(FoodName);

        _canEat = false;
        if (_retrunToStart != null) StopCoroutine(_retrunToStart);
        
        if (!Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            if (GetComponent<MeshRenderer>().enabled == true)
            {
                Managers.Player.eatCollider.SetActive(true);
                // At 95 or above the character refuses with "NoEat". EatFood uses the same
                // threshold of 95 for normal food.
                if (Managers.Player.eat.value < 95)
                {
                    _anim.Play("Eat First");
                }
                else
                {
                    _anim.Play("NoEat");
                }
                

            }
        }
        if (GetComponent<MeshRenderer>().enabled == false)
        {
            if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy)
            {
                Debug.Log("sss");
            }
        }
        // Stores the item's camera depth and its offset from the cursor, so the grabbed point
        // stays under the pointer during the drag.
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));

    }

    private void OnMouseDrag()
    {
       
            if (!Managers.Room.OpenPause && !Managers.Level.levelUpCanvas.activeInHierarchy)
            {
                Vector3 _cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
                Vector3 _cursorPosition = Camera.main.ScreenToWorldPoint(_cursorPoint) + _offset;
                _canEat = false;
                // Each drag frame moves the depth away from the camera by deltaTime until it
                // passes 1.5. For example, starting from 1.0 at 60 fps this takes about 30 frames.
                if (_screenPoint.z <= 1.5f)
                {
                    _screenPoint.z += 1f * Time.deltaTime;
            }

			 // The item is not moved to any position with y at or below 0.7.
			 if(_cursorPosition.y > 0.7f)
			{
                transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z)) + _offset;


            }
            
        }
    }

    public void OnMouseUp()
    {
        thisObject = GameObject.Find(FoodName);
        _canEat = true;
        // Both coroutines are started by name, so renaming either method breaks these calls.
        StartCoroutine("WaithCollider");
        StartCoroutine("JedeWait");

        
    }

    public IEnumerator ReturnToStartPostion()
    {
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _startPosition, Time.smoothDeltaTime);


        yield return new WaitForSeconds(0.1f);

    }
    private IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // step is the Lerp fraction per fixed step. The loop stops once t exceeds 0.3, then snaps
        // the object to b. With speed 1.3, distance 2 and fixedDeltaTime 0.02, step is 0.013, so t
        // passes 0.3 after 24 steps, about 0.48 s. At zero distance the step is infinite and Lerp
        // clamps, so the object lands on b at once.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime;
        float t = 0;
        while (t <= 0.3f)
        {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }
        objectToMove.position = b;
    }


    private IEnumerator WaithCollider()
    {
        yield return new WaitForSeconds(0.2f);
        // A hidden renderer is how EatFood marks the item as consumed during the 0.2 s window.
        if (GetComponent<MeshRenderer>().enabled == false)
        {
            _canEat = false;
            gameObject.transform.position = _startPosition;
            Managers.Inventory.InstantiateItem();
            Managers.Inventory.FillEmptySlots();
            Managers.Player.eatCollider.SetActive(false);
        }
        else
        {
            _canEat = false;
            _retrunToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed));
            Managers.Player.eatCollider.SetActive(false);
        }




    }

    private IEnumerator JedeWait()
    {
        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("NoEat"))
        {
            yield return new WaitForSeconds(0.1f);
            _anim.Play("Eat Lag");
        }
        else if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Eat Second") == false && GetComponent<MeshRenderer>().enabled == true)
        {
                _anim.Play("NoLag");
        }
        else
        {
            Debug.Log("sss");
        }
    }






}
