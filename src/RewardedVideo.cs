/*
 * Keeps one persistent object across scenes that drives AdMob rewarded videos. Start fetches the
 * SDK's shared ad object, hooks the load, failure and reward handlers, and requests the first ad
 * after two seconds. If no ad is loaded, showing falls back to the game manager's own rewarded ad.
 * A granted reward advances the level and returns to level selection.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class RewardedVideo : MonoBehaviour
{

    public static RewardedVideo instance = null;
    private RewardBasedVideoAd rewardBasedVideoAd;
    bool oneTimeCheck;

    void Awake()
    {
        // The first instance becomes instance, and any later copy destroys its own GameObject.
        if (instance == null)
            instance = this;
        else if (instance != this)
            GameObject.Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {

        rewardBasedVideoAd = RewardBasedVideoAd.Instance;

        // The handlers are attached right after the delayed request is scheduled and before it
        // runs, so the first load's events are caught.
        Invoke("RequestRewardBasedVideo", 2f);
        rewardBasedVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
        rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = GameConstants.AdmobRewardedVideoID;
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideoAd.LoadAd(request, adUnitId);
    }

    public void showAdmobRewardedVideo()
    {
         // This needs a GamePlayManager in the current scene, because FindObjectOfType returns
         // null otherwise.
         GamePlayManager gpm=FindObjectOfType<GamePlayManager>();
        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
        }
        else
        {
          gpm.ShowRewardedAd();
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GamePlayManager gpm=FindObjectOfType<GamePlayManager>();
        Debug.Log("Unity AdmobRewardGiven");
        // The level is advanced before LevelSelection loads. The logged event then reads
        // GameConstants.activeLevel as it stands after that call.
        gpm.nextLevel();
        Application.LoadLevel("LevelSelection");
        Analytics.LogEvent("RewardedVideo", "AdMobSkipLevel",GameConstants.activeLevel); 
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Admob RewardedVideo FailedToLoad");

        Debug.Log("Admob RewardedVideo FailedToLoad 2");
    }

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdLoaded event received.");
        Debug.Log("OnAdLoaded event received. 2");
    }
}
