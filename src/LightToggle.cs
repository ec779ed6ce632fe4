/*
 * Switches the room between day and night, with the enabled state of the Light on this object
 * standing for day. Start matches it to Managers.Player.isAwake. Toggle then flips it, updating
 * isAwake, the sleep value, the black screen, stars, the lamp and day-night animations, and the
 * Speedup and arrange controls, and makes every light in moreLights follow. Both OnMouseDown here
 * and Lampa call Toggle, but only OnMouseDown also calls IncDecSleepValue, and only when no pause,
 * arrangement, level-up, speed-up or thanks panel is open.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof(SphereCollider), typeof(Light))]
public class LightToggle : MonoBehaviour
{
    
    public static float ambientIntensityON = 1.15f;
    public static float ambientIntensityOFF = 1.15f;
    public Light[] moreLights;
    private Light lightToToggle;
    Animator _anim;
    public Animator lamp;
    public ParticleSystem stars;
    public GameObject blackscreen;
    public GameObject lighteffect;

    AudioSource _toogleSound;
    public AudioSource _audioSrc;
    public AudioClip Play;

    public Animator dannoc;

    public void Awake()
    {
        lightToToggle = GetComponent<Light>();
        // The toggle sound comes from an AudioSource on this same object; Toggle plays it first on
        // every call.
        _toogleSound = GetComponent<AudioSource>();

    }

    public void Start()
    {
        lightToToggle.enabled = Managers.Player.isAwake;
        if (Managers.Player.isAwake)
        {
            RenderSettings.ambientIntensity = ambientIntensityON;
        }
        else
        {
            RenderSettings.ambientIntensity = ambientIntensityON;
        }
        _anim = Managers.Player.anim;
    }

    public IEnumerator pocnidaspavas()
    {
        yield return new WaitForSeconds(0.2f);
        Managers.Player.anim.Play("Sleep Start");

    }
    public void Toggle()
    {
         _toogleSound.Play();

        if (lightToToggle.enabled)
        {
            StartCoroutine(Managers.Room.Waith(5f));
            print("enabled");
            lightToToggle.enabled = false;
            Managers.Player.isAwake = false;
            Managers.Player.sleep.IncSleepValue();
            _audioSrc.clip = Play;
            _audioSrc.volume = 1f;
            _audioSrc.Play();
            Managers.Arrangement.Speedup.SetActive(true);
            blackscreen.SetActive(true);
            dannoc.Play("noc");
            // isAwake was set false just above, so this test comes down to whether a reward video
            // is available.
            if (adsUnity.IMA_rewardVideo && !Managers.Player.isAwake)
            {
                Managers.Arrangement.dugmevideo.SetActive(true);
            }
            else
            {
                Managers.Arrangement.dugmevideo.SetActive(false);
            }
            lighteffect.SetActive(false);
            stars.enableEmission = true;
            lamp.Play("off");
            Managers.Room.ArrangeIcon.SetActive(false);
            // Sleep Start is played by pocnidaspavas 0.2 seconds later rather than here.
            StartCoroutine("pocnidaspavas");
            
        }
        else
        {
            print("dis");
            Managers.Room.DestroyZEf();
            Managers.Room.Cancel();
            lightToToggle.enabled = true;
            Managers.Player.isAwake = true;
            Managers.Player.sleep.DecSleepValue();
            // isAwake is true at this point, so Sleep Wake always plays.
            if(Managers.Player.isAwake)
            {
                Managers.Player.anim.Play("Sleep Wake");
            }
            blackscreen.SetActive(false);
            dannoc.Play("danulaz");
            Managers.Arrangement.Speedup.SetActive(false);
            lighteffect.SetActive(true);
            stars.enableEmission = false;
            lamp.Play("on");
            Managers.Room.ArrangeIcon.SetActive(true);
            
        }
            
        // Runs after either branch, so the extra lights end in the same state as the main light.
        foreach (Light lightSrc in moreLights)
        {
            lightSrc.enabled = lightToToggle.enabled;
        }
    }
    public void OnMouseDown()
    {
        if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Arrangement.Speeduppanel.activeInHierarchy && !Managers.Arrangement.ThanksForWatching.activeInHierarchy)
        {
            Toggle();
            Managers.Player.sleep.IncDecSleepValue();
        }
    }

}
