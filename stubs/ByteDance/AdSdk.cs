// Stand-in for the ad SDK (ByteDance.Union): no network. Init reports success; a rewarded video
// reports loaded on a later frame, and showing it reports show, reward verified, video complete
// and close, one after the other.
using System;
using UnityEngine;

namespace ByteDance.Union
{
    public class Singeton<T> where T : new()
    {
        private static T instance;

        public static T Instance => instance == null ? instance = new T() : instance;
    }

    public static class Log
    {
        public static void D(string message) => Console.WriteLine(message);
    }

    public class LGInitSuccessInfo
    {
        public string DeviceID = "stand-in-device";
        public string InstallID = "stand-in-install";
        public string SsID = "stand-in-ss";
        public string UserUniqueID = "stand-in-user";
    }

    public static class LGSDKCore
    {
        public static void Init(Action<LGInitSuccessInfo> onSuccess, Action<int, string> onFail) => onSuccess(new LGInitSuccessInfo());
    }

    public class LGRewardVideoAdRequestParams
    {
        public string android_AdId, ios_AdId, userID, rewardName, mediaExtra;
        public int videoPlayOrientation, rewardAmount;
        public bool isExpressAd;
    }

    public class LGAbsRewardVideoAd
    {
        public Action<int, string> OnLoadError;
        public Action OnRewardAdLoaded, OnRewardAdCached;
        public Action OnAdShow_Interaction, OnAdClose_Interaction, OnVideoError_Interaction, OnAdClick_Interaction;
        public Action Android_OnSkippedVideo_Interaction, Android_OnVideoComplete_Interaction;
        public Action<bool, float, string> OnRewardAdVerify_Interaction;
        private bool loaded, disposed;

        public void LoadRewardAd(LGRewardVideoAdRequestParams request)
        {
            Engine.NextFrame(() =>
            {
                if (disposed) return;
                loaded = true;
                OnRewardAdLoaded?.Invoke();
                OnRewardAdCached?.Invoke();
            });
        }

        public void ShowRewardAd()
        {
            if (!loaded || disposed) return;
            OnAdShow_Interaction?.Invoke();
            OnRewardAdVerify_Interaction?.Invoke(true, 5, "金币");
            Android_OnVideoComplete_Interaction?.Invoke();
            OnAdClose_Interaction?.Invoke();
        }

        public void Dispose() => disposed = true;
    }

    public static class LGSDKAd
    {
        public static class MediationAdService
        {
            public static LGAbsRewardVideoAd CreateRewardVideoAd() => new LGAbsRewardVideoAd();
        }
    }
}
