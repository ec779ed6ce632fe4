/*
 * Drives a virtual-pet home scene. It switches which room object is active and moves the character
 * to that room's stored position, scale and rotation. It also sets HUD icons, need highlights,
 * touch colliders and need buttons to match the room. Most room methods skip their main block
 * while the pause menu is open (OpenPause) or while the pet is on the toilet
 * (Managers.Player.wc.numberTwo). The current room is saved in PlayerPrefs as an integer of the
 * Rooms enum, and LoadLastRoom restores it on enable and on regaining focus. Awake restores saved
 * clothing and makeup colours and counts launches for a rating prompt, Update polls Escape for the
 * pause menu, and other managers are reached through the static Managers hub.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LitJson;
using Stores;

/// <summary>
/// None of the public references below is assigned in this class, so each must be set before use;
/// Unity serializes public fields so they can be set in the inspector.
/// </summary>
public class RoomManager : MonoBehaviour,IGameManager
{
    public GameObject odelo;
    public GameObject haljina;
    public bool odelobool;
    public bool haljinabool;
    /// <summary>
    /// Cleared by the living room, kitchen, WC and bedroom methods; nothing in this class sets it
    /// to true.
    /// </summary>
    public bool pada;


    /// <summary>
    /// Set to Started inside Startup, right after _anim is assigned and before the character name
    /// is loaded.
    /// </summary>
    public ManagerStatus status { get; private set; }
    /// <summary>
    /// Five face materials whose colours Awake rebuilds from PlayerPrefs keys made of each
    /// material's name plus a channel suffix.
    /// </summary>
    public Material levooko;
    public Material desnooko;
    public Material desniobraz;
    public Material leviobraz;
    public Material usta;
    public InputField CharacterNameTextField;
    /// <summary>
    /// Mirrors the name field. LoadName and goToLivingRoom read it back from the CharacterName key
    /// and keep the current value when that key is absent.
    /// </summary>
    public string CharacterName;
    public GameObject PresvlacenjeRoom;
    
    public GameObject HudIkoniceDole;
    public Button Prekidac;
    public ParticleSystem After;
    public GameObject Shadows;
    public GameObject vodakolajder;
    public GameObject kapljice;
    public GameObject wccamera;
    public GameObject sapunicaslika;
    public GameObject Showersoba;
    public GameObject svetlokada;
    /// <summary>
    /// Shower pose used by gotoshower; showerrot holds Euler angles in degrees, converted with
    /// Quaternion.Euler.
    /// </summary>
    public Vector3 showerpos;
    public Vector3 showerrot;
    public Vector3 showerscale;

    /// <summary>
    /// Curtain moved between the two marker transforms below; only their positions are copied, so
    /// the markers' rotation does not matter.
    /// </summary>
    public GameObject Zavesa;
    public Transform ZavesaOtvorena;
    public Transform ZavesaZatvorena;
    public BoxCollider vrata;
    public BoxCollider2D konzola;

    public GameObject minigamehud;
    public GameObject WarderobeCanvas;
    public GameObject Tegovi1;
    public GameObject Tegovi2;
    /// <summary>
    /// True from the Escape pause in ButtonFunctions until NoQuit clears it; while it is true, the
    /// room methods skip the block that swaps rooms and saves lastLoadedRoom.
    /// </summary>
    public bool OpenPause;
    public GameObject SleepPotion;
    public GameObject TrakaIcon;
    public GameObject TegoviIcon;
    public GameObject GoToGymIcon;
    public GameObject QuitPanel;
    public GameObject Gift;
    public GameObject Giftpanel;
    public GameObject GiftPanelsupermaket;
    public GameObject Character;
    public GameObject MicObject;
    public GameObject Volume;
    public GameObject CoinsIcon;
    /// <summary>
    /// Spot used while paused, when the pet is asleep outside the bedroom, while arranging in the
    /// bedroom, and after Rate.
    /// </summary>
    public Vector3 PausePosition;
    public Vector3 CharacterLivingRoomPostion;
    public Vector3 CharacterLivingRoomScale;
    public Vector3 CharacterKitchenPostion;
    public Vector3 CharacterKithchenScale;
    public Vector3 CharacterWCPostion;
    public Vector3 CharacterWCScale;
    public Vector3 CharacterWCPostionToilet;
    public Vector3 CharacterWCScaleToilet;
    public Vector3 CharacterBedRoomPostion;
    public Vector3 CharacterBedRoomScale;
    public Vector3 CharacterSuperMarketPosition;
    public Vector3 GymRPosition;
    public Vector3 PresvlacenjePostion;
    public Vector3 PresvlacenjeScale;
    /// <summary>
    /// Each rotation vector holds Euler angles and is applied through Quaternion.Euler, never
    /// assigned directly.
    /// </summary>
    public Vector3 CharacterLivingRoomRotation;
    public Vector3 CharacterKitchenRotation;
    public Vector3 CharacterWCRotation;
    public Vector3 CharacterWCRotationToilet;
    public Vector3 CharacterBedRoomRotation;
    public Vector3 PresvlacenjeRotation;
    public Vector3 GymRotation;

    /// <summary>
    /// One highlight and one percentage display per need. Each room method turns on only the pair
    /// for its need: play in the living room, eat in the kitchen, wc in the WC and sleep in the
    /// bedroom. The gym and the dressing room turn all of them off.
    /// </summary>
    public GameObject playHighLight;
    public GameObject eatHighLight;
    public GameObject wcHighLight;
    public GameObject sleepHighLight;
    public GameObject playprocenat;
    public GameObject eatprocenat;
    public GameObject wcprocenat;
    public GameObject sleepprocenat;
    /// <summary>
    /// Turned on by goToGym and gotoPresvlacenje; no method in this class turns it off again.
    /// </summary>
    public GameObject GymLight;
    /// <summary>
    /// Stored in PlayerPrefs as its integer, LivingRoom 0 through Supermarket 6, so reordering or
    /// inserting members changes which room an existing save restores.
    /// </summary>
    enum Rooms { LivingRoom, Kitchen, WC, BedRoom, GymRoom, Presvlacenje, Supermarket };
    public GameObject livingRoom;
    public GameObject Kitchen;
    public GameObject BedRoom;
    

    public GameObject WC;
    public GameObject Gym;
    public GameObject livingRoomArrangementCanvas;
    public GameObject KitchenArrangementCanvas;
    public GameObject BedRoomArrangementCanvas;
    public GameObject WCArrangementCanvas;
    public GameObject GymArrangmentCanvas;
    public GameObject Supermarket;
    public GameObject HUD;
    public AudioSource GlobalAudioSource;


    public AudioClip MaleUrinating;           
    public AudioClip toiletFlush;          
    public AudioClip ShowerCurtainClose;          
    public AudioClip NexTRoom;
    public AudioClip NextItem;

    /// <summary>
    /// Points at the arrangement canvas of the room last entered; Startup and the first-run path of
    /// LoadLastRoom set it to the living room's.
    /// </summary>
    public GameObject currentArrangementCanvas;

    /// <summary>
    /// Touch colliders on the pet. Each room enables a different set: the bedroom keeps only the
    /// head collider, the kitchen enables all of them, and the dressing room turns them all off.
    /// </summary>
    public GameObject playCollider;
    public GameObject eatCollider;
    public GameObject headCollider;
    public GameObject handColliderLeft;
    public GameObject handColliderRight;
    public GameObject footCollider;
    public GameObject RepCollider;
    public GameObject soapCollider;

    /// <summary>
    /// Last room entered through a room method, persisted by SaveLastRoom. goToKitchen reads it
    /// before overwriting it, to detect a return from the supermarket.
    /// </summary>
    Rooms lastLoadedRoom;
    /// <summary>
    /// Set to true only by goToBedRoom's main block; every other method that writes it writes
    /// false.
    /// </summary>
    public bool isInBedRoom { get; private set; }

    public AudioClip sleepBedroom;
    private Animator _anim;
    public GameObject ArrangeIcon;
    public GameObject WarderobeIcon;
    public GameObject Open;
    public GameObject Play;
    public GameObject Guitar;


    public GameObject Shower;
    public GameObject ShowerEffect;

    /// <summary>
    /// Need buttons. In each room the button for that room's need is made non-interactable and the
    /// other three are made interactable.
    /// </summary>
    public Button PlayButton;
    public Button SleepButton;
    public Button EatButton;
    public Button WcButton;
    public bool InBedRoom;

    int _canQuit = 0;
    public GameObject MiniGamePanel;
    public GameObject HudCanvas;

    public adsUnity ads { get; private set; }
    public GameObject rateMenu;
    /// <summary>
    /// Restores the outfit, runs the rating launch counter, then recolours the face materials from
    /// saved values.
    /// </summary>
    public void Awake()
    {

        // odelaa is checked first, so if both keys hold 1 the suit wins. With neither key set,
        // Gasiodecu shows the suit and writes odelaa = 1 for the next launch.
        if (PlayerPrefs.GetInt("odelaa") == 1)
        {
            Odela();
        }
        else if (PlayerPrefs.GetInt("haljinee") == 1)
        {
            Haljine();
        }
        else
        {
            Gasiodecu();
        }
        // The counter runs only while the player has neither rated nor declined. From zero it goes
        // 1, 2, 3, so the prompt appears on the third launch. RateLater later stores -2, which
        // pushes the next prompt to the fifth launch after that (-1, 0, 1, 2, 3).
        if (PlayerPrefs.GetInt("rated") == 0 && PlayerPrefs.GetInt("dontRate") == 0)
        {
            int totalStarts = PlayerPrefs.GetInt("totalStarts");
            totalStarts++;
            if (totalStarts >= 3)
            {
                // The character stays hidden while the prompt is up; Rate, RateLater and DontRate
                // each show it again.
                Character.SetActive(false);

                rateMenu.SetActive(true);
                NextItem_func();
                // This reset is stored by the SetInt below.
                totalStarts = 0;

            }

            PlayerPrefs.SetInt("totalStarts", totalStarts);
            PlayerPrefs.Save();

        }
       

        // PlayerPrefs.GetFloat returns 0 for a missing key, so a part whose colour was never saved
        // becomes (0,0,0,0), fully transparent black. The keys are the material name followed by
        // sminkar, sminkag, sminkab and sminkaalpha.
        levooko.color = new Color(PlayerPrefs.GetFloat(levooko.name+"sminkar"), PlayerPrefs.GetFloat(levooko.name + "sminkag"), PlayerPrefs.GetFloat(levooko.name + "sminkab"), PlayerPrefs.GetFloat(levooko.name + "sminkaalpha"));
        desnooko.color = new Color(PlayerPrefs.GetFloat(desnooko.name + "sminkar"), PlayerPrefs.GetFloat(desnooko.name + "sminkag"), PlayerPrefs.GetFloat(desnooko.name + "sminkab"), PlayerPrefs.GetFloat(desnooko.name + "sminkaalpha"));
        desniobraz.color = new Color(PlayerPrefs.GetFloat(desniobraz.name + "sminkar"), PlayerPrefs.GetFloat(desniobraz.name + "sminkag"), PlayerPrefs.GetFloat(desniobraz.name + "sminkab"), PlayerPrefs.GetFloat(desniobraz.name + "sminkaalpha"));
        leviobraz.color = new Color(PlayerPrefs.GetFloat(leviobraz.name + "sminkar"), PlayerPrefs.GetFloat(leviobraz.name + "sminkag"), PlayerPrefs.GetFloat(leviobraz.name + "sminkab"), PlayerPrefs.GetFloat(leviobraz.name + "sminkaalpha"));
        usta.color = new Color(PlayerPrefs.GetFloat(usta.name + "sminkar"), PlayerPrefs.GetFloat(usta.name + "sminkag"), PlayerPrefs.GetFloat(usta.name + "sminkab"), PlayerPrefs.GetFloat(usta.name + "sminkaalpha"));
    }


    /// <summary>
    /// Steps one room to the left through the cycle living room, bedroom, WC, kitchen, the reverse
    /// of ChangeRoomR. The first active room in the test order decides. If none of the four is
    /// active (gym, supermarket, dressing room), nothing happens.
    /// </summary>
    public void ChangeRoomL()
    {
        if (livingRoom.activeInHierarchy)
        {
            goToBedRoom();
        }
        else if (Kitchen.activeInHierarchy)
        {
            goToLivingRoom();
        }
        else if (WC.activeInHierarchy)
        {
            goToKitchen();
        }
        else if (BedRoom.activeInHierarchy)
        {
            goToWC();
        }
    }
    /// <summary>
    /// Steps one room to the right: living room to kitchen to WC to bedroom, then back to the
    /// living room; it does nothing outside these four rooms.
    /// </summary>
    public void ChangeRoomR()
    {
        if (livingRoom.activeInHierarchy)
        {
            goToKitchen();
        }
        else if (Kitchen.activeInHierarchy)
        {
            goToWC();
        }
        else if (WC.activeInHierarchy)
        {
            goToBedRoom();
        }
        else if (BedRoom.activeInHierarchy)
        {
            goToLivingRoom();
        }
    }
    /// <summary>
    /// Shows the dress and hides the suit, keeping the two fields and the two PlayerPrefs keys
    /// exclusive (one 1, the other 0). PlayerPrefs.Save is not called here.
    /// </summary>
    public void Haljine()
    {
        haljina.SetActive(true);
        odelo.SetActive(false);
        odelaa = 0;
        haljinee = 1;
        PlayerPrefs.SetInt("odelaa", 0);
        PlayerPrefs.SetInt("haljinee", 1);
    }
    public void Odela()
    {
        haljina.SetActive(false);
        odelo.SetActive(true);
        odelaa = 1;
        haljinee = 0;
        PlayerPrefs.SetInt("odelaa", 1);
        PlayerPrefs.SetInt("haljinee", 0);
    }
    /// <summary>
    /// Same result as Odela on screen and in PlayerPrefs, but it leaves the odelaa and haljinee
    /// fields unchanged.
    /// </summary>
    public void Gasiodecu()
    {
        haljina.SetActive(false);
        odelo.SetActive(true);
        PlayerPrefs.SetInt("odelaa", 1);
        PlayerPrefs.SetInt("haljinee", 0);
    
    }
    /// <summary>
    /// Outside the editor, calls a Java method named Rate on the current Android activity, obtained
    /// through UnityPlayer.currentActivity, passing an empty string; the using blocks dispose both
    /// JNI references. It then restores the character at the pause spot and sets rated, which stops
    /// Awake's counter on every later launch.
    /// </summary>
    public void Rate()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("Rate", string.Empty);
                }
            }
        }

        Character.SetActive(true);
        Character.transform.position = PausePosition;
        Managers.Player.anim.Play("Settings");
        rateMenu.SetActive(false);
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        PlayerPrefs.SetInt("rated", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Awake has already saved totalStarts as 0 before this runs; this overwrites it with -2 and
    /// sets neither rated nor dontRate, so counting continues.
    /// </summary>
    public void RateLater()
    {
        Character.SetActive(true);
        rateMenu.SetActive(false);
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        PlayerPrefs.SetInt("totalStarts", -2);
    }

    /// <summary>
    /// Sets dontRate, so Awake skips the launch counter on every later start.
    /// </summary>
    public void DontRate()
    {
        Character.SetActive(true);
        rateMenu.SetActive(false);
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        PlayerPrefs.SetInt("dontRate", 1);
    }

    /// <summary>
    /// Hidden while showering; CloseShower and goToWC show it again.
    /// </summary>
    public GameObject Kape;
    /// <summary>
    /// In-memory copies of the outfit flags, written by Odela and Haljine only.
    /// </summary>
    public int odelaa;
    public int haljinee;

    public GameObject effectswitch;
    /// <summary>
    /// Four room markers switched one-hot: pr with the living room, dr with the kitchen, tr with
    /// the WC and ce with the bedroom. The gym, supermarket and dressing room leave them as they
    /// were.
    /// </summary>
    public GameObject pr;
    public GameObject dr;
    public GameObject tr;
    public GameObject ce;

    private bool after;




    /// <summary>
    /// Loads the scene at build index 7 through the legacy Application.LoadLevel call. That unloads
    /// this scene, so OnDisable runs and saves the room first.
    /// </summary>
    public void gotosminka()
    {
        Application.LoadLevel(7);
    }
    /// <summary>
    /// Puts the pet into the shower view. It raises animator layer 3, hides the WC camera and soap
    /// image, moves the pet to the shower pose and leaves only the head collider active.
    /// CloseShower reverses each of these steps.
    /// </summary>
    public void gotoshower()
    {
        Kape.SetActive(false);
        _anim.SetLayerWeight(3, 100);
        kapljice.SetActive(false);
       wccamera.SetActive(false);
        
        sapunicaslika.SetActive(false);
        _anim.Play("Bathingiddle");
        Showersoba.SetActive(true);
        HudIkoniceDole.SetActive(false);
        ArrangeIcon.SetActive(false);
        svetlokada.SetActive(false);
        Character.transform.position = showerpos;
        Character.transform.localScale = showerscale;
        Character.transform.rotation = Quaternion.Euler(showerrot);
        playCollider.SetActive(false);
        headCollider.SetActive(true);
        handColliderLeft.SetActive(false);
        handColliderRight.SetActive(false);
        footCollider.SetActive(false);
        RepCollider.SetActive(false);
        eatCollider.SetActive(false);

    }
    /// <summary>
    /// Also called by goToWC and by the Escape pause, so it runs even when no shower is open. It
    /// always ends with the pet at the WC pose and every touch collider enabled, the eat collider
    /// included.
    /// </summary>
    public void CloseShower()
    {
      
        Kape.SetActive(true);
        _anim.SetLayerWeight(3, 0);
        kapljice.SetActive(false);
        wccamera.SetActive(true);
        _anim.Play("1_Idle");
       
        sapunicaslika.SetActive(false);
        Showersoba.SetActive(false);
        HudIkoniceDole.SetActive(true);
        ArrangeIcon.SetActive(true);
        DestroySapunica();
        playCollider.SetActive(true);
        headCollider.SetActive(true);
        handColliderLeft.SetActive(true);
        handColliderRight.SetActive(true);
        footCollider.SetActive(true);
        RepCollider.SetActive(true);
        eatCollider.SetActive(true);
        Character.transform.position = CharacterWCPostion;
        Character.transform.localScale = CharacterWCScale;
        Character.transform.rotation = Quaternion.Euler(CharacterWCRotation);
        // The low-need light comes back only at wc 20 or below and outside arrangement mode, the
        // same test goToWC uses.
        if(Managers.Player.wc.value <=20 && !Managers.Arrangement.isActiveArrangment)
        svetlokada.SetActive(true);
    }
    /// <summary>
    /// Started by name, so StopCoroutine("prsni") can stop it. Each call starts a new run, and an
    /// earlier run still hides the drops when its own 3 s are up.
    /// </summary>
    public void Kapljicee()
    {
        StartCoroutine("prsni");
       
    }

   public IEnumerator prsni()
    {
        kapljice.SetActive(true);
        yield return new WaitForSeconds(3f);
        kapljice.SetActive(false);
    }

    /// <summary>
    /// _anim is assigned only here. goToLivingRoom, goToKitchen, goToWC, goToBedRoom, gotoshower,
    /// CloseShower, NoQuit and the Escape pause all use it, so Startup must run before any of them.
    /// </summary>
    public void Startup()
    {
        QuitPanel.SetActive(false);
        // Startup leaves room state to LoadLastRoom; this default canvas holds until a room method
        // replaces it.
        currentArrangementCanvas = livingRoomArrangementCanvas;
        _anim = Managers.Player.anim;
        status = ManagerStatus.Started;
        LoadName();
    }

   /// <summary>
   /// This overwrites the parameter with constants, so the first branch never runs. Emission is
   /// always switched on, whatever is passed in.
   /// </summary>
   public void Partikal(bool after)
    {

        after = false;
        if (after)
        { 
        After.enableEmission = false;
        }


        else
        {
            after = true;
            if (after)
            {

                After.enableEmission = true;
            }
        }
    }

    /// <summary>
    /// Runs every frame, so the Escape checks in ButtonFunctions see each frame's key state.
    /// </summary>
    public void Update()
    {
        ButtonFunctions();
    }
    /// <summary>
    /// The room restore is deferred by 0.1 s. Gift is shown only when adsUnity.IMA_rewardVideo is
    /// true; Exit repeats the same test.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(LoadLastRoom1(0.1f));
        if(!adsUnity.IMA_rewardVideo)
        {
            Gift.SetActive(false);

        }
        else
        {
            Gift.SetActive(true);
        }

    }

    /// <summary>
    /// On regaining focus, restores the saved room and restarts the sleep effect. On losing focus,
    /// stops effects, saves the room and sets firstLaunch, so the next LoadLastRoom uses the saved
    /// room.
    /// </summary>
    public void OnApplicationFocus(bool focus)
    {

        if (focus == true)
        {
            // Waith calls StartZ after the delay, which starts the repeating Slip only if the pet
            // is asleep, the bedroom is active and sleep is below 100. Because the coroutine
            // yields first, LoadLastRoom below runs before StartZ.
            StartCoroutine(Waith(0.0001f));


            LoadLastRoom();
            // After LoadLastRoom has set the icons for the room, this hides them again when
            // arrangement mode is on, or when the wardrobe is open with the minigame panel
            // showing, and sets BobVolume to -80.
            if (Managers.Arrangement.isActiveArrangment || (Managers.Wardrobe.isActiveWarderobe && Managers.Room.MiniGamePanel.activeInHierarchy))
            {
                WarderobeIcon.SetActive(false);
                Open.SetActive(false);
                ArrangeIcon.SetActive(false);
                GoToGymIcon.SetActive(false);
                Guitar.SetActive(false);
                Play.SetActive(false);
                Managers.Player.anim.Play("Settings");
                Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
            }

           
        }

       
        if (focus == false)
        {
            if(Managers.Arrangement.isActiveArrangment)
            {
                ArrangeIcon.SetActive(false);
                livingRoomArrangementCanvas.SetActive(false);
                BedRoomArrangementCanvas.SetActive(false);
                KitchenArrangementCanvas.SetActive(false);
                WarderobeCanvas.SetActive(false);
                WCArrangementCanvas.SetActive(false);
            }
            // Cancel stops every Invoke on this component, including the repeating Slip;
            // DestroyZEf then removes any ZZZ objects already spawned.
            Cancel();
            DestroyZEf();
            SaveLastRoom();
    
            // firstLaunch is written only here and in OnDisable; until one of them runs,
            // LoadLastRoom keeps taking its first-run path.
            PlayerPrefs.SetInt("firstLaunch", 1);
            PlayerPrefs.Save();
            // The curtain is always left open when focus is lost.
            Zavesa.transform.position = ZavesaOtvorena.position;

            Managers.Player.anim.Play("Settings");
        }
    }

    /// <summary>
    /// Same save steps as losing focus: stop invokes, clear ZZZ objects, persist the room and
    /// firstLaunch, then flush PlayerPrefs to disk.
    /// </summary>
    void OnDisable()
    {
        Cancel();
        DestroyZEf();
    
        SaveLastRoom();
        PlayerPrefs.SetInt("firstLaunch", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Without firstLaunch, sets up the living room directly and saves it, skipping the ads, sound
    /// and icon steps of goToLivingRoom. Otherwise it replays the saved room through that room's
    /// method, so all its side effects run.
    /// </summary>
    public void LoadLastRoom()
    {
        


        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            Character.SetActive(true);
            Character.transform.position = CharacterLivingRoomPostion;
            Character.transform.localScale = CharacterLivingRoomScale;
            Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);


            livingRoom.SetActive(true);
            Kitchen.SetActive(false);
            WC.SetActive(false);
            BedRoom.SetActive(false);
            playprocenat.SetActive(true);
            eatprocenat.SetActive(false);
            wcprocenat.SetActive(false);
            sleepprocenat.SetActive(false);
            playHighLight.SetActive(true);
            eatHighLight.SetActive(false);
            wcHighLight.SetActive(false);
            sleepHighLight.SetActive(false);
            currentArrangementCanvas = livingRoomArrangementCanvas;
            lastLoadedRoom = Rooms.LivingRoom;
            SaveLastRoom();
        }
        else
        {
            // A missing key reads as 0, which is LivingRoom. Presvlacenje (5) has no case and,
            // like any out-of-range number, falls to default. gotoPresvlacenje saves
            // lastLoadedRoom unchanged, so it never stores 5 itself.
            lastLoadedRoom = (Rooms)PlayerPrefs.GetInt("lastLoadedRoom");
            switch (lastLoadedRoom)
            {
                case Rooms.LivingRoom:
                    goToLivingRoom();
                    break;
                case Rooms.Kitchen:
                    goToKitchen();
                    break;
                case Rooms.WC:
                    goToWC();
                    break;
                case Rooms.BedRoom:
                    goToBedRoom();
                    break;
              
                case Rooms.GymRoom:
                    goToGym();
                    break;
                case Rooms.Supermarket:
                    goToSupermarket();
                    break;
                default:
                    goToLivingRoom();
                    break;
            }
        }
    }
    /// <summary>
    /// Writes and flushes at once, so every room change costs a PlayerPrefs.Save.
    /// </summary>
    public  void SaveLastRoom()
    {
        PlayerPrefs.SetInt("lastLoadedRoom", (int)lastLoadedRoom);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Called from LoadLastRoom, ChangeRoomL/R and NoQuit. The steps before the OpenPause test run
    /// even while paused: ads, arrangement panels, name reload, soap and ZZZ cleanup. The room swap
    /// and the save run only when not paused and the pet is not on the toilet.
    /// </summary>
    public void goToLivingRoom()
    {
      
        _anim.SetLayerWeight(3, 0);

        
        pr.SetActive(true);
        dr.SetActive(false);
        tr.SetActive(false);
        ce.SetActive(false);

        pada = false;
        adsUnity.ShowInterstitial();
         Shadows.SetActive(true);
        
        Managers.Arrangement.Beloafter.SetActive(false);
        Managers.Arrangement.Speeduppanel.SetActive(false);
        Managers.Arrangement.ThanksForWatching.SetActive(false);

        Managers.Arrangement.Speedup.SetActive(false);
        adsUnity.ShowBanner();
        
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        // The current CharacterName is the fallback, so with no saved name the field keeps its
        // value.
        CharacterName = PlayerPrefs.GetString("CharacterName", CharacterName);
        CharacterNameTextField.text = CharacterName;
        DestroySapunica();
        minigamehud.SetActive(true);

        // When the pet is asleep, an active object named LampScript must exist, because
        // GameObject.Find returns null otherwise and the Toggle message is sent to the result.
        if (!Managers.Player.isAwake)
        {
            GameObject.Find("LampScript").SendMessage("Toggle");
        }

        PresvlacenjeRoom.SetActive(false);
        HudIkoniceDole.SetActive(true);
        MicObject.SetActive(true);
        if (Managers.Player.isAwake)
        {
            // Empty Iddle plays only when all four needs are exactly 0; otherwise the running
            // animation is left as it is.
            if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
            {
                Managers.Player.anim.Play("Empty Iddle");
            }
        }
        else if (!Managers.Player.isAwake)
        {
            Managers.Player.anim.Play("Sleep");
        }
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
        DestroyZEf();
        Cancel();
        TrakaIcon.SetActive(false);
        TegoviIcon.SetActive(false);
        SleepPotion.SetActive(false);
        GoToGymIcon.SetActive(true);
        if (!OpenPause)
        {
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            GlobalAudioSource.volume = 0.5f;

            // While the pet is on the toilet (numberTwo), the room objects, icons and
            // lastLoadedRoom stay as they were.
            if (!Managers.Player.wc.numberTwo)
            {
                Play.SetActive(true);
                Guitar.SetActive(true);
                ArrangeIcon.SetActive(false);
                WarderobeIcon.SetActive(true);
                Open.SetActive(true);
                ShowerEffect.SetActive(false);
                Managers.Arrangement.sapunn.enabled = false;
                playCollider.SetActive(true);
                headCollider.SetActive(true);
                handColliderLeft.SetActive(true);
                handColliderRight.SetActive(true);
                footCollider.SetActive(true);
                RepCollider.SetActive(true);
                eatCollider.SetActive(false);
                HUD.SetActive(true);
                // Asleep: every action icon is hidden and the pet is parked at PausePosition. Its
                // scale is not touched on this path.
                if (!Managers.Player.isAwake)
                {
                    
                    Play.SetActive(false);
                    Guitar.SetActive(false);
                    ArrangeIcon.SetActive(false);
                    WarderobeIcon.SetActive(false);
                    Open.SetActive(false);
                    GoToGymIcon.SetActive(false);
                    Character.transform.position = PausePosition;
                    Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
                }
                else
                {
                    Play.SetActive(true);
                    Guitar.SetActive(true);
                    ArrangeIcon.SetActive(true);
                    WarderobeIcon.SetActive(true);
                    Open.SetActive(true);
                    GoToGymIcon.SetActive(true);
                    Character.transform.position = CharacterLivingRoomPostion;
                    Character.transform.localScale = CharacterLivingRoomScale;
                    Character.transform.rotation = Quaternion.Euler(CharacterLivingRoomRotation);
                }
                livingRoom.SetActive(true);
                Kitchen.SetActive(false);
                WC.SetActive(false);
                PresvlacenjeRoom.SetActive(false);
                BedRoom.SetActive(false);
                Supermarket.SetActive(false);
                Gym.SetActive(false);
                playprocenat.SetActive(true);
                eatprocenat.SetActive(false);
                wcprocenat.SetActive(false);
                sleepprocenat.SetActive(false);
                playHighLight.SetActive(true);
                eatHighLight.SetActive(false);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(false);
                currentArrangementCanvas = livingRoomArrangementCanvas;
                lastLoadedRoom = Rooms.LivingRoom;
                isInBedRoom = false;
                SaveLastRoom();

                // Play is this room's need, so its button is the one turned off.
                PlayButton.interactable = false;
                SleepButton.interactable = true;
                WcButton.interactable = true;
                EatButton.interactable = true;
            }
        }
        // Re-enabled even when paused; KonzolaGasi and the Escape pause are what turn it off.
        konzola.enabled = true;


     

      
    }
    /// <summary>
    /// Stores the field text without PlayerPrefs.Save; it is flushed by the next Save call, such as
    /// the one in SaveLastRoom.
    /// </summary>
    public void SaveName()
    {
        PlayerPrefs.SetString("CharacterName", CharacterNameTextField.text);
    }
    public void KonzolaGasi()
    {
        konzola.enabled = false;
    }
    public void KonzolaPali()
    {
        konzola.enabled = true;
    }
    public void LoadName()
    {
        CharacterName = PlayerPrefs.GetString("CharacterName", CharacterName);
        CharacterNameTextField.text = CharacterName;
    }

    /// <summary>
    /// Unlike the living room, the pose is applied before the OpenPause test, so a paused call
    /// still moves the pet. The inventory rebuild and room swap need both no pause and no
    /// numberTwo.
    /// </summary>
    public void goToKitchen()
    {

   
        pr.SetActive(false);
        dr.SetActive(true);
        tr.SetActive(false);
        ce.SetActive(false);
        // Layer 3 is raised here and in the bedroom, and set to 0 in the living room and the WC.
        _anim.SetLayerWeight(3, 100);
        Managers.Player.anim.Play("1_Idle");
        pada = false;
        Shadows.SetActive(false);
        Managers.Arrangement.Beloafter.SetActive(false);
        Managers.Arrangement.Speeduppanel.SetActive(false);
        Managers.Arrangement.ThanksForWatching.SetActive(false);

        Managers.Arrangement.Speedup.SetActive(false);
        adsUnity.ShowBanner();
        adsUnity.ShowInterstitial();
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        DestroySapunica();
        if (!Managers.Player.isAwake)
        {
            GameObject.Find("LampScript").SendMessage("Toggle");
        }

        PresvlacenjeRoom.SetActive(false);
        HudIkoniceDole.SetActive(true);
        // The mic object stays on only in the living room; every other room method turns it off.
        MicObject.SetActive(false);
        if (Managers.Player.isAwake)
        {
            if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
            {
                Managers.Player.anim.Play("Empty Iddle");
            }
        }
        else if (!Managers.Player.isAwake)
        {
            Managers.Player.anim.Play("Sleep");
        }
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
        SleepPotion.SetActive(false);
        DestroyZEf();
        Cancel();
        GoToGymIcon.SetActive(false);
        TrakaIcon.SetActive(false);
        TegoviIcon.SetActive(false);
        minigamehud.SetActive(false);
        if (!Managers.Player.isAwake)
        {
            ArrangeIcon.SetActive(false);
            Character.transform.position = PausePosition;
        }
        else
        {
            ArrangeIcon.SetActive(true);
            Character.transform.position = CharacterKitchenPostion;
            Character.transform.localScale = CharacterKithchenScale;
            Character.transform.rotation = Quaternion.Euler(CharacterKitchenRotation);
        }
        if (!OpenPause)
        {
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            GlobalAudioSource.volume = 0.5f;
            if (!Managers.Player.wc.numberTwo)
            {
                
                Play.SetActive(false);
                Guitar.SetActive(false);
                WarderobeIcon.SetActive(false);
                Open.SetActive(false);
                playCollider.SetActive(true);
                headCollider.SetActive(true);
                handColliderLeft.SetActive(true);
                handColliderRight.SetActive(true);
                footCollider.SetActive(true);
                RepCollider.SetActive(true);
                eatCollider.SetActive(true);
                HUD.SetActive(true);
                livingRoom.SetActive(false);
                Kitchen.SetActive(true);
                WC.SetActive(false);
                BedRoom.SetActive(false);
                Supermarket.SetActive(false);
                Gym.SetActive(false);
                playprocenat.SetActive(false);
                eatprocenat.SetActive(true);
                wcprocenat.SetActive(false);
                sleepprocenat.SetActive(false);
                playHighLight.SetActive(false);
                eatHighLight.SetActive(true);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(false);
                currentArrangementCanvas = KitchenArrangementCanvas;
                // Must be read before lastLoadedRoom is overwritten below. A return from the
                // supermarket, for example through Escape and WaithSupermarket, destroys the food
                // still in the cart.
                if (lastLoadedRoom == Rooms.Supermarket)
                {
                    Managers.FoodShelf.DestroyFoodFromCart();
                }

                // The inventory is rebuilt on each visit: containers hidden, old item objects
                // deleted, then new ones instantiated. Keep the delete before the instantiate.
                Managers.Inventory.HideFoodContainers();

                Managers.Inventory.DeleteItems();
                Managers.Inventory.InstantiateItem();
                ShowerEffect.SetActive(false);
                lastLoadedRoom = Rooms.Kitchen;
                isInBedRoom = false;
                SaveLastRoom();
               
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = true;

                EatButton.interactable = false;
            
            }
        }


    }
    /// <summary>
    /// Runs once per WC entry. Emission is off for 1 s, then turns on only if base layer 0 is in
    /// one of the three named bathing states at that moment; it is not checked again later.
    /// </summary>
    public IEnumerator check()
    {
        After.enableEmission = false;
      

        yield return new WaitForSeconds(1f);
        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Bathing Iddle") || Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Bathing end") || Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Shake"))
        {
            After.enableEmission = true;
        }
        else
        {
            After.enableEmission = false;
        }

       

    }
    /// <summary>
    /// CloseShower runs first, so an open shower is closed and the pet reset to the WC pose before
    /// the need-dependent setup below.
    /// </summary>
    public void goToWC()
    {
        Kape.SetActive(true);
        pr.SetActive(false);
        dr.SetActive(false);
        tr.SetActive(true);
        ce.SetActive(false);

        // Low-need light, for example wc 15 shows it and wc 21 hides it; arrangement mode always
        // hides it.
        if (Managers.Player.wc.value <= 20 && !Managers.Arrangement.isActiveArrangment)
        {
            svetlokada.SetActive(true);
        }
        else
        {
            svetlokada.SetActive(false);
        }

        CloseShower();
        _anim.SetLayerWeight(3, 0);
        pada = false;
        adsUnity.ShowInterstitial();
         Shadows.SetActive(false);
        Managers.Arrangement.Beloafter.SetActive(false);
        Managers.Arrangement.Speeduppanel.SetActive(false);
        Managers.Arrangement.ThanksForWatching.SetActive(false);

        Managers.Arrangement.Speedup.SetActive(false);
        adsUnity.ShowBanner();
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        // Started by name; entering the WC twice within 1 s runs two copies.
        StartCoroutine("check");


        after = false;
        if (Managers.Arrangement.isActiveArrangment)
        {
            Managers.Player.anim.Play("Settings");
            after = false;
        }


        if (!Managers.Player.isAwake)
        {
            GameObject.Find("LampScript").SendMessage("Toggle");
        }
        PresvlacenjeRoom.SetActive(false);
        HudIkoniceDole.SetActive(true);
        MicObject.SetActive(false);
        if (Managers.Player.isAwake)
        {
            if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
            {
                Managers.Player.anim.Play("Empty Iddle");
            }
        }
        else if (!Managers.Player.isAwake)
        {
            Managers.Player.anim.Play("Sleep");
        }
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
        SleepPotion.SetActive(false);
        DestroyZEf();
        GoToGymIcon.SetActive(false);
        Cancel();
        TrakaIcon.SetActive(false);
        TegoviIcon.SetActive(false);
        minigamehud.SetActive(false);
        if (!OpenPause)
        {
     
            // On the toilet, only the icon hiding and the room sound are skipped. Unlike the other
            // rooms, the collider, pose and room-swap steps below still run.
            if (!Managers.Player.wc.numberTwo)
            {
                Managers.Arrangement.Speeduppanel.SetActive(false);
                Managers.Arrangement.ThanksForWatching.SetActive(false);
                Managers.Arrangement.Speedup.SetActive(false);
                Play.SetActive(false);
                Managers.Arrangement.sapunn.enabled = false;
                Guitar.SetActive(false);
                WarderobeIcon.SetActive(false);
                ArrangeIcon.SetActive(false);
                Open.SetActive(false);
               
                GlobalAudioSource.clip = NexTRoom;
                GlobalAudioSource.Play();
                GlobalAudioSource.volume = 0.5f;
            }
            playCollider.SetActive(true);
            headCollider.SetActive(true);
            handColliderLeft.SetActive(true);
            handColliderRight.SetActive(true);
            footCollider.SetActive(true);
            RepCollider.SetActive(true);
            eatCollider.SetActive(false);
            HUD.SetActive(true);
            // Awake pets at wc 30 or above: curtain opened, door collider and soap enabled, shower
            // shown.
            if (Managers.Player.wc.value >= 30 && Managers.Player.isAwake)
            {
                print("1_ovde");
                Zavesa.transform.position = ZavesaOtvorena.position;
                ArrangeIcon.SetActive(true);
                vrata.enabled = true;
                Managers.Arrangement.sapunn.enabled = true;
                Shower.SetActive(true);
                Character.transform.position = CharacterWCPostion;
                Character.transform.localScale = CharacterWCScale;
                Character.transform.rotation = Quaternion.Euler(CharacterWCRotation);
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = false;
                EatButton.interactable = true;
            }
            // Covers awake pets at wc 30 or below, so exactly 30 runs both blocks, with the same
            // pose and buttons as the result. After both moves the curtain sits at the open
            // marker. The else-if below belongs to this test only; since both blocks need isAwake,
            // it catches every sleeping pet.
            if (Managers.Player.wc.value <= 30 && Managers.Player.isAwake)
            {
                Zavesa.transform.position = ZavesaZatvorena.position;
                Shadows.SetActive(false);
                Zavesa.transform.position = ZavesaOtvorena.position;



                ArrangeIcon.SetActive(true);
                vrata.enabled = true;
                Managers.Arrangement.sapunn.enabled = true;
                Shower.SetActive(true);
                Character.transform.position = CharacterWCPostion;
                Character.transform.localScale = CharacterWCScale;
                Character.transform.rotation = Quaternion.Euler(CharacterWCRotation);

                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = false;
                EatButton.interactable = true;
            }
          
            else if (!Managers.Player.isAwake)
            {
                
                ArrangeIcon.SetActive(false);
                Character.transform.position = PausePosition;
                
            }
           
            livingRoom.SetActive(false);
            Kitchen.SetActive(false);
            WC.SetActive(true);
            BedRoom.SetActive(false);
            Supermarket.SetActive(false);
            Gym.SetActive(false);
            playprocenat.SetActive(false);
            eatprocenat.SetActive(false);
            wcprocenat.SetActive(true);
            sleepprocenat.SetActive(false);
            playHighLight.SetActive(false);
            eatHighLight.SetActive(false);
            wcHighLight.SetActive(true);
            sleepHighLight.SetActive(false);
            currentArrangementCanvas = WCArrangementCanvas;
            lastLoadedRoom = Rooms.WC;
            isInBedRoom = false;
            SaveLastRoom();
        
            DestroyZEf();
            Cancel();
        }
    }

    /// <summary>
    /// The pose, cleanup and lamp steps before the test always run. The main block runs only when
    /// not paused and the bedroom is not already active, so a call from inside the bedroom only
    /// repositions the pet.
    /// </summary>
    public void goToBedRoom()
    {
    
        pr.SetActive(false);
        dr.SetActive(false);
        tr.SetActive(false);
        ce.SetActive(true);
        _anim.SetLayerWeight(3, 100);
        pada = false;
        adsUnity.ShowInterstitial();
         Shadows.SetActive(false);
        
        adsUnity.ShowBanner();
        


        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);

        // The switch button is made interactable here and nowhere else in this class.
        Prekidac.interactable = true;
        DestroySapunica();
        minigamehud.SetActive(false);


        if (!Managers.Player.isAwake)
        {
            GameObject.Find("LampScript").SendMessage("Toggle");
        }

        PresvlacenjeRoom.SetActive(false);
        HudIkoniceDole.SetActive(true);
        MicObject.SetActive(false);
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
        SleepPotion.SetActive(false);
        DestroyZEf();
        Cancel();
        GoToGymIcon.SetActive(false);
        TrakaIcon.SetActive(false);
        TegoviIcon.SetActive(false); 
        Character.transform.position = CharacterBedRoomPostion;
        Character.transform.localScale = CharacterBedRoomScale;
        Character.transform.rotation = Quaternion.Euler(CharacterBedRoomRotation);


        if (!OpenPause && !BedRoom.activeInHierarchy)
        {
            if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
            {
                Managers.Player.anim.Play("Empty Iddle");
            }
            DestroyZEf();
            Cancel();
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            GlobalAudioSource.volume = 0.5f;
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
            if (!Managers.Player.wc.numberTwo)
            {
                Play.SetActive(false);
                Guitar.SetActive(false);
                // Awake: the pet is shown with the arrange icon, or parked at PausePosition when
                // arranging.
                if (Managers.Player.isAwake)
                {
                    if (!Managers.Arrangement.isActiveArrangment)
                    {
                        Character.SetActive(true);
                        ArrangeIcon.SetActive(true);
                    }
                    else
                    {
                        Character.transform.position = PausePosition;
                        ArrangeIcon.SetActive(false);
                    }

                    Managers.Player.anim.Play("1_Idle");
                    DestroyZEf();
                    Cancel();
                }
                else if (!Managers.Player.isAwake)
                {
                    // Asleep and not arranging: Waith calls StartZ after 1 s. By then the bedroom
                    // is active (set below in this same call), so the ZZZ loop starts if sleep is
                    // under 100. When arranging, the pet is hidden and loops are cleared instead.
                    if (!Managers.Arrangement.isActiveArrangment)
                    {
                        Character.SetActive(true);
                        StartCoroutine(Waith(1f));
                    }
                    else
                    {
                        Character.SetActive(false);
                 
                        DestroyZEf();
                        Cancel();
                    }

                    Managers.Player.anim.Play("Sleep");
                    ArrangeIcon.SetActive(false);
                }
                HUD.SetActive(true);
                // Only the head collider stays touchable in the bedroom.
                playCollider.SetActive(false);
                headCollider.SetActive(true);
                handColliderLeft.SetActive(false);
                handColliderRight.SetActive(false);
                footCollider.SetActive(false);
                RepCollider.SetActive(false);
                eatCollider.SetActive(false);
                livingRoom.SetActive(false);
                Kitchen.SetActive(false);
                WC.SetActive(false);
                BedRoom.SetActive(true);
                Supermarket.SetActive(false);
                Gym.SetActive(false);
                playprocenat.SetActive(false);
                eatprocenat.SetActive(false);
                wcprocenat.SetActive(false);
                sleepprocenat.SetActive(true);
                playHighLight.SetActive(false);
                eatHighLight.SetActive(false);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(true);
                currentArrangementCanvas = BedRoomArrangementCanvas;
                lastLoadedRoom = Rooms.BedRoom;
                isInBedRoom = true;
                ShowerEffect.SetActive(false);
                SaveLastRoom();

                PlayButton.interactable = true;
                SleepButton.interactable = false;
                WcButton.interactable = true;
                EatButton.interactable = true;
              

            }
        }


    }

    /// <summary>
    /// Sets no lamp toggle, animator layer or GlobalAudioSource volume. The clip therefore plays at
    /// whatever volume the last call left: 0.5 after a room change, 0.3 after NextItem_func.
    /// </summary>
    public void goToGym()
    {

       

        HudIkoniceDole.SetActive(true);
        MicObject.SetActive(false);

        GoToGymIcon.SetActive(false);
        DestroyZEf();
        Cancel();
        WarderobeIcon.SetActive(false);
        Open.SetActive(false);
        TrakaIcon.SetActive(true);
        TegoviIcon.SetActive(true);
        ArrangeIcon.SetActive(false);

        if (!OpenPause)
        {
            GlobalAudioSource.clip = NexTRoom;
            GlobalAudioSource.Play();
            if (!Managers.Player.wc.numberTwo)
            {
                ArrangeIcon.SetActive(false);
                Play.SetActive(false);
                Guitar.SetActive(false);
                WarderobeIcon.SetActive(false);
                Open.SetActive(false);
                // The pet is shown only when awake and not arranging; otherwise it is hidden, yet
                // it is still moved to GymRPosition below.
                if (Managers.Player.isAwake && !Managers.Arrangement.isActiveArrangment)
                {
                    // When all needs are zero, "Empty Iddle" plays instead of "1_Idle".
                    if (Managers.Player.play.value == 0 && Managers.Player.eat.value == 0 && Managers.Player.wc.value == 0 && Managers.Player.sleep.value == 0)
                    {
                        Managers.Player.anim.Play("Empty Iddle");
                        Character.SetActive(true);
                    }
                    else
                    {
                        Character.SetActive(true);
                    Managers.Player.anim.Play("1_Idle");
                    }
                }
                else
                {
                    Character.SetActive(false);
                }
                playCollider.SetActive(true);
                headCollider.SetActive(true);
                handColliderLeft.SetActive(true);
                handColliderRight.SetActive(true);
                footCollider.SetActive(true);
                RepCollider.SetActive(true);
                eatCollider.SetActive(false);
                HUD.SetActive(true);
                Character.transform.position = GymRPosition;
                Character.transform.rotation = Quaternion.Euler(GymRotation);

                livingRoom.SetActive(false);
                Kitchen.SetActive(false);
                WC.SetActive(false);
                BedRoom.SetActive(false);
                Supermarket.SetActive(false);
                Gym.SetActive(true);
                playHighLight.SetActive(false);
                eatHighLight.SetActive(false);
                wcHighLight.SetActive(false);
                sleepHighLight.SetActive(false);
                GymLight.SetActive(true);
                playprocenat.SetActive(false);
                eatprocenat.SetActive(false);
                wcprocenat.SetActive(false);
                sleepprocenat.SetActive(false);
                currentArrangementCanvas = GymArrangmentCanvas;
                ShowerEffect.SetActive(false);
                lastLoadedRoom = Rooms.GymRoom;
                isInBedRoom = false;
                SaveLastRoom();
                PlayButton.interactable = true;
                SleepButton.interactable = true;
                WcButton.interactable = true;
                EatButton.interactable = true;
                ArrangeIcon.SetActive(false);
            }
        }

    }

        /// <summary>
        /// Hides soap spheres rather than destroying them: each object tagged sope-sphere has its
        /// MeshRenderer and BoxCollider disabled, so each must carry both components.
        /// FindGameObjectsWithTag returns only active objects.
        /// </summary>
        public void DestroySapunica()
    {
       
        GameObject[] sapunica = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject sape1 in sapunica)
        {
            sape1.GetComponent<MeshRenderer>().enabled = false;
            sape1.GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Dressing-room view: banner hidden, every touch collider off, every room object off.
    /// OpenPause is not checked. lastLoadedRoom is not changed, so SaveLastRoom stores the previous
    /// room and a restart returns there.
    /// </summary>
    public void gotoPresvlacenje()
    {
        Shadows.SetActive(false);
        adsUnity.HideBanner();
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        MicObject.SetActive(false);
        minigamehud.SetActive(false);

        GoToGymIcon.SetActive(false);
        DestroyZEf();
        Cancel();
        WarderobeIcon.SetActive(false);
        Open.SetActive(false);
        ArrangeIcon.SetActive(false);
        playCollider.SetActive(false);
        headCollider.SetActive(false);
        handColliderLeft.SetActive(false);
        handColliderRight.SetActive(false);
        footCollider.SetActive(false);
        RepCollider.SetActive(false);
        eatCollider.SetActive(false);
        Character.transform.position = PresvlacenjePostion;
        Character.transform.rotation = Quaternion.Euler(PresvlacenjeRotation);
        Character.transform.localScale = PresvlacenjeScale;
    
        livingRoom.SetActive(false);
        Kitchen.SetActive(false);
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(false);
        Gym.SetActive(false);
        PresvlacenjeRoom.SetActive(true);
        playHighLight.SetActive(false);
        eatHighLight.SetActive(false);
        wcHighLight.SetActive(false);
        sleepHighLight.SetActive(false);
        GymLight.SetActive(true);
        playprocenat.SetActive(false);
        eatprocenat.SetActive(false);
        wcprocenat.SetActive(false);
        sleepprocenat.SetActive(false);
        ShowerEffect.SetActive(false);
        isInBedRoom = false;
        SaveLastRoom();
        ArrangeIcon.SetActive(false);

    }
    /// <summary>
    /// Sets BobVolume to -80, hides the HUD and activates the supermarket; the Kitchen and Gym
    /// objects are not switched here. lastLoadedRoom becomes Supermarket, which LoadLastRoom
    /// restores and which goToKitchen later uses to empty the cart.
    /// </summary>
    public void goToSupermarket()
    {
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
        GiftPanelsupermaket.SetActive(false);
        Tegovi1.SetActive(false);
        minigamehud.SetActive(false);
        Tegovi2.SetActive(false);
        GoToGymIcon.SetActive(false);
        TrakaIcon.SetActive(false);
        TegoviIcon.SetActive(false);
        SleepPotion.SetActive(false);
        Character.transform.position = CharacterSuperMarketPosition;
        HUD.SetActive(false);
        livingRoom.SetActive(false);
        Managers.Player.anim.Play("Settings");
        WC.SetActive(false);
        BedRoom.SetActive(false);
        Supermarket.SetActive(true);
      
        lastLoadedRoom = Rooms.Supermarket;
        isInBedRoom = false;
        SaveLastRoom();
       
        adsUnity.HideBanner();
    }
    /// <summary>
    /// Waits the given time, then runs StartZ, which decides again whether the sleep loop should
    /// run.
    /// </summary>
    public IEnumerator Waith(float time)
    {
        yield return new WaitForSeconds(time);
        StartZ();
    }
    /// <summary>
    /// Each call that passes the test adds another repeating Slip invoke, the first at once and
    /// then every 0.7 s; Cancel is the only thing here that stops them, and it stops all of them.
    /// </summary>
    public void StartZ()
    {
        if (!Managers.Player.isAwake && BedRoom.activeInHierarchy && Managers.Player.sleep.value < 100)
        {
            InvokeRepeating("Slip", 0f, 0.7f);
            
        }
        else
        {
            
            Cancel();
        }
    }
 

       
   
    

    public void Slip()
    {
      
      StartCoroutine(Instantiate(0f));

    }
    /// <summary>
    /// Destroys every active ZZZ-tagged object; Destroy takes effect at the end of the frame.
    /// </summary>
    public void DestroyZEf()
    {
        GameObject[] ZZZ = GameObject.FindGameObjectsWithTag("ZZZ");
        if (ZZZ != null)
        {
            foreach (GameObject zzz in ZZZ)
            {
                Destroy(zzz);

            }
        }
    }
    /// <summary>
    /// CancelInvoke with no arguments stops every Invoke on this MonoBehaviour, not only Slip.
    /// </summary>
    public void Cancel()
    {
        CancelInvoke();
    }
    IEnumerator Instantiate(float time)
    {

        
        yield return new WaitForSeconds(1f);
       
     
    }
    void FixedUpdate()
    {
       
    }

    /// <summary>
    /// Sets the volume to 0.3 before playing; the room methods later set 0.5 for their own clip.
    /// </summary>
    public void NextItem_func()
    {
        GlobalAudioSource.clip = NextItem;
        GlobalAudioSource.volume = 0.3f;
        GlobalAudioSource.Play();
    }

    /// <summary>
    /// Three Escape cases, tested in order: open the pause menu, leave the supermarket, or close
    /// the panel flagged by Ui.OpenPanel.
    /// </summary>
    public void ButtonFunctions()
    {

       

        // GetKey is true on every frame the key is held, so this block repeats and saves
        // PlayerPrefs and the inventory each frame until release. It is blocked while a minigame
        // panel, the supermarket, the Ui panel or the level-up canvas is open.
        if (Input.GetKey(KeyCode.Escape) && !MiniGames.OpenMiniPanel && !Supermarket.activeInHierarchy && !Ui.OpenPanel && !Managers.Level.levelUpCanvas.activeInHierarchy)
        {


            // Makes later room calls skip their room swap until NoQuit clears it.
            OpenPause = true;
            Play.SetActive(false);
            ArrangeIcon.SetActive(false);
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
            Guitar.SetActive(false);
            MicObject.SetActive(false);
            Volume.SetActive(false);
            TrakaIcon.SetActive(false);
            TegoviIcon.SetActive(false);
            konzola.enabled = false;
            WarderobeCanvas.SetActive(false);
            CoinsIcon.SetActive(false);
            Giftpanel.SetActive(false);
            CloseShower();
            PlayerPrefs.Save();
            Managers.Inventory.Save();
            
            QuitPanel.SetActive(true);
            BedRoomArrangementCanvas.SetActive(false);
            KitchenArrangementCanvas.SetActive(false);
            livingRoomArrangementCanvas.SetActive(false);
            WCArrangementCanvas.SetActive(false);
            HudIkoniceDole.SetActive(false);
            Managers.Arrangement.SettingsPanel.SetActive(false);
            // Arrangement mode is switched off together with its canvases, so NoQuit does not need
            // to restore it.
            Managers.Arrangement.ArrangementMode(false);
            Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
            Managers.Arrangement.ThanksForWatching.SetActive(false);
            _anim.Play("Settings");
            // The pet is parked at PausePosition behind the quit panel; NoQuit moves it back to
            // the active room's pose.
            Character.transform.position = PausePosition;
            rateMenu.SetActive(false);

        }
        else if (Supermarket.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape in the supermarket returns to the kitchen after 0.2 s, once a press.
            StartCoroutine(WaithSupermarket(0.2f));
        }
        else if (Ui.OpenPanel && Input.GetKey(KeyCode.Escape))
        {
            // GetKey again, so a held key starts a new 0.3 s coroutine each frame, and each one
            // clears Ui.OpenPanel when it ends.
            StartCoroutine(WaithNovcici(0.3f));
        }
    }
    /// <summary>
    /// Saves PlayerPrefs and the inventory before Application.Quit, which has no effect in the
    /// editor.
    /// </summary>
    public void Quit()
    {
        konzola.enabled = true;
        HudIkoniceDole.SetActive(true);
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
        PlayerPrefs.Save();
        Managers.Inventory.Save();
        Application.Quit();
    }
    /// <summary>
    /// Leaves a minigame: restores the HUD and the living-room pose, then resets OpenMini to 0 and
    /// persists it. OpenMiniPanel stays true for 2 more seconds through WaithFalse, so Escape
    /// cannot open the pause menu in that window.
    /// </summary>
    public void Exit()
    {
        if (!adsUnity.IMA_rewardVideo)
        {
            Gift.SetActive(false);

        }
        else
        {
            Gift.SetActive(true);
        }
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        Managers.Player.anim.Play("1_Idle");
        Character.transform.position = CharacterLivingRoomPostion;
        Character.transform.localScale = CharacterLivingRoomScale;
        MiniGamePanel.SetActive(false);
        konzola.enabled = true;
        HudCanvas.SetActive(true);
        MiniGames.OpenMini = 0;
        PlayerPrefs.SetInt("OpenMini", MiniGames.OpenMini);
        PlayerPrefs.Save();
        StartCoroutine(WaithFalse(2f));
    }
    /// <summary>
    /// Closes the pause menu and restores the room that is currently active. A pet on the toilet
    /// (numberTwo) keeps the toilet pose in the WC.
    /// </summary>
    public void NoQuit()
    {
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        adsUnity.ShowInterstitial();
        konzola.enabled = true;
        OpenPause = false;
        HudIkoniceDole.SetActive(true);
        // Arrangement mode closes first. An open wardrobe then triggers a full goToLivingRoom,
        // which runs its main block because OpenPause was cleared above.
        if (Managers.Arrangement.isActiveArrangment)
        {
            Managers.Arrangement.ArrangementMode(false);
        }
        if (Managers.Wardrobe.isActiveWarderobe)
        {
            goToLivingRoom();
        }
        if (Giftpanel.activeInHierarchy)
        {
            Giftpanel.SetActive(false);
            Gift.SetActive(true);
        }
        // Only the first matching branch runs. The numberTwo branch comes after the WC test, which
        // excludes numberTwo, so it is reached only when the living room, kitchen and bedroom
        // tests fail.
        if (livingRoom.activeInHierarchy && Managers.Player.isAwake)
        {
            Character.transform.position = CharacterLivingRoomPostion;
            Character.transform.localScale = CharacterLivingRoomScale;
            Play.SetActive(true);
            Guitar.SetActive(true);
            WarderobeIcon.SetActive(true);
            Open.SetActive(true);
        }
        else if (Kitchen.activeInHierarchy && Managers.Player.isAwake)
        {
            
            _anim.SetLayerWeight(3, 100);
            Character.transform.position = CharacterKitchenPostion;
            Character.transform.localScale = CharacterKithchenScale;
            Play.SetActive(false);
            Guitar.SetActive(false);
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
        }
        else if (WC.activeInHierarchy && Managers.Player.isAwake && !Managers.Player.wc.numberTwo)
        {
            Play.SetActive(false);
            Character.transform.position = CharacterWCPostion;
            Character.transform.localScale = CharacterWCScale;
            Guitar.SetActive(false);
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
        }
        else if (BedRoom.activeInHierarchy)
        {
            // The bedroom matches whether or not the pet is awake; when asleep with the speed-up
            // panel open, the panel is closed back to its Speedup button.
            _anim.SetLayerWeight(3, 100);
            Play.SetActive(false);
            Character.transform.position = CharacterBedRoomPostion;
            Character.transform.localScale = CharacterBedRoomScale;
            Guitar.SetActive(false);
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
            if (!Managers.Player.isAwake)
            {
                print("test");
                _anim.Play("Sleep");
                if (Managers.Arrangement.Speeduppanel.activeInHierarchy)
                {
                    Managers.Arrangement.Speedup.SetActive(true);
                    Managers.Arrangement.Speeduppanel.SetActive(false);
                }
                
            }
            else
                _anim.Play("1_Idle");
          
        }
        else if (Managers.Player.wc.numberTwo)
        {
            Character.transform.position = Managers.Room.CharacterWCPostionToilet;
            Character.transform.localScale = Managers.Room.CharacterWCScaleToilet;
           
            WarderobeIcon.SetActive(false);
            Managers.Arrangement.sapunn.enabled = false;
            Open.SetActive(false);
        }
        else if (Gym.activeInHierarchy && Managers.Player.isAwake)
        {
            Play.SetActive(false);
            Character.transform.position = GymRPosition;
            Guitar.SetActive(false);
            WarderobeIcon.SetActive(false);
            Open.SetActive(false);
            TrakaIcon.SetActive(true);
            TegoviIcon.SetActive(true);
        }
        // The arrange icon returns only for an awake pet with the wardrobe closed; a sleeping pet
        // always loses it.
        if (Managers.Player.isAwake)
        {
            if (!Managers.Wardrobe.isActiveWarderobe)
            {
                ArrangeIcon.SetActive(true);
            }
        }
        else if (!Managers.Player.isAwake)
        {
            ArrangeIcon.SetActive(false);
        }
        Volume.SetActive(true);
        CoinsIcon.SetActive(true);
        PlayerPrefs.Save();
        Managers.Inventory.Save();
       
        QuitPanel.SetActive(false);
        // The mic comes back only in the living room, matching goToLivingRoom.
        if (livingRoom.activeInHierarchy)
        {
            MicObject.SetActive(true);
        }
    }

    IEnumerator WaithFalse(float time)
    {
        yield return new WaitForSeconds(time);
        MiniGames.OpenMiniPanel = false;
    }

    /// <summary>
    /// Clears OpenMiniPanel, then calls goToKitchen. lastLoadedRoom is still Supermarket at that
    /// point, so goToKitchen empties the cart.
    /// </summary>
    IEnumerator WaithSupermarket(float time)
    {
        yield return new WaitForSeconds(time);
        MiniGames.OpenMiniPanel = false;
        goToKitchen();
    }

    /// <summary>
    /// Clears Ui.OpenPanel after the delay, so the Escape pause test can pass again.
    /// </summary>
    IEnumerator WaithNovcici(float time)
    {
        yield return new WaitForSeconds(time);
        Ui.OpenPanel = false;
    }

     /// <summary>
     /// Deferred restore used by OnEnable: it waits the given time, then calls LoadLastRoom.
     /// </summary>
     IEnumerator LoadLastRoom1(float time)
    {
        yield return new WaitForSeconds(time);
        LoadLastRoom();
    }

    /// <summary>
    /// Moves the curtain to the closed marker's position.
    /// </summary>
    public void ZatvorenaZavesa() { 
    
        Zavesa.transform.position = ZavesaZatvorena.position;

    }
    /// <summary>
    /// Moves the curtain to the open marker's position, the same position goToWC and losing focus
    /// use.
    /// </summary>
    public void BuZavesa()
    {
      Zavesa.transform.position = ZavesaOtvorena.position;
    }
}
