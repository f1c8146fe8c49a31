using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine for each test: no objects, no prefs, a new data folder, and the output kept.
public abstract class Scene
{
    protected StringWriter Out = new StringWriter();

    protected Scene()
    {
        GameObject.all.Clear();
        PlayerPrefs.DeleteAll();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.loadedLevelName = "";
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.isMobilePlatform = false;
        Advertisement.result = ShowResult.Finished;
        GooglePlayManager.deviceAccounts.Clear();
        Notification.active = false;
        Console.SetOut(Out);
    }

    protected static T Add<T>(string name = "o", string tag = null) where T : Component => new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static void Frames(int n = 1, bool key = false)
    {
        for (int i = 0; i < n; i++)
        {
            Input.anyKey = key;
            Engine.Step();
        }
    }
}
