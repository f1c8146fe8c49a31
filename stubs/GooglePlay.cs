// Stand-in for the Android native and Google Play plugin: device accounts, sign-in, cloud messaging,
// popups, local notifications and the billing inventory, kept in memory and printed. No purchase is made.
using System;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : class, new()
    {
        static T _instance;
        public static T Instance => _instance ??= new T();
        public static T instance => Instance;
    }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    public static List<string> deviceAccounts = new List<string>();
    public List<string> deviceGoogleAccountList = new List<string>();
    public void RetrieveDeviceGoogleAccounts() { deviceGoogleAccountList = new List<string>(deviceAccounts); }
    /// <summary>
    /// This stub only logs; the plugin opens the Google Play leaderboards screen.
    /// </summary>
    public void ShowLeaderBoardsUI() { Debug.Log("Google Play: leaderboards shown"); }
}

public enum GooglePlayConnectionCode { SUCCESS, SIGN_IN_REQUIRED }

public class GooglePlayConnectionResult
{
    public GooglePlayConnectionCode code;
    public bool IsSuccess => code == GooglePlayConnectionCode.SUCCESS;
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

    /// <summary>
    /// Here the result event fires before Connect returns, and it succeeds only when deviceAccounts
    /// holds an account; the plugin reports the sign-in later from the device.
    /// </summary>
    public void Connect() =>
        ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { code = GooglePlayManager.deviceAccounts.Count > 0 ? GooglePlayConnectionCode.SUCCESS : GooglePlayConnectionCode.SIGN_IN_REQUIRED });
}

public class GooglePlayerTemplate { }

public class GP_GCM_RegistrationResult { public bool IsSucceeded; }

public class GoogleCloudMessageService : Singleton<GoogleCloudMessageService>
{
    public static event Action<GP_GCM_RegistrationResult> ActionCMDRegistrationResult;
    public string registrationId;

    public void Init()
    {
        bool reached = Application.internetReachability != NetworkReachability.NotReachable;
        if (reached)
            registrationId = Guid.NewGuid().ToString("N");
        ActionCMDRegistrationResult?.Invoke(new GP_GCM_RegistrationResult { IsSucceeded = reached });
    }
}

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message) { Debug.Log("Popup " + title + ": " + message); }
}

public class AndroidNotificationBuilder
{
    public int id, seconds;
    public string title, message;
    public AndroidNotificationBuilder(int id, string title, string message, int seconds) { this.id = id; this.title = title; this.message = message; this.seconds = seconds; }
}

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
    public Dictionary<int, AndroidNotificationBuilder> scheduled = new Dictionary<int, AndroidNotificationBuilder>();

    public void ScheduleLocalNotification(AndroidNotificationBuilder n)
    {
        scheduled[n.id] = n;
        Debug.Log("Notification " + n.id + " in " + n.seconds + " s: " + n.title + " " + n.message);
    }

    public void CancelLocalNotification(int id, bool clearFromTray)
    {
        scheduled.Remove(id);
        Debug.Log("Notification " + id + " cancelled");
    }
}

[Serializable]
public class ProductDetails { public string id, LocalizedPrice; }

public class AndroidInventory
{
    public ProductDetails[] products = new ProductDetails[0];
    public ProductDetails GetProductDetails(string id) => System.Array.Find(products, p => p.id == id);
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
    public static AndroidInAppPurchaseManager Client => Instance;
    public AndroidInventory Inventory = new AndroidInventory();
}
