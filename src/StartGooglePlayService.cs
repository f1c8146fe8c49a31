using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.UI;

public class StartGooglePlayService : MonoBehaviour
{
    public Text login;
    public GooglePlayerTemplate currentPlayer;
    public bool isConnect;

    void Start()
    {
        Singleton<GooglePlayManager>.instance.RetrieveDeviceGoogleAccounts();
    }

    void Update()
    {
        // Each frame the text is rebuilt with every account on its own line.
        string accounts = string.Empty;
        foreach (string account in Singleton<GooglePlayManager>.instance.deviceGoogleAccountList)
        {
            accounts = accounts + account + "\n";
        }

        login.text = accounts;
    }
}
