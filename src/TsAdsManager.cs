/*
 * Sets up and shows the game's ads from static state shared by every scene. The first Start copies
 * the Android ids, banner position and genre from the inspector into statics. It then builds the
 * AdMob banner, loads an AdMob interstitial, starts Unity Ads and caches a Chartboost
 * interstitial. The static show and hide methods let other scripts call in without a reference.
 * Each method here that loads or shows an ad skips that step when the removeAds preference is 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour
{

    [Header("Google Ad Id's")]
    public string PSBannerID=string.Empty;
    [Space(8)]
    public string PSInterstitialID=string.Empty;
    [Space(8)]
    public string PSUnityID=string.Empty;
    [Space(20)]

    public string GooglePackage=string.Empty;

    [Header("Apple Ad Id's")]
    [Space(8)]
    public string APBannerID=string.Empty;
    [Space(8)]
    public string APInterstitialID=string.Empty;
    [Space(8)]
    public string APUnityID=string.Empty;
    [Space(8)]
    public string AppleURL=string.Empty;

    [Space(20)]
    public AMPosition BannerPosition;
    [Space(20)]
    public AccountName GameAccount; 
    [Space(20)]
    public GameType GameGenre;

    public bool IOSBannerTest;


    private static string AMInterstitialLoc;
    private static string AndroidUnityIDLoc;   
    private static string IOSUnityIDLoc;
    private static string AppleUrlLoc;
    private static string BannerPosLoc;
    private static string GooglePackageLoc;

    private static string AccountNameLoc;
    private static string GameGenreLoc;

    private static bool BannerTestLoc;


    /// <summary>
    /// Static, so only the first Start in a run configures ads, and later copies in other scenes do
    /// nothing.
    /// </summary>
    public static bool FirstTimeFlag;

    public static BannerView banner;
    public static InterstitialAd interstitial;
    private static string AMBannerLoc = null;
    
    void Start()
    {
        if (!FirstTimeFlag)
        {
            FirstTimeFlag=true;
            // The statics are filled before the Initialize calls because those methods read them
            // rather than the inspector fields.
            BannerPosLoc=BannerPosition.ToString();
            AccountNameLoc=GameAccount.ToString();
            GameGenreLoc=GameGenre.ToString();
            AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
            AndroidUnityIDLoc = PSUnityID;
            GooglePackageLoc=GooglePackage;
            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
            InitializeUnityAds();
            InitializeChartboost();
        }
    }

    /// <summary>
    /// Init Admob's Banner
    /// </summary>
    private static void InitializeAdmobBanner()
    {
        //Create Banner According to user's Position preference

        if (BannerPosLoc.Equals("Top"))
        {
            // Enum names are compared as strings, so any position other than Top puts the banner
            // at the bottom.
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }
        else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }

        // With ads removed, the banner object still exists but no ad is requested or shown here.
        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }
        else
        {
    
            {
                banner.LoadAd(createAdRequest());
                banner.Show();
            }
        }
    }
    /// <summary>
    /// Init Admob's Interstitial
    /// </summary>
    public static void InitializeAdmobInterstitial()
    {    
        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }else{
        
        // Each call destroys interstitial and replaces it with a new object. With ads removed, the
        // previous object stays.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(AMInterstitialLoc);
        interstitial.LoadAd(createAdRequest());
        
        }
    }

    /// <summary>
    /// Show Admob's Interstitial
    /// </summary>
    public static void ShowAdmobInterstitial()
    {
        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }
        else
        {
            // Requires InitializeAdmobInterstitial to have created interstitial beforehand.
            interstitial.Show();
        }
    }


    /// <summary>
    /// Set Up Admob Request According to Developer's prefrences
    /// </summary>
    private static AdRequest createAdRequest()
    {
         // GameGenreLoc is set only in Start, so this needs Start to have run. The Game2D genre
         // marks requests as child-directed, and every other genre gets a plain request.
         if (GameGenreLoc.Equals("Game2D"))
         {
             return new AdRequest.Builder()
           
          .TagForChildDirectedTreatment(true)
          .Build();
         }

         else if (GameGenreLoc.Equals("Game3D"))
         {
             return new AdRequest.Builder()
           .Build();
         }
         else
         {
             return new AdRequest.Builder()
           .Build();
         }
    }

    /// <summary>
    /// Display Hidden Banner
    /// </summary>
    public static void VisibleAdmob()
    {
        // banner is created only by the first Start, so this method and HideAdmob need Start to
        // have run.
        banner.Show();
    }
    /// <summary>
    /// Hide Banner
    /// </summary>

    public static void HideAdmob()
    {
        banner.Hide();
    }

    /// <summary>
    /// init Unity Ads Integration
    /// </summary>
    public void InitializeUnityAds()
    {
        // Only the Android Unity id is used, and Unity Ads starts only where
        // Advertisement.isSupported is true.
        string gameId = null;
        gameId = AndroidUnityIDLoc;


        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }
        else if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId);
        }
    }
    /// <summary>
    /// Show Admob's Interstitial and load the next one
    /// </summary>
    public static void ShowUnityAd()
    {
        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }
        else
        {
            
                // The current ad is shown first. InitializeAdmobInterstitial then destroys that
                // object and loads a replacement for the next call.
                ShowAdmobInterstitial();

                InitializeAdmobInterstitial();
        }
    }


   /// <summary>
    /// Starts Cache Chartboost's Interstitial
    /// </summary>
    private void InitializeChartboost()
    {

        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }else{

        // Caches at the default location, which is the same one ShowChartboost displays.
        Chartboost.cacheInterstitial(CBLocation.Default);

        }
    }

  
    public static void ShowChartboost()
    {
        if (PlayerPrefs.GetInt(GameConstants.removeAds, 0) == 1)
        {

        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }

   
 
}
