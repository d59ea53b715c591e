/*
 * Manages one rewarded-video ad object from the mediation SDK: request "1" creates and loads it,
 * and request "2" shows it once loading has finished. The load callbacks clear the loading flag. A
 * failed load sets MainLoad.isLoadADFail and disposes the object, while a successful load attaches
 * the interaction handlers. A verified reward sets MainLoad.isFinshAD, and closing the ad sets
 * MainLoad.isCloseAD and disposes the object, so the next "1" request builds a fresh one.
 */
using ByteDance.Union;
using UnityEngine;

public class ADShow : Singeton<ADShow>
{
    #region 初始化激励视频
    /// <summary>
    /// Null when no ad exists or after ReleaseAdObject; LoadRewardVideoAd will not create a second
    /// object while this is set.
    /// </summary>
    LGAbsRewardVideoAd _lgAbsRewardVideoAd = null;

    /// <summary>
    /// True from the load request until one of the three load callbacks clears it; while set, both
    /// loading and showing are refused.
    /// </summary>
    bool isLoadingAd;

    // 创建激励视频广告对象
    public void FunctionDispatch(string itemNameId)
    {
        // "1" loads a portrait ad (orientation 1) and "2" shows it; any other id does nothing.
        switch (itemNameId)
        {
            // 加载激励视频广告
            case "1":
                LoadRewardVideoAd(1, "YOUR_ANDROID_REWARD_AD_ID",
                    "YOUR_IOS_REWARD_AD_ID");
                break;

            // 展示激励视频广告
            case "2":
                // Show silently does nothing while a load is in progress, or when no ad object
                // exists, such as before any "1" request or after the ad was closed.
                if (isLoadingAd)
                {
                    return;
                }

                if (_lgAbsRewardVideoAd == null)
                {
                    return;
                }

                _lgAbsRewardVideoAd.ShowRewardAd();
                break;
        }
    }
    /// <summary>
    /// 加载激励视频广告
    /// </summary>
    /// <param name="orientation">播放方向 0:横屏 1:竖屏</param>
    /// <param name="androidAdID"> Android安卓端广告的广告位 只能写入安卓端的 广告位id</param>
    /// <param name="iosAdId">苹果广告位 只能写入苹果端的 广告位id</param>
    /// <param name="isExpressAd">是否是模版广告 会影响 代码认定界面背景颜色 </param>
    private void LoadRewardVideoAd(int orientation, string androidAdID,
        string iosAdId, bool isExpressAd = false)
    {
        if (isLoadingAd)
        {
            return;
        }

        if (_lgAbsRewardVideoAd != null)
        {
            return;
        }

        // All load callbacks are assigned before LoadRewardAd is called.
        _lgAbsRewardVideoAd =
            LGSDKAd.MediationAdService.CreateRewardVideoAd();
        _lgAbsRewardVideoAd.OnLoadError = (code, message) =>
        {
            // The failed object is disposed so a later "1" request can start a new load.
            MainLoad.isLoadADFail = true;
            isLoadingAd = false;
            ReleaseAdObject();
        };
        _lgAbsRewardVideoAd.OnRewardAdLoaded = () =>
        {
            // Interaction handlers are attached only after a successful load, never on the cached
            // or error path.
            isLoadingAd = false;
            RegisterRewardVideoAdInteractionListener();
        };

        _lgAbsRewardVideoAd.OnRewardAdCached = () =>
        {
            isLoadingAd = false;
        };

        LGRewardVideoAdRequestParams request = new LGRewardVideoAdRequestParams();
        request.android_AdId = androidAdID;
        request.ios_AdId = iosAdId;
        request.videoPlayOrientation = orientation;
        request.isExpressAd = isExpressAd;
        request.userID = MainLoad.PlayeruserID;
        request.rewardName = "金币";
        request.rewardAmount = 5;
        // mediaExtra is the literal text "null", not a null reference.
        request.mediaExtra = "null";
        _lgAbsRewardVideoAd.LoadRewardAd(request);

        // The flag stays true until OnLoadError, OnRewardAdLoaded or OnRewardAdCached clears it.
        isLoadingAd = true;
    }

    #endregion
    #region 激励视频监听回调
    /// <summary>
    /// 注册激励视频广告回调
    /// </summary>
    private void RegisterRewardVideoAdInteractionListener()
    {
        if (_lgAbsRewardVideoAd == null)
        {
            return;
        }

        _lgAbsRewardVideoAd.OnAdShow_Interaction = OnRewardedAdShow;
        _lgAbsRewardVideoAd.OnAdClose_Interaction = OnRewardedAdClosed;
        _lgAbsRewardVideoAd.OnVideoError_Interaction = OnVideoError;
        _lgAbsRewardVideoAd.OnRewardAdVerify_Interaction = OnRewardVerify;
        _lgAbsRewardVideoAd.OnAdClick_Interaction = OnRewardClick;

        //以下两个代理方法，分别在广告跳过(用户点击跳过广告)和广告正常播放结束才会被调用，作为排后处理方法。
        //若无排后处理流程，可忽略不实现
        //广告跳过后调用(用户点击跳过广告)
        _lgAbsRewardVideoAd.Android_OnSkippedVideo_Interaction =
            Android_OnSkippedVideo;
        //广告正常播放结束
        _lgAbsRewardVideoAd.Android_OnVideoComplete_Interaction =
            Android_OnVideoComplete;
    }
    private void OnRewardedAdShow()
    {

    }

    private void OnRewardClick()
    {

    }

    /// <summary>
    /// Each ad object is shown at most once; after close it is disposed, and a new "1" request is
    /// needed before the next show.
    /// </summary>
    private void OnRewardedAdClosed()
    {
        MainLoad.isCloseAD = true;
        ReleaseAdObject();
    }

    private void OnVideoError()
    {

    }

    private void OnRewardVerify(bool rewardVerify, float rewardAmount,
        string rewardName)
    {
        // The reward counts as earned only when the network verified it; the amount is not
        // checked.
        if (rewardVerify)
        {
            // This class only ever sets isFinshAD and never clears it.
            MainLoad.isFinshAD = true;
        }
    }

    private void Android_OnVideoComplete()
    {

    }

    private void Android_OnSkippedVideo()
    {
    }
    #endregion
    #region 销毁广告对象
    /// <summary>
    /// Disposes the ad and nulls the field; a second call does nothing because the field is already
    /// null.
    /// </summary>
    public void ReleaseAdObject()
    {
        if (_lgAbsRewardVideoAd != null)
        {
            _lgAbsRewardVideoAd.Dispose();
            _lgAbsRewardVideoAd = null;
        }
    }
    #endregion
}
