// Stand-in for the Google Mobile Ads plug-in, an ad service not reached here: the members src/
// calls. An ad is ready once requested; showing prints a line and uses it up.
using System;

namespace GoogleMobileAds.Api;

public static class MobileAds
{
    public static void Initialize(string appId) => Console.WriteLine("Mobile Ads started for " + appId);
}

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build() => new AdRequest();
    }
}

public class Reward { }

public abstract class FullScreenAd
{
    protected string adUnitId;
    protected bool loaded;

    public bool IsLoaded() => loaded;

    public virtual void Show()
    {
        Console.WriteLine("Ad shown: " + adUnitId);
        loaded = false;
    }
}

public class InterstitialAd : FullScreenAd
{
    public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

    public void LoadAd(AdRequest request) => loaded = true;

    public void Destroy() => loaded = false;
}

public class RewardBasedVideoAd : FullScreenAd
{
    public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

    public event EventHandler<Reward> OnAdRewarded;

    public void LoadAd(AdRequest request, string adUnitId)
    {
        this.adUnitId = adUnitId;
        loaded = true;
    }

    // Shown means watched to the end here, so the reward follows.
    public override void Show()
    {
        base.Show();
        OnAdRewarded?.Invoke(this, new Reward());
    }
}
