/*
 * Static helpers that log a message and call static methods on an Android Java bridge class to
 * request ads of several kinds. Interstitial, native and full-screen video requests go through a
 * random roll, so their int argument works as a chance in tenths. Banner, video and flag calls
 * reach the bridge every time. Each call creates a new AndroidJavaClass and caches nothing.
 */
using System;
using UnityEngine;

public class MyAdvertisementManager 
{
    //默认为true需要弹出开屏广告
    public static bool isFirstInGame = true;

    /// <summary>
    /// 插屏广告
    /// </summary>
public static void OnShowInnerAds(int indexborder)
{
    Debug.Log("mira--弹出插屏广告："+indexborder);
    // Random.Range with int arguments excludes the maximum, so the roll is 0 to 9. The request
    // passes with probability indexborder/10: 3 gives 30%, 0 never fires and 10 or more always
    // fires.
    int random = UnityEngine.Random.Range(0, 10);
    if (random < indexborder)
    {
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
        jc.CallStatic("mediaLoadInter");
    }
}
    /// <summary>
    /// banner广告
    /// </summary>
public static void OnShowBannerAds(bool istop)
{
    Debug.Log("mira--弹出Banner广告："+istop.ToString());
    AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
    // The boolean is passed to the Java method as its only argument.
    jc.CallStatic("mediaLoadBanner", istop);
}

    /// <summary>
    /// 原生广告
    /// </summary>
public static void OnShowNativeAds(int indexborder)
{
    Debug.Log("mira--弹出原生插屏广告："+indexborder);

    // Same roll in tenths as the interstitial path.
    int random = UnityEngine.Random.Range(0, 10);
    if (random < indexborder)
    {
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
        jc.CallStatic("mediaLoadNative");
    }

}

public static int OnGetMediaFlag()
{
    AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
    // CallStatic<int> hands the Java method's int result straight back to the caller.
    return jc.CallStatic<int>("getMediaFlag");
}

    public static void OnShowVideoAds()
    {
        Debug.Log("mira--弹出视频广告：");
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
        jc.CallStatic("mediaLoadVideo");
    }

    // 待确定视频广告
    public static void OnShowConfirmVideoAds()
    {
        Debug.Log("mira--弹出视频广告：");
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
        jc.CallStatic("mediaLoadConfirmVideo");
    }

    // 全屏视频广告
    public static void OnShowScreenVideoAds(int indexborder)
    {
        Debug.Log("mira--弹出全屏视频广告："+indexborder);

        // Same roll in tenths as the interstitial path.
        int random = UnityEngine.Random.Range(0, 10);
        if (random < indexborder)
        {
            AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
            jc.CallStatic("mediaLoadInterVideo");
        }

    }
    public static void OnShowLoopBannerAds(bool istop)
    {
        Debug.Log("mira--弹出LoopBanner广告："+istop.ToString());
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
        // istop is only logged here, and the Java call gets no argument.
        jc.CallStatic("mediaLoopBanner");
    }

}
