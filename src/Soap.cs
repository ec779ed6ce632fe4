/*
 * Runs the draggable soap. A press raises its sprite above other sprites, turns on the soap
 * collider, sound object and every sope-sphere's BoxCollider, then stores the grab offset. While
 * dragged it follows the cursor. Its trigger makes each sope-sphere it touches visible again and
 * plays the lather sound inside the SoundColl area. On release it glides back home with a lower
 * sorting order. The static KOlkoBalonceta counter lives here but is changed by ShowerController
 * and UnistyTrigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Soap : MonoBehaviour
{
    public float retrunSpeed = 1.3f;

    public GameObject soapCollider;
    public GameObject SoapZvuk;
    public bool imali = false;
    /// <summary>
    /// Static flag set to false on wake; it is not set anywhere else in this class.
    /// </summary>
    public static bool _isSoap;
    /// <summary>
    /// Soap-contact counter shared across scripts: UnistyTrigger increments it, while
    /// ShowerController and UnistyTrigger reset it and read it for the coin reward.
    /// </summary>
    public static int KOlkoBalonceta;
    private Vector3 _startPosition;
    private Vector3 _screenPoint;
    private Vector3 _offset;

    private Coroutine _retrunToStart;

    /// <summary>
    /// Emptied through RestSphereList; OnMouseDrag only moves the soap while it has fewer than 10
    /// entries.
    /// </summary>
    private List<GameObject> _sopeSpheres;

    private float _instantiateCNT;
    private GameObject _tmpObj;
    private AudioSource _soapSound;


    private GameObject[] respown;


    public void Awake()
    {
        soapCollider.SetActive(false);
        SoapZvuk.SetActive(false);
        _isSoap = false;

        _startPosition = gameObject.transform.position;
        _instantiateCNT = 0;

        _sopeSpheres = new List<GameObject>();
        _soapSound = GetComponent<AudioSource>();

    }

    public void OnMouseDown()
    {
        SceneManager.Instance.ClickButtonStop();
        soapCollider.SetActive(true);
        SoapZvuk.SetActive(true);
        Managers.Player.anim.Play("Bathingiddle");
        // Brojac123 was started by name on release, so the name-based stop cancels it.
        StopCoroutine("Brojac123");
        if (_retrunToStart != null) StopCoroutine(_retrunToStart);
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in respown)
        {
            // Sphere colliders are enabled so the soap's trigger can reach spheres that
            // UnistyTrigger disabled.
            obj.GetComponent<BoxCollider>().enabled = true;
        }

        // Order 150 draws the held soap above the other sprites; release drops it back to 26.
        GetComponent<SpriteRenderer>().sortingOrder = 150;
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint
            (new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));

    }

    private void OnMouseDrag()
    {
        Managers.Room.sapunicaslika.SetActive(true);
        SoapZvuk.SetActive(true);
        Managers.Room.playCollider.SetActive(false);
        Managers.Room.eatCollider.SetActive(false);
        Managers.Room.headCollider.SetActive(false);
        Managers.Room.footCollider.SetActive(false);
        Managers.Room.RepCollider.SetActive(false);
        Managers.Room.handColliderRight.SetActive(false);
        Managers.Player.anim.Play("Bathingiddle");
        // Movement stops while paused, while the pet sleeps or is in the number-two state, or
        // while the level-up canvas is open; the collider and animation changes above still run.
        if (!Managers.Room.OpenPause && Managers.Player.isAwake && !Managers.Player.wc.numberTwo &&
         !Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
            if (_sopeSpheres.Count < 10)
            {

                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(curScreenPoint);


                if (Physics.Raycast(ray, out hit))
                {

                    if (_instantiateCNT > 0)
                    {
                        _instantiateCNT = 3;
                    }
                }
                Vector3 curPostion = Camera.main.ScreenToWorldPoint(curScreenPoint) + _offset;
                float x = curPostion.x;
                float y = curPostion.y;
                Vector3 cursorScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
                // The soap is placed at the cursor's own world point at its pressed depth, without
                // the stored grab offset.
                Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorScreenPoint);
                transform.position = cursorPosition;
            }
        }
    }

    /// <summary>
    /// Moves one Lerp step of Time.smoothDeltaTime toward home and then waits once, so a single
    /// call covers only part of the distance.
    /// </summary>
    public IEnumerator ReturnToStartPostion()
    {
        gameObject.transform.position = Vector3.Lerp
            (gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
        yield return new WaitForSeconds(.1f);
    }

    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // Unlike ShowerController's version, the step has no factor of 20 and t starts at 0.5.
        // With speed 1.3, a distance of 1 and fixedDeltaTime 0.02, the step is 0.026, so the soap
        // jumps just past halfway on the first frame and arrives after 20 physics steps.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime;
        float t = 0.5f;
        while (t <= 1.0f)
        {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }
        // Snaps exactly onto the start point, because the last Lerp can stop short of it.
        objectToMove.position = b;
    }

    public void RestSphereList()
    {
        _sopeSpheres.Clear();
    }

    public void OnTriggerEnter(Collider col)
    {

        if (col.name == "SoundColl")
        {
            Debug.Log("KOLAJDERRRRRRRRRRRRR");
            Managers.Player.anim.Play("Bathingiddle");
            // The isPlaying check keeps repeated entries from restarting the lather sound.
            if (!_soapSound.isPlaying)
            {
                _soapSound.Play();
            }
        }

        // Touching a sphere shows it and turns its collider back on, which is what
        // ShowerController counts as soap still to rinse.
        if (col.gameObject.tag == "sope-sphere")
        {
            col.gameObject.active = true;
            col.GetComponent<BoxCollider>().enabled = true;
            col.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.name == "SoundColl")
        {
            Debug.Log("KOLAJDERRRRRRRRRRRRR");
            Managers.Player.anim.Play("Bathingiddle");
            // The sound only plays while the soap is inside the SoundColl area.
            if (_soapSound.isPlaying)
            {
                _soapSound.Stop();
            }
        }
        if (col.gameObject.tag == "NePropadaj")
        {



        }
    }

    public void OnMouseUp()
    {
        // Started by name so the next press can cancel it.
        StartCoroutine("Brojac123");
        SoapZvuk.SetActive(false);
        _soapSound.Stop();


        _retrunToStart = StartCoroutine
                    (MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed));

        GetComponent<SpriteRenderer>().sortingOrder = 26;
    }
    public IEnumerator Brojac123()
    {


        yield return new WaitForSeconds(2);
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in respown)
        {

            if (obj.GetComponent<MeshRenderer>().enabled == false)
            {

            }

        }

    }
}
