/*
 * Runs the house arrangement mode, the shop panel used inside it, and a sleep speed-up that is
 * paid for with a rewarded video or coins. All state lives in Inspector-wired objects and the
 * Managers singletons. The Room manager supplies room flags, positions and the current arrangement
 * canvas. Entry goes through EnterArangment and the IconClick coroutine into
 * ArrangementMode(true). Leaving uses ArrangementMode(false), which places and saves the chosen
 * items. Losing app focus also runs that exit path. The Buyed flag carries a purchase made in
 * BuyItem over to that exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrangementManager : MonoBehaviour, IGameManager
{
  public ManagerStatus status { get; private set; }

  /// <summary>
  /// The item list the shop panel acts on. It is assigned outside this class and must be set before
  /// CallNextItem, CallPreviousItem, BuyItem or SelectItem run, because each of them dereferences
  /// it.
  /// </summary>
  [HideInInspector] public InstantiateItems _lastInstanciateItemsUsed;
  [HideInInspector] public GameObject _displayCanvas;

  public Button EnterArrang;
  public GameObject LevelePanel;
  public GameObject SettingsPanel;
  public AudioClip Select;
  public AudioSource Global;
  public AudioClip ImaPare;
  public AudioClip NemaPare;
  public AudioClip Next;
  public AudioClip Panel;
  public GameObject Speeduppanel;
	public GameObject Speedup;
	public GameObject ThanksForWatching;
	public GameObject Beloafter;
	public GameObject dugmevideo;
	public GameObject nomoneyy;
	/// <summary>
	/// Used as a 0/1 flag. BuyItem sets it to 1 on a purchase, and the exit path of ArrangementMode
	/// reads it to choose an animation and then resets it to 0.
	/// </summary>
	public float Buyed;
	public BoxCollider sapunn;

  // UI variables
  public Text itemTitle;
  public Text itemUnlockLevelText;
  public Text itemPriceText;
  public GameObject buyButton;
  public GameObject selectButton;
  public GameObject levelUnlockDisplay;
  public GameObject lockImage;
  public GameObject arrangementPanel;
  public GameObject enterArrangementButton;
  public BoxCollider2D consolegame;
  public GameObject exitArrangementButton;
  public GameObject playerUI;
  public GameObject shower;
  public GameObject foodCanvas;
  public GameObject EnterWardrobeMode;
  public GameObject Open;
  public GameObject character;
  public GameObject Sapun;
  public GameObject prekidac;
  public GameObject FoodKontejer;
  public Animator ArangmentIcon;

  // encapsulation variables
  private GameObject _houseArrangementCanvas;
  /// <summary>
  /// Only ArrangementMode sets this. gotoshower reads it to ignore shower clicks while arranging.
  /// </summary>
  public bool isActiveArrangment;
  /// <summary>
  /// Together with _itemPrice, holds the values last passed to SetDisplayText, which BuyItem checks
  /// before spending coins.
  /// </summary>
  private int _itemUnlockLevel;
  private int _itemPrice;
  public GameObject Character;
  public GameObject Guitar;
  public GameObject MiniGames;
  public GameObject PushRecord;


    /// <summary>
    /// Calls Room.Exit first, then clears the purchase flag, and only after that reports the
    /// manager as started.
    /// </summary>
    public void Startup()
  {
   
    Managers.Room.Exit();

	Buyed = 0;

    status = ManagerStatus.Started;

  }

  /// <summary>
  /// Unity calls this with true when the app regains focus and with false when it loses focus.
  /// </summary>
  public void OnApplicationFocus(bool focus)
  {
    if (focus)
    { //app is focused
      
      // A ready rewarded video takes priority and shows the video button. Otherwise the speed-up
      // button shows while the player is not awake, and both are hidden once they are awake.
      if(adsUnity.IMA_rewardVideo)
      {
		dugmevideo.SetActive(true);
	  }else{
		  if(!Managers.Player.isAwake)
		  {
		 Speedup.SetActive(true);
	   }else
	   {
		   dugmevideo.SetActive(false);
		   Speedup.SetActive(false);
	   }
	  }
      
      // Keeps the BobVolume parameter at -80 while the level-up canvas is up. ClickCollect and
      // SpeedUpexit set it back to 0.
      if (Managers.Level.levelUpCanvas.activeInHierarchy)
      {
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80.0f);
      }
      // Only the first open screen in this chain is handled. Settings is closed, a mini game also
      // makes the room exit, and the banner is shown only when none of these screens is open.
      if (SettingsPanel.activeInHierarchy)
      {
        adsUnity.HideBanner();
        SettingsPanel.SetActive(false);
      }
      else if (Managers.Room.Supermarket.activeInHierarchy)
      {
        adsUnity.HideBanner();
      }
      else if (Managers.Room.MiniGamePanel.activeInHierarchy)
      {
        adsUnity.HideBanner();
        Managers.Room.Exit();
      }
      else
      {
        adsUnity.ShowBanner();
      }
      // While arranging, the normal room buttons and the console collider stay hidden and the
      // character is parked at the pause position.
      if (isActiveArrangment)
      {
        character.transform.position = Managers.Room.PausePosition;
        EnterWardrobeMode.SetActive(false);
        Open.SetActive(false);
        Guitar.SetActive(false);
        MiniGames.SetActive(false);
        PushRecord.SetActive(false);
        consolegame.enabled = false;
        Managers.Room.GoToGymIcon.SetActive(false);
        Managers.Player.anim.Play("Settings");
        Managers.Room.Gift.SetActive(false);
        prekidac.SetActive(false);
      }
    }
    // On losing focus, the overlays are closed, arrangement mode is left, and the gift, quit and
    // wardrobe states are reset.
    if (!focus)
    {
	  Beloafter.SetActive(false);
	  ThanksForWatching.SetActive(false);
	  Speeduppanel.SetActive(false);
      //app is not focused
      ArrangementMode(false);
      if(Managers.Player.isAwake)
      {
      Managers.Player.anim.Play("Settings");
    }
      Managers.Room.Giftpanel.SetActive(false);
      Managers.Room.NoQuit();
      Managers.Room.Gift.SetActive(false);
      if (Managers.Wardrobe.isActiveWarderobe)
      {
        Managers.Wardrobe.WardrobeMode(false);
      }
    }
  }

  /// <summary>
  /// Shows the lock when the player's level is below the unlock level. For example, level 4 against
  /// unlock level 5 shows the lock, while level 5 hides it.
  /// </summary>
  public void SetDisplayText(string _title, int _price, int _unlockLevel)
  {
    _itemPrice = _price;
    _itemUnlockLevel = _unlockLevel;
    // lock item if level is too low
    if (Managers.Level.level >= _itemUnlockLevel)
    {
      lockImage.SetActive(false);
    }
    else
    {
      lockImage.SetActive(true);
    }
    // update UI
    itemTitle.text = _title;
    itemPriceText.text = _price.ToString();
    itemUnlockLevelText.text = _unlockLevel.ToString();
  }

  /// <summary>
  /// Plays the Next clip, then lets the current item list move forward.
  /// </summary>
  public void CallNextItem()
  {
    NextItem_func();
    _lastInstanciateItemsUsed.NextItem();
  }

  /// <summary>
  /// Restores sleep to 100 and pushes that value to both sliders and the percentage text. The
  /// thanks panel appears 2.5 seconds later through izbaciPanel.
  /// </summary>
  public void Collect()
  {
	  // Coroutines started by name must match the method name exactly, so renaming izbaciPanel,
	  // Belo or Kupiozapare also means changing these strings.
	  StartCoroutine("izbaciPanel");
	  Managers.Player.KarakterZvuk.SetFloat("BobVolume",-80.0f);
	   Managers.Player.sleep.value = 100;
                    Managers.Player.sleep.slid.value = Managers.Player.sleep.value;

          Managers.Player.sleep.sliderbedroomsleep.value = Managers.Player.sleep.value;
          Managers.Player.sleep.SetPercentageText();
  }

  /// <summary>
  /// Closes the thanks panel, brings back the arrange button and the switch, restores BobVolume to
  /// 0, and flashes Beloafter.
  /// </summary>
  public void ClickCollect()
  {
	  enterArrangementButton.SetActive(true);
	  prekidac.SetActive(true);
	  ThanksForWatching.SetActive(false);
	  Managers.Player.KarakterZvuk.SetFloat("BobVolume",0f);
	  StartCoroutine("Belo");
  }
  
  /// <summary>
  /// Shows Beloafter for 0.2 seconds and then hides it again.
  /// </summary>
  IEnumerator Belo()
  {
	 Beloafter.SetActive(true);
	 yield return new WaitForSeconds (0.2f);
	 Beloafter.SetActive(false);
  }

  /// <summary>
  /// Hides the speed-up UI and the arrange button, then requests the rewarded video under the
  /// "Sleep" placement.
  /// </summary>
  public void ShowVideospeed()
  {
	  enterArrangementButton.SetActive(false);
	  prekidac.SetActive(false);
	  Managers.Player.KarakterZvuk.SetFloat("BobVolume",-80f);
	  Speeduppanel.SetActive(false);
	  Speedup.SetActive(false);
	  adsUnity.ShowRewardVideo("Sleep");
  }

   IEnumerator izbaciPanel()
    {
         yield return new WaitForSeconds(2.5f);
		 ThanksForWatching.SetActive(true);
		 Global.clip = Panel;
		Global.Play();
		Global.volume = 0.5f;
        
    }

  /// <summary>
  /// Opens the speed-up choice panel with the Panel sound and hides the arrange button and switch
  /// so they can't be used behind it.
  /// </summary>
  public void SpeedUp()
  {
	  Managers.Player.KarakterZvuk.SetFloat("BobVolume",-80.0f);
	  Speeduppanel.SetActive(true);
	  Speedup.SetActive(false);
	  Global.clip = Panel;
		Global.Play();
		Global.volume = 0.5f;
		enterArrangementButton.SetActive(false);
		prekidac.SetActive(false);
  }

  /// <summary>
  /// The coin alternative to the video. With 50 or more coins it takes 50 and fills sleep to 100;
  /// for example, 49 coins only plays NemaPare and shows the no-money popup.
  /// </summary>
  public void ForMoney()
  {
    if (50 <= Managers.Coin.value)
    {
      Managers.Coin.RemoveCoins(50);
      Managers.Player.sleep.value = 100;
      Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
      Managers.Player.sleep.sliderbedroomsleep.value = Managers.Player.sleep.value;
      Managers.Player.sleep.SetPercentageText();
      Global.clip = ImaPare;
      Global.Play();
      Global.volume = 0.5f;
      StartCoroutine("Kupiozapare");
    }
    else
    {
      Global.clip = NemaPare;
      Global.Play();
      Global.volume = 0.5f;
      nomoneyy.SetActive(true);
    }
  }

  /// <summary>
  /// Shows Beloafter for 2 seconds, then sends Toggle to a scene object named LampScript. That
  /// object must exist, because GameObject.Find returns null otherwise.
  /// </summary>
  public IEnumerator Kupiozapare()
	
		{
		Beloafter.SetActive(true);
		yield return new WaitForSeconds (2.0f);
		Beloafter.SetActive(false);
    GameObject.Find("LampScript").SendMessage("Toggle");
		}

  public void closenomon()
	{
		nomoneyy.SetActive(false);
	}

  /// <summary>
  /// Closes the speed-up panel and leaves the room buttons hidden. The speed-up button comes back
  /// only if a rewarded video is ready.
  /// </summary>
  public void SpeedUpexit()
  {
    Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0.0f);

    EnterWardrobeMode.SetActive(false);
    enterArrangementButton.SetActive(false);
    Open.SetActive(false);
    Guitar.SetActive(false);
    MiniGames.SetActive(false);
    Speeduppanel.SetActive(false);
    prekidac.SetActive(false);
    if(adsUnity.IMA_rewardVideo)
    {
    Speedup.SetActive(true);
  }
  }

  public void CallPreviousItem()
  {
    NextItem_func();
    _lastInstanciateItemsUsed.PreviousItem();
  }

  /// <summary>
  /// Both conditions must hold: enough coins and a high enough level. The values come from the last
  /// SetDisplayText call.
  /// </summary>
  public void BuyItem()
  {
    if (_itemPrice <= Managers.Coin.value && Managers.Level.level >= _itemUnlockLevel)
    {
      Managers.Coin.RemoveCoins(_itemPrice);
      // Ownership is stored in PlayerPrefs under the item's ID with value 1.
      PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);
      _lastInstanciateItemsUsed.isItemBought(true);
      buyButton.SetActive(false);
      levelUnlockDisplay.SetActive(false);
      selectButton.SetActive(true);
      Global.clip = ImaPare;
      Global.Play();
      Global.volume = 0.5f;
      SelectItem();
      Buyed = 1;
    }
	else 
	{
		Buyed = 0;
    Global.clip = NemaPare;
    Global.Play();
    Global.volume = 0.5f;
  }
  }

  /// <summary>
  /// Plays the Select clip on the shared source, then lets the current item list select its item.
  /// </summary>
  public void SelectItem()
  {
    Global.clip = Select;
    Global.Play();
    Global.volume = 0.5f;
    _lastInstanciateItemsUsed.SelectItem();
  }


  /// <summary>
  /// All sounds here share the Global source, so each new clip replaces whatever was playing.
  /// </summary>
  public void NextItem_func()
  {
    Global.clip = Next;
    Global.Play();
    Global.volume = 0.5f;
  }


  /*
   * turn arrangement item mode ON /OFF 
  */
  public void ArrangementMode(bool isActive)
  {
    Debug.Log("test");
    // true enters arrangement mode and false leaves it. The flag is set first so the branches
    // below can read it.
    isActiveArrangment = isActive;
    Debug.Log(isActiveArrangment);
    // Takes the arrangement canvas of the room that is current at call time, so the Room manager
    // must already have it set.
    _houseArrangementCanvas = Managers.Room.currentArrangementCanvas;
    playerUI.SetActive(!isActive);
    consolegame.enabled = false;
    

    Sapun.SetActive(!isActive);
    _houseArrangementCanvas.SetActive(isActive);
    arrangementPanel.SetActive(false);
    enterArrangementButton.SetActive(false);
    exitArrangementButton.SetActive(isActive);
    // The character is parked at the pause position either way. The exit branches below then move
    // it to the current room's spot.
    character.transform.position = Managers.Room.PausePosition;
    shower.SetActive(!isActive);
    foodCanvas.SetActive(!isActive);
    FoodKontejer.SetActive(false);
    Managers.Room.GoToGymIcon.SetActive(!isActive);

  
    // On entry, sound is muted and every room interaction is hidden or disabled. The gym icon is
    // hidden whichever room is active.
    if (isActive)
    {
      Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80.0f);
      Managers.Room.svetlokada.SetActive(false);
      Managers.Room.Gift.SetActive(false);
      enterArrangementButton.SetActive(false);
      EnterWardrobeMode.SetActive(false);
      Open.SetActive(false);
      Guitar.SetActive(false);
      consolegame.enabled = false;
      MiniGames.SetActive(false);
      PushRecord.SetActive(false);
      prekidac.SetActive(false);
      if (Managers.Room.livingRoom.activeInHierarchy)
      {
        Managers.Room.GoToGymIcon.SetActive(false);
      }

      else
      {
        Managers.Room.GoToGymIcon.SetActive(false);
      }
    }
    else if (!isActiveArrangment)
    {
      Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0.0f);
      enterArrangementButton.SetActive(true);
      FoodKontejer.SetActive(true);
      if (Managers.Room.livingRoom.activeInHierarchy)
      {
        // The living-room gift appears only when a rewarded video is ready.
        if (!adsUnity.IMA_rewardVideo)
        {
          Managers.Room.Gift.SetActive(false);
		  
        }
        else
        {
          Managers.Room.Gift.SetActive(true);
        }

        Managers.Room.GoToGymIcon.SetActive(true);
        character.transform.position = Managers.Room.CharacterLivingRoomPostion;
        EnterWardrobeMode.SetActive(true);
        Open.SetActive(true);
        Guitar.SetActive(true);
        MiniGames.SetActive(true);
        PushRecord.SetActive(true);
        consolegame.enabled = true;
        Managers.Player.anim.Play("1_Idle");
      }

      else if (Managers.Room.Kitchen.activeInHierarchy)
      {
        character.transform.position = Managers.Room.CharacterKitchenPostion;
        EnterWardrobeMode.SetActive(false);
        Open.SetActive(false);
        Guitar.SetActive(false);
        PushRecord.SetActive(false);
        MiniGames.SetActive(false);
        PushRecord.SetActive(false);
        Managers.Room.GoToGymIcon.SetActive(false);
        consolegame.enabled = false;
        Managers.Player.anim.Play("1_Idle");
      }

      else if (Managers.Room.WC.activeInHierarchy)
      {
        character.transform.position = Managers.Room.CharacterWCPostion;
        Managers.Room.CloseShower();
         EnterWardrobeMode.SetActive(false);
         Open.SetActive(false);
        Guitar.SetActive(false);
        MiniGames.SetActive(false);
        PushRecord.SetActive(false);
        Managers.Room.GoToGymIcon.SetActive(false);
        consolegame.enabled = false;
        Managers.Player.anim.Play("1_Idle");
          sapunn.enabled = true;
      }
	   else if (Managers.Player.wc.numberTwo) {
        Character.transform.position = Managers.Room.CharacterWCPostionToilet;
        EnterWardrobeMode.SetActive(false);
        enterArrangementButton.SetActive(false);
        Open.SetActive(false);
        Guitar.SetActive(false);
        MiniGames.SetActive(false);
        PushRecord.SetActive(false);
        Managers.Room.GoToGymIcon.SetActive(false);
        consolegame.enabled = false;
        sapunn.enabled = false;
      }

      else if (Managers.Room.BedRoom.activeInHierarchy)
      {
        character.transform.position = Managers.Room.CharacterBedRoomPostion;
        EnterWardrobeMode.SetActive(false);
		// The bedroom switch returns only when sleep is at most 80. For example, 80 shows it and
		// 81 does not.
		if(Managers.Player.sleep.value<=80 && !isActive)
		{
        prekidac.SetActive(true);
		}
        Guitar.SetActive(false);
        MiniGames.SetActive(false);
        PushRecord.SetActive(false);
        Managers.Room.GoToGymIcon.SetActive(false);
        consolegame.enabled = false;
        Managers.Player.anim.Play("1_Idle");
      }
    }

    // prevent saving item if quit early
    if (!isActive)
    {
      // Every object tagged item-container that has an InstantiateItems component places its
      // selected item and saves it. Containers without the component are skipped.
      GameObject[] itemContainer = GameObject.FindGameObjectsWithTag("item-container");
      for (int i = 0; i < itemContainer.Length; i++)
      {
        InstantiateItems _tmp = itemContainer[i].GetComponent<InstantiateItems>();
        if (_tmp != null)
        {
          _tmp.InstantiateSelectedItem();
          _tmp.SaveItemsUsed();
        }
      }
		// After a purchase, the exit plays Sleep Start in the bedroom and Settings elsewhere, then
		// clears the flag.
		if(Buyed==1){
		if(Managers.Room.isInBedRoom)
		{
		Managers.Player.anim.Play("Sleep Start");
		}else
		{
		Managers.Player.anim.Play("Settings");	
		}
		Buyed = 0;
	 }

    }
  }

  
  /// <summary>
  /// Delays entry by 0.2 seconds so the icon animation can start first.
  /// </summary>
  public void EnterArangment()
  {
    StartCoroutine(IconClick(0.2f));
  }

  /// <summary>
  /// Runs the same place-and-save pass as the exit of ArrangementMode, without changing mode or UI.
  /// </summary>
  public void VracajNormalno()
  {
    GameObject[] itemContainer = GameObject.FindGameObjectsWithTag("item-container");
    for (int i = 0; i < itemContainer.Length; i++)
    {
      InstantiateItems _tmp = itemContainer[i].GetComponent<InstantiateItems>();
      if (_tmp != null)
      {
        _tmp.InstantiateSelectedItem();
        _tmp.SaveItemsUsed();
      }
    }
  }

  /// <summary>
  /// Plays the icon animation, waits the given seconds, and then enters arrangement mode. The
  /// collider, switch and animation are set again after entry.
  /// </summary>
  IEnumerator IconClick(float Time)
  {
    ArangmentIcon.Play("Arranngment");
    yield return new WaitForSeconds(Time);  
    ArrangementMode(true);
    consolegame.enabled = false;
    prekidac.SetActive(false);
    Managers.Player.anim.Play("Settings");
  }

}
