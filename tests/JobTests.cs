/*
 * Each test feeds lines to Program.Main through a swapped standard input, captures what it writes,
 * then checks that text and the static state it leaves in AdmobController.instance and
 * PlayerPrefs. PlayerPrefs is never cleared, so a value set in one run is still there in the next.
 */
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One class, as the jobs share static state.
public class JobTests
{
    /// <summary>
    /// The stub's line for a shown interstitial, with the test ad unit id.
    /// </summary>
    const string Shown = "Ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID\n";

    /// <summary>
    /// Clears the static instance first, because a later Awake keeps whatever instance already
    /// exists. Main stops reading when ReadLine returns null at the end of the input.
    /// </summary>
    static StringWriter Run(string input)
    {
        AdmobController.instance = null;
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output;
    }

    [Fact]
    public void StartUpJoinsTheRewardHandlerAndKeepsTheFirstInstance()
    {
        // With empty input, only Awake and Start run, so the single line is the start-up message.
        Assert.Equal("Mobile Ads started for YOUR_ADMOB_APP_ID\n", Run("").ToString());
        var first = AdmobController.instance;
        // An event declared like a field keeps its delegate in a private field of the same name,
        // so reflection can read its handlers.
        var rewarded = typeof(RewardBasedVideoAd).GetField("OnAdRewarded", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Contains(((Delegate)rewarded.GetValue(first.rewardBasedVideo)).GetInvocationList(), handler => handler.Target == first);
        Program.Send(new AdmobController(), "Awake");
        Assert.Same(first, AdmobController.instance);
    }

    [Fact]
    public void InterstitialOnDemandShowsOnlyAReadyAd()
    {
        var output = Run("ShowInterstitial\nShowInterstitial\nRequestInterstitial\n");
        var ad = AdmobController.instance.interstitial;
        // The null ad and the used-up ad print nothing, so only the call in between adds the final
        // shown line.
        AdmobController.instance.ShowInterstitial((InterstitialAd)null);
        AdmobController.instance.ShowInterstitial(ad);
        AdmobController.instance.ShowInterstitial(ad);
        Assert.EndsWith(Shown + "ShowInterstitial: True\nShowInterstitial: False\nRequestInterstitial\n" + Shown, output.ToString());
    }

    [Fact]
    public void EveryThirdGameOverShowsAReadyInterstitial()
    {
        PlayerPrefs.SetInt("GAMEOVER_COUNT", 0);
        // The third Loaded reports True but prints no ad, because ShowInterstitial already used
        // it. The count it leaves carries into the second run.
        var output = Run("Loaded\nLoaded\nShowInterstitial\nLoaded\n").ToString();
        Assert.EndsWith("Loaded: False\nLoaded: False\n" + Shown + "ShowInterstitial: True\nLoaded: True\n", output);
        Assert.Equal(2, PlayerPrefs.GetInt("GAMEOVER_COUNT", 0));
        Assert.EndsWith(Shown + "Loaded: True\n", Run("Loaded\nLoaded\nLoaded\nLoaded\n").ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("GAMEOVER_COUNT", 1));
    }

    [Fact]
    public void RewardedVideoShowsOnceThenPrintsLoading()
    {
        var output = Run("ShowRewardBasedVideo\n");
        // The second call keeps this time and prints "Loading..." instead of showing another ad.
        var shownAt = AdmobController.instance.beforetime;
        AdmobController.instance.ShowRewardBasedVideo();
        Assert.True(shownAt > 0 && shownAt == AdmobController.instance.beforetime);
        Assert.EndsWith("Ad shown: YOUR_REWARDED_AD_UNIT_ID\nShowRewardBasedVideo\nLoading...\n", output.ToString());
    }
}
