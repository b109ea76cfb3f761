/*
 * Shows Google Mobile Ads interstitial and rewarded video ads from one Unity component reachable
 * through a static instance. Start initializes the SDK, loads an interstitial, then fetches the
 * shared rewarded video object and loads it. Loaded counts game overs in PlayerPrefs and shows the
 * interstitial on every third one, then loads a replacement.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Set by the first object to wake; later copies leave it unchanged.
    /// </summary>
    public static AdmobController instance;
    public float beforetime;

    public void Update()
    {
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        this.rewardBasedVideo = null;

        var appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        this.RequestInterstitial();

        // Must run before RequestRewardBasedVideo, which calls LoadAd on the field this sets.
        this.InitRewardedVideo();

        this.RequestRewardBasedVideo();
    }

    public void InitRewardedVideo()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
    }

    public void RequestInterstitial()
    {
        var adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(this.CreateAdRequest());
    }

    public void RequestRewardBasedVideo()
    {
        var adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    // Returns a default ad request.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }


    public void ShowInterstitial(InterstitialAd ad)
    {
        if (ad != null && ad.IsLoaded())
        {
            ad.Show();
        }
    }

    /// <summary>
    /// Returns whether an ad was actually shown.
    /// </summary>
    public bool ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            return true;
        }

        return false;
    }

    public void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
            // Uses real time, so time scale does not affect it.
            beforetime = Time.realtimeSinceStartup;
        }
        else
        {
            print("Loading...");
        }
    }

    public bool Loaded()
    {
        int gameoverCounter = PlayerPrefs.GetInt("GAMEOVER_COUNT", 0);

        gameoverCounter++;

        // Example: stored 2 becomes 3 here. If the ad is loaded it shows and the count resets to
        // 0; if not, nothing is stored, so the next game over tries again. True is returned either
        // way.
        if (gameoverCounter >= 3)
        {
            if (interstitial.IsLoaded())
            {
                ShowInterstitial();
                PlayerPrefs.SetInt("GAMEOVER_COUNT", 0);
                // A new interstitial is loaded so one is ready for the next third game over.
                interstitial.Destroy();
                RequestInterstitial();
            }

            PlayerPrefs.Save();
            return true;
        }

        PlayerPrefs.SetInt("GAMEOVER_COUNT", gameoverCounter);
        PlayerPrefs.Save();
        return false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

    }



}
