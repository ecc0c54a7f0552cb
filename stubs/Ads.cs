// Plain stand-ins for the ad, dialog, sign-in, leaderboard and rating services: Unity Ads (Advertisement), the
// AdMob interstitial controller, native message boxes, Google Play sign-in and leaderboard, the rating prompt and
// the leaderboard server (GameLeaderboard). None is on these machines or rebuilt: each prints what a player would
// see and answers so the scripts run.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        /// <summary>
        /// Stand-in only: how the viewer ends the next videos. Finished unless a test sets another.
        /// </summary>
        public static ShowResult viewerResult = ShowResult.Finished;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            System.Console.WriteLine("[ad] " + placementId + " (" + viewerResult + ")");
            options.resultCallback(viewerResult);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
    }
}

public class SA_Singleton<T> where T : class, new()
{
    private static T single;

    public static T instance
    {
        get { return single ?? (single = new T()); }
    }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    /// <summary>
    /// Raised each time an interstitial has loaded.
    /// </summary>
    public event Action OnInterstitialLoaded = delegate { };

    private bool loaded;

    public void Init(string bannerUnitId)
    {
    }

    public void SetInterstisialsUnitID(string unitId)
    {
    }

    public void LoadInterstitialAd()
    {
        loaded = true;
        OnInterstitialLoaded();
    }

    public void StartInterstitialAd()
    {
        LoadInterstitialAd();
    }

    /// <summary>
    /// Shows the loaded interstitial, once; with none loaded nothing shows.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (loaded)
        {
            loaded = false;
            Console.WriteLine("[ad] interstitial");
        }
    }
}

public static class AndroidMessage
{
    public static void Create(string title, string message)
    {
        Console.WriteLine("[dialog] " + title + ": " + message);
    }
}

public static class IOSMessage
{
    public static void Create(string title, string message)
    {
        Console.WriteLine("[dialog] " + title + ": " + message);
    }
}

public enum GPConnectionState
{
    STATE_DISCONNECTED,
    STATE_CONNECTED
}

/// <summary>
/// Google Play sign-in: there is no such service here, so a connect is printed and the state stays disconnected.
/// </summary>
public class GooglePlayConnection
{
    public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
    public static readonly GooglePlayConnection Instance = new GooglePlayConnection();

    public void Connect()
    {
        Console.WriteLine("[leaderboard] sign-in asked; no Google Play service here");
    }
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager Instance = new GooglePlayManager();

    public void ShowLeaderBoardById(string leaderboardId)
    {
        Console.WriteLine("[leaderboard] show " + leaderboardId);
    }

    public void SubmitScoreById(string leaderboardId, long score)
    {
        Console.WriteLine("[leaderboard] submit " + score + " to " + leaderboardId);
    }
}

public class UniRate
{
    public static readonly UniRate Instance = new UniRate();

    public void PromptIfNetworkAvailable()
    {
        Console.WriteLine("[rate] Rate this game?");
    }
}

/// <summary>
/// The leaderboard server.
/// </summary>
public static class GameLeaderboard
{
    public static void CreateUser(string facebookId, string password, string email, string userName, string gender)
    {
        Console.WriteLine("[leaderboard] create user '" + userName + "'");
    }
}
