/*
 * Drives the settings popup. Start sets up the social reward flags on first launch, hides the
 * badges of rewards already claimed and hides the popup. Opening the popup mutes the character,
 * hides the gift icon and banner ad and loads the saved character name. Closing it restores idle,
 * the volume and the gift icon. Other handlers open external pages; the Instagram and Facebook
 * handlers also grant 50 coins the first time.
 */
using UnityEngine;

public class Settingspan : MonoBehaviour
{

    public GameObject SetPopUp;
    public static bool OpenSetings = false;
    public GameObject noint;
    /// <summary>
    /// Hides the banner if the popup is already showing when this component is enabled.
    /// </summary>
    public void OnEnable()
    {
       
        if (SetPopUp.activeInHierarchy)
        {           
                adsUnity.HideBanner();          
        }
     
    }
    void Start()
    {

        // Settingspan does not set "firstLaunch" itself, so this reset repeats on every Start
        // until another script writes that key.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            PlayerPrefs.SetInt("instagram", 0);
            PlayerPrefs.SetInt("facebook", 0);
            PlayerPrefs.Save();
        }

        // A flag of 1 means the reward was claimed, so its coin badge is hidden.
        if (PlayerPrefs.GetInt("facebook") == 1)
        {
            facebookcoins.SetActive(false);
        }
        if (PlayerPrefs.GetInt("instagram") == 1)
        {
            instagramcoins.SetActive(false);
        }

        SetPopUp.SetActive(false);

    }
    public GameObject facebookcoins, instagramcoins;
    public void OpenSet()
    {
        noint.SetActive(false);
        Managers.Player.anim.Play("Settings");
        Managers.Room.Gift.SetActive(false);
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", -80f);
        // Falls back to the current name when no name has been saved.
        Managers.Room.CharacterName = PlayerPrefs.GetString("CharacterName", Managers.Room.CharacterName);
        Managers.Room.CharacterNameTextField.text = Managers.Room.CharacterName;
        SetPopUp.SetActive(true);
        adsUnity.HideBanner();
    }
    public void QuitSettings()
    {
        Managers.Player.anim.Play("1_Idle");
        // The gift icon is shown again only while a reward video is available.
        if (adsUnity.IMA_rewardVideo==false)
        {
            Managers.Room.Gift.SetActive(false);
        }
        else
        {
            Managers.Room.Gift.SetActive(true);
        }
       
       
        Managers.Player.KarakterZvuk.SetFloat("BobVolume", 0f);
        SetPopUp.SetActive(false);
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=BriroRen"); 
    }

    public void Lily()
    {
        Application.OpenURL("market://details?id=com.lily.tallking.game");
    }

    public void BobOpen()
    {
        Application.OpenURL("market://details?id=com.bob.tallking.game");
    }

    public void GrummpyOpen()
    {
        Application.OpenURL("market://details?id=com.grumpy.talking.game");
    }

    public void Kuce()
    {
        Application.OpenURL("market://details?id=com.buddy.talking.game");
    }

    public void Privacy()
    {
        Application.OpenURL("https://sites.google.com/view/brirorens/");
    }

    public void BobOpenSettings()
    {
        Application.OpenURL("market://details?id=com.bob.tallking.game");
    }

    public void GrummpyOpenSettings()
    {
        Application.OpenURL("market://details?id=com.grumpy.talking.game");
    }

    public void KuceSettings()
    {
        Application.OpenURL("market://details?id=com.buddy.talking.game");
    }

    /// <summary>
    /// Grants 50 coins only while the flag is 0 and stores the new total under "coins". For
    /// example, 120 coins become 170 on the first tap and stay 170 afterwards. The flag is set to 1
    /// on every call, and the page always opens.
    /// </summary>
    public void Instagram()
    {
        if(PlayerPrefs.GetInt("instagram") == 0)
        {
            Managers.Coin.value += 50;
            PlayerPrefs.SetInt("coins", Managers.Coin.value);
            instagramcoins.SetActive(false);
        }
       
        PlayerPrefs.SetInt("instagram",1);
        PlayerPrefs.Save();
        Application.OpenURL("https://www.instagram.com/briroren_app/");
    }

    /// <summary>
    /// Same one-time 50-coin reward as Instagram, but here the flag is written only in the
    /// rewarding branch; the page opens either way.
    /// </summary>
    public void Facebook()
    {
        if(PlayerPrefs.GetInt("facebook") == 0)
        {
            Application.OpenURL("https://www.facebook.com/brirorenapp/");
            Managers.Coin.value += 50;
            PlayerPrefs.SetInt("coins", Managers.Coin.value);
            PlayerPrefs.SetInt("facebook", 1);
            PlayerPrefs.Save();
            facebookcoins.SetActive(false);
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/brirorenapp/");
        }
    }

    /// <summary>
    /// When no reward video is available, a notice is shown instead. Otherwise the video starts
    /// with the placement "Giftsettings", and the method returns to the living room, clears the
    /// pause and closes the settings panel.
    /// </summary>
    public void WatchVideo1()
    {
        if (!adsUnity.IMA_rewardVideo)
        {
            noint.SetActive(true);
        }
        else
        { 
            adsUnity.ShowRewardVideo("Giftsettings");
            Managers.Room.Character.SetActive(true);
            Managers.Room.OpenPause = false;
            Managers.Room.goToLivingRoom();
            noint.SetActive(false);
            Managers.Arrangement.SettingsPanel.SetActive(false);
        }
    }
    public void Closenemanet()
    {
        noint.SetActive(false);
    }
}
