// Stand-in for the Zallalin ad SDK. There is no ad network: a rewarded video is ready only when
// the host sets rewardVideoReady, and a watched one completes at once.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void OnUnityVideoAdCompleted()
    {
    }
}

public class ZallalinSDK
{
    static ZallalinSDK instance = new ZallalinSDK();
    public bool rewardVideoReady;

    public static ZallalinSDK Instance()
    {
        return instance;
    }

    public bool IsRewardUnityVideoAdReady()
    {
        return rewardVideoReady;
    }

    public void WatchRewardUnityVideoAd(ZallalinComponent component)
    {
        Debug.Log("Zallalin: rewarded video played");
        component.OnUnityVideoAdCompleted();
    }
}
