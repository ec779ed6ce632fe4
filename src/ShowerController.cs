/*
 * Drives a draggable shower head during the bathing interaction. A press starts the sound and
 * particles, disables the pet's interaction colliders and stores the grab offset. Each drag frame
 * moves the head inside a small clamped area, sometimes spawns Unistivac objects and raises the wc
 * value. On release the particles stop, the head glides home and coins may be awarded. Two timed
 * checks (Brojac after 4 s, ProveriJosJednom after 1.5 s) then count the visible sope-sphere
 * objects to decide when the colliders return. Soap.KOlkoBalonceta,
 * ParticleCollider._ParticleCollider and MrdaTus are the static state shared with the soap and
 * sphere scripts.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ShowerController : MonoBehaviour
{

    /// <summary>
    /// Number of sope-sphere objects whose MeshRenderer is enabled, recounted before each decision
    /// that depends on it.
    /// </summary>
    private int BrojacSapun;
    /// <summary>
    /// Return-glide speed passed to MoveFromTo on release; larger values make the glide home
    /// shorter.
    /// </summary>
    public float retrunSpeed = 1.3f;

    public GameObject SapunicaBrojac;

    public ParticleSystem After;

    public ParticleSystem Bubble;
    public ParticleSystem Bubble1;
    public ParticleSystem Bubble2;
    public ParticleSystem emit;
    public Soap soap;

    /// <summary>
    /// Static flag that is true from the first drag frame until release, so other scripts can tell
    /// the shower is being moved.
    /// </summary>
    public static bool MrdaTus;

    private Vector3 _startPosition;
    private Vector3 _screenPoint;
    private Vector3 _offset;

    /// <summary>
    /// Handle of the running glide home, kept so the next press can stop it before the head is
    /// dragged again.
    /// </summary>
    private Coroutine _retrunToStart;

    private float _removeCNT;

    private AudioSource _showerSound;
    public GameObject Unistivac;

    private GameObject[] respown;

    /// <summary>
    /// Set by Poziv one second after a press; until then a drag does not switch the animation from
    /// Bathing to Bathing Iddle.
    /// </summary>
    private bool provera;

    /// <summary>
    /// wc value saved at the last rewarded release; OnMouseDown only logs its distance from the
    /// current value.
    /// </summary>
    public float WcBroj;

    public void Awake()
    {
        BrojacSapun = 0;
        // The home position that every release glides back to, captured once on wake.
        _startPosition = gameObject.transform.position;
        _removeCNT = 0;
        _showerSound = GetComponent<AudioSource>();
        After.enableEmission = false;
    }

    public void Ajde()
    {
        After.enableEmission = false;
    }


    private void OnMouseDown()
    {

        // These run before the pause and panel guard, so even a blocked press puts the pet into
        // Bathing and shuts its colliders.
        Managers.Player.anim.Play("Bathing");
        Managers.Room.vodakolajder.SetActive(true);
        SceneManager.Instance.ClickButtonStop();
        soap.soapCollider.SetActive(true);
        Managers.Room.playCollider.SetActive(false);
        Managers.Room.eatCollider.SetActive(false);
        Managers.Room.headCollider.SetActive(false);
        Managers.Room.footCollider.SetActive(false);
        Managers.Room.handColliderRight.SetActive(false);
        Managers.Room.RepCollider.SetActive(false);
        // With the level-up canvas or quit panel open, nothing below runs: no sound, no particles
        // and no grab offset.
        if (!Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            float Rac = Mathf.Abs(Managers.Player.wc.value - WcBroj);
            Debug.Log(Rac + "BRojRacunaj");
            // A pending Brojac or verdict from the last release would turn the pet colliders back
            // on mid-shower, and a glide home would pull the head away, so they are cancelled first.
            StopCoroutine("Brojac");
            StopCoroutine("ProveriJosJednom");
            if (_retrunToStart != null) StopCoroutine(_retrunToStart);
            _showerSound.Play();
            emit.enableEmission = true;
            Bubble.enableEmission = true;
            Bubble1.enableEmission = true;
            Bubble2.enableEmission = true;
            StartCoroutine("Bubbles");
            // The offset between the head and the cursor's world point at the same camera depth
            // lets the drag keep the grabbed spot under the cursor instead of snapping its centre
            // to it.
            _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            _offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint
                (new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));


            // One Unistivac is spawned per press at z = -20, in front of the scene.
            Instantiate(Unistivac, new Vector3(transform.position.x, transform.position.y, -20), Quaternion.identity);

            // The switch to the idle bathing animation is only armed while the pet is awake.
            if (Managers.Player.isAwake)
            {
                StartCoroutine("Poziv");
            }
        }

    }

    private void OnMouseDrag()
    {
        Managers.Room.playCollider.SetActive(false);
        Managers.Room.eatCollider.SetActive(false);
        Managers.Room.headCollider.SetActive(false);
        Managers.Room.footCollider.SetActive(false);
        Managers.Room.RepCollider.SetActive(false);
        Managers.Room.handColliderRight.SetActive(false);
        MrdaTus = true;
        if (!Managers.Room.OpenPause && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.QuitPanel.activeInHierarchy)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
            // Reusing the depth saved at press keeps the head at the same distance from the camera
            // while it moves.
            Vector3 curPostion = Camera.main.ScreenToWorldPoint(curScreenPoint) + _offset;

            // The head is held in a narrow band: a cursor at x = 4 puts it at x = 3.5, and any y
            // is pressed into 2 to 2.1.
            curPostion.y = Mathf.Clamp(curPostion.y, 2f, 2.1f);
            curPostion.x = Mathf.Clamp(curPostion.x, 2.3f, 3.5f);


            this.transform.position = curPostion;

            int VodaZas;
            // Random.Range with ints returns 0 to 9, so about 3 drag frames in 10 spawn an
            // Unistivac at the head's position.
            VodaZas = Random.Range(0, 10);
            if (VodaZas < 3)
            {
                Instantiate(Unistivac, new Vector3(curPostion.x, curPostion.y, -9.96f), Quaternion.identity);
            }

            // The idle switch waits for provera, so the first second after a press stays in
            // Bathing.
            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Bathing") && provera)
            {

                Managers.Player.anim.Play("Bathing Iddle");
            }

            // wc rises by 3 on every drag frame that passes the guard, so a longer drag raises it
            // more.
            Managers.Player.wc.IncWCValue(3);
            _removeCNT = 0;
            _removeCNT += Time.deltaTime;
        }
    }

    public void OnMouseUp()
    {
        Managers.Room.vodakolajder.SetActive(false);
        // Started by name so the next press can cancel it with StopCoroutine("Brojac").
        StartCoroutine("Brojac");


        // Coins need more than 3 soap contacts counted by the soap and sphere scripts, a wc value
        // of 95 or less, and an awake pet.
        if (Soap.KOlkoBalonceta > 3 && Managers.Player.wc.value <= 95 && Managers.Player.isAwake)
        {
            Managers.Coin.AddCoins(3);
            WcBroj = Managers.Player.wc.value;
        }

        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        BrojacSapun = 0;

        foreach (GameObject obj in respown)
        {
            if (obj.GetComponent<MeshRenderer>().enabled == true)
            {
                BrojacSapun = BrojacSapun + 1;
            }
            else
            {
                BrojacSapun = BrojacSapun - 1;
            }
        }

        _showerSound.Stop();
        emit.enableEmission = false;
        Bubble.enableEmission = false;
        Bubble1.enableEmission = false;
        Bubble2.enableEmission = false;

        // The glide starts from wherever the drag left the head.
        _retrunToStart = StartCoroutine
                    (MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed));
        // Empties the soap's sphere list, which OnMouseDrag in Soap requires to be under 10
        // entries before it moves the soap.
        soap.RestSphereList();

        // The flag is cleared so fade stops shrinking its objects once the shower is released.
        ParticleCollider._ParticleCollider = false;

        MrdaTus = false;

        BrojacSapun = 0;
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in respown)
        {
            if (obj.GetComponent<MeshRenderer>().enabled == true)
            {
                BrojacSapun++;
            }
        }

        // The final verdict uses a new count taken 1.5 s later, after any spheres hidden in the
        // meantime.
        StartCoroutine("ProveriJosJednom");

    }

    private IEnumerator ProveriJosJednom()
    {
        // Started by name, so a press within these 1.5 s cancels the verdict.
        yield return new WaitForSeconds(1.5f);


        BrojacSapun = 0;
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in respown)
        {
            if (obj.GetComponent<MeshRenderer>().enabled == true)
            {
                BrojacSapun++;
            }
        }

        if (Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy)
        {
            // No visible sphere counts as fully rinsed, which also covers the case where no
            // sope-sphere objects exist at all.
            if (BrojacSapun <= 0)
            {
                Managers.Room.Kapljicee();
                Managers.Player.anim.CrossFade("Shake", 0.1f);

                soap.soapCollider.SetActive(false);
                Managers.Room.playCollider.SetActive(true);
                Managers.Room.eatCollider.SetActive(true);
                Managers.Room.RepCollider.SetActive(true);
                Managers.Room.headCollider.SetActive(true);
                Managers.Room.footCollider.SetActive(true);
                Managers.Room.handColliderRight.SetActive(true);

                // Disarmed so the next press again waits for Poziv before switching to the idle
                // bath animation.
                provera = false;
                // After emits only if the pet is in a bathing or shaking state, and never in
                // Settings.
                if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Settings"))
                {
                    After.enableEmission = false;
                }
                else if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Bathing Iddle") ||
                Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Bathing end") ||
                Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Shake"))
                {

                    After.enableEmission = true;
                }
                // Partikal1 switches After off again one second later, so this emission is a short
                // burst.
                StartCoroutine("Partikal1");
                // Resetting the contact count means the next shower needs new soap contacts before
                // it can pay coins.
                Soap.KOlkoBalonceta = 0;
            }
            else
            {
                // Spheres are still visible, so the colliders stay off and the contact count drops
                // to 1, below the coin threshold of more than 3.
                Soap.KOlkoBalonceta = 1;
                Managers.Player.anim.Play("Iddleafter");
                if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Settings"))
                {
                    After.enableEmission = false;
                }
                else
                {

                    After.enableEmission = true;
                }
                // Check switches After off after 0.1 s, but only when no pause, arrangement or
                // level-up is open; otherwise Partikal1 ends it after 1 s.
                StartCoroutine("Check");
                StartCoroutine("Partikal1");
                StartCoroutine("Check");

            }

        }
    }

    public IEnumerator ReturnToStartPostion()
    {
        // Moves one Lerp step of Time.smoothDeltaTime toward home and then waits once; there is no
        // loop, so one call covers only a fraction of the distance.
        gameObject.transform.position = Vector3.Lerp
            (gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // With speed 1.3, a distance of 1 and fixedDeltaTime 0.02, the step is 0.52: t becomes
        // 0.52 and then 1.04, so the glide takes two physics steps. At zero distance the step is
        // infinite, Lerp clamps to b, and the loop exits after one frame.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime * 20;
        float t = 0;
        while (t <= 1.0f)
        {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }
        // The last Lerp can fall short of 1, so the head is set exactly onto the target.
        objectToMove.position = b;
        if (objectToMove.transform.position.y == b.y)
        {
            Debug.Log("KADDDD");
        }
    }

    /// <summary>
    /// The three bubble systems stay on for only one second after a press, while emit keeps running
    /// until release.
    /// </summary>
    IEnumerator Bubbles()
    {
        yield return new WaitForSeconds(1);
        Bubble.enableEmission = false;
        Bubble1.enableEmission = false;
        Bubble2.enableEmission = false;
    }

    /// <summary>
    /// Plays Bathing at once and sets provera after one second, which lets OnMouseDrag move to
    /// Bathing Iddle.
    /// </summary>
    IEnumerator Poziv()
    {
        Managers.Player.anim.Play("Bathing");
        yield return new WaitForSeconds(1);
        provera = true;

    }

    public void Stvori()
    {
        Instantiate(Unistivac, new Vector3(transform.position.x, transform.position.y, -10), Quaternion.identity);
    }

    /// <summary>
    /// Waits four seconds after release, then re-enables the pet colliders for each hidden sphere
    /// while the pet is awake, not using the toilet animation and no level-up is open; any visible
    /// sphere switches them off again and ends the check.
    /// </summary>
    public IEnumerator Brojac()
    {
        // Switched off at once on release, so the colliders stay off for at least the four-second
        // wait.
        Managers.Room.playCollider.SetActive(false);
        Managers.Room.eatCollider.SetActive(false);
        Managers.Room.headCollider.SetActive(false);
        Managers.Room.footCollider.SetActive(false);
        Managers.Room.handColliderRight.SetActive(false);
        Managers.Room.RepCollider.SetActive(false);

        yield return new WaitForSeconds(4f);

        // If no sope-sphere objects exist, the loop does nothing and the colliders stay off until
        // ProveriJosJednom turns them on.
        respown = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in respown)
        {
            if (obj.GetComponent<MeshRenderer>().enabled == true)
            {
                Managers.Room.RepCollider.SetActive(false);
                Managers.Room.playCollider.SetActive(false);
                Managers.Room.eatCollider.SetActive(false);
                Managers.Room.headCollider.SetActive(false);
                Managers.Room.footCollider.SetActive(false);
                Managers.Room.handColliderRight.SetActive(false);
                break;
            }
            else if (Managers.Player.isAwake)
            {
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc ulazi") &&
                !Managers.Level.levelUpCanvas.activeInHierarchy)
                {
                    Managers.Room.RepCollider.SetActive(true);
                    Managers.Room.playCollider.SetActive(true);
                    Managers.Room.eatCollider.SetActive(true);
                    Managers.Room.headCollider.SetActive(true);
                    Managers.Room.footCollider.SetActive(true);
                    Managers.Room.handColliderRight.SetActive(true);
                }
            }

        }
    }
    /// <summary>
    /// Ends any After emission one second after it is started, whatever state the pet is in.
    /// </summary>
    public IEnumerator Partikal1()
    {

        yield return new WaitForSeconds(1f);
        After.enableEmission = false;
    }
    /// <summary>
    /// If a pause, arrangement or level-up is open, this ends at once and leaves After emitting.
    /// </summary>
    public IEnumerator Check()
    {
        if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy)
        {

            yield return new WaitForSeconds(0.1f);
            After.enableEmission = false;
        }
    }
}
