using UnityEngine.Advertisements;

/// <summary>
/// The game's ads over Unity Ads: the banner, interstitials and the rewarded video, whose
/// placement name says which reward a finished video gives.
/// </summary>
public class adsUnity
{
    public static bool IMA_rewardVideo
    {
        get { return Advertisement.IsReady("rewardedVideo"); }
    }

    public static void ShowBanner()
    {
        Advertisement.Banner.Show("banner");
    }

    public static void HideBanner()
    {
        Advertisement.Banner.Hide();
    }

    public static void ShowInterstitial()
    {
        Advertisement.Show("video");
    }

    public static void ShowRewardVideo(string placement)
    {
        _placement = placement;
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    // The placement of the video being shown.
    static string _placement;

    static void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Reward(_placement);
        }
    }

    static void Reward(string placement)
    {
        switch (placement)
        {
            case "Sleep":
                Managers.Arrangement.Collect();
                break;
            case "DoubleCoinsTowerJump":
                TowerJumpMain.Instance.RewardPlayer();
                break;
            case "DoubleCoinsWhackMole":
                WhackAMoleMain.Instance.RewardPlayer();
                break;
            case "Gift":
            case "Giftsettings":
                // The same 50 coins as the game's other one-time rewards.
                Managers.Coin.AddCoins(50);
                break;
        }
    }
}
