/*
 * Shows one of two objects depending on whether a rewarded video ad is ready, polling the SDK each
 * frame and refreshing the objects only when readiness changes. A click either starts the ad,
 * passing this component to the SDK, or fires onNoAvailable; the OnUnityVideoAdCompleted override
 * then fires OnReward.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class WatchAdButtonWithTwoStates : ZallalinComponent
{
    public bool adStateFlag;
    public GameObject availableObject;
    public GameObject noAvailableObject;
    /// <summary>
    /// Awake overwrites this true default with adStateFlag, so Update compares against the state
    /// last applied to the objects.
    /// </summary>
    public bool preAdStateFalg = true;

    [Serializable]
    public class WatchAdButton : UnityEvent
    {

    }

    // 没广告的回调
    public WatchAdButton onNoAvailable = new WatchAdButton();

    // 获得奖励的回调
    public WatchAdButton OnReward = new WatchAdButton();


    // Use this for initialization
    void Awake()
    {
        SetAdState();
    }

    // Update is called once per frame
    void Update()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
        // Only a change triggers SetAdState, so SetActive is not called every frame.
        if (preAdStateFalg != adStateFlag)
        {
                SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (availableObject != null)
        {
            availableObject.gameObject.SetActive(adStateFlag);
        }

        if (noAvailableObject != null)
        {
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }

        preAdStateFalg = adStateFlag;
    }


    /// <summary>
    /// 点击观看广告
    /// </summary>
    public void OnClickWatchVideo()
    {
        // Uses the readiness cached by the last Update rather than asking the SDK again.
        if (adStateFlag)
        {
            ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
        }
        else
        {
            if (onNoAvailable != null)
            {
                onNoAvailable.Invoke();
            }
        }
    }




    public override void OnUnityVideoAdCompleted()
    {
        if (OnReward != null)
        {
            OnReward.Invoke();
        }
    }
}
