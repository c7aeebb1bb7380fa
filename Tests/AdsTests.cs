/*
 * Exercises the reward-video button and the ad manager's Android bridge. The first test flips the
 * SDK's ready flag and checks, after a frame, which of the button's two objects is shown and which
 * event a click raises. The second test swaps the Java call handler for a recorder and checks that
 * each ad call lands once on the same Java bridge class, with the media flag answered through it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void ButtonFollowsTheAdsReadinessAndRewardsAfterTheAd()
    {
        ZallalinSDK.Instance().rewardVideoReady = false;
        GameObject go = new GameObject("WatchAd");
        // The button stays inactive while its objects and listeners are set, so its first refresh
        // runs with them in place.
        go.SetActive(false);
        WatchAdButtonWithTwoStates button = go.AddComponent<WatchAdButtonWithTwoStates>();
        button.availableObject = new GameObject("Available");
        button.noAvailableObject = new GameObject("NotAvailable");
        List<string> heard = new List<string>();
        button.OnReward.AddListener(() => heard.Add("reward"));
        button.onNoAvailable.AddListener(() => heard.Add("no ad"));
        go.SetActive(true);
        Host.Frame();
        Assert.False(button.availableObject.activeSelf);
        Assert.True(button.noAvailableObject.activeSelf);
        // While no ad is ready, the click raises onNoAvailable rather than the reward, which gives
        // the first entry in the expected list.
        button.OnClickWatchVideo();

        ZallalinSDK.Instance().rewardVideoReady = true;
        Host.Frame();
        Assert.True(button.availableObject.activeSelf);
        Assert.False(button.noAvailableObject.activeSelf);
        button.OnClickWatchVideo();
        Assert.Equal(new[] { "no ad", "reward" }, heard);
    }

    [Fact]
    public void EachAdCallReachesTheJavaBridge()
    {
        List<string> calls = new List<string>();
        AndroidJavaObject.handler = (receiver, method, args) =>
        {
            calls.Add(receiver.className + "." + method + "(" + string.Join(", ", args) + ")");
            // Only the flag query needs an answer; the 7 returned here comes back out of
            // OnGetMediaFlag.
            return method == "getMediaFlag" ? (object)7 : null;
        };
        // Both border values are tried, yet the expected list holds each inner, native and
        // screen-video call only once, so only one of the two values is expected to reach Java.
        foreach (int border in new[] { 0, 10 })
        {
            MyAdvertisementManager.OnShowInnerAds(border);
            MyAdvertisementManager.OnShowNativeAds(border);
            MyAdvertisementManager.OnShowScreenVideoAds(border);
        }
        MyAdvertisementManager.OnShowBannerAds(true);
        MyAdvertisementManager.OnShowVideoAds();
        MyAdvertisementManager.OnShowConfirmVideoAds();
        MyAdvertisementManager.OnShowLoopBannerAds(true);
        Assert.Equal(7, MyAdvertisementManager.OnGetMediaFlag());
        // The handler is cleared before the asserts, so a failing assert cannot leave the recorder
        // in place for later tests.
        AndroidJavaObject.handler = null;
        Assert.Equal(new[] { "mediaLoadInter()", "mediaLoadNative()", "mediaLoadInterVideo()", "mediaLoadBanner(True)", "mediaLoadVideo()", "mediaLoadConfirmVideo()", "mediaLoopBanner()", "getMediaFlag()" },
            calls.ConvertAll(call => call.Replace("org.roid.sharp.ILBridge.", "")));
        Assert.All(calls, call => Assert.StartsWith("org.roid.sharp.ILBridge.", call));
    }
}
