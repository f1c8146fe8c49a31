/*
 * Opens the Google Play leaderboards by starting a connection and showing the UI from the
 * connection-result handler.
 */
using UnityEngine;

using SA.Common.Pattern;

public class Leaderboards : MonoBehaviour
{
    /// <summary>
    /// Shows the leaderboards only after a successful connection; on failure it only logs the
    /// result code.
    /// </summary>
    private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
        if(result.IsSuccess) {
            Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        } else {
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
        }
    }

    public void Open()
    {
        // Removing first keeps a single subscription when Open runs repeatedly, so one result
        // shows the UI once.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        Singleton<GooglePlayConnection>.Instance.Connect();

        // Set when connecting starts, before any result arrives.
        PlayerPrefs.SetInt("AuthGP", 1);
        Debug.Log("Start connect gp");
    }

    void OnDestroy()
    {
        // The event is static, so a destroyed object stays subscribed unless removed here.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
    }
}
