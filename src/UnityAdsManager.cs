using UnityEngine;
using UnityEngine.Advertisements;

// The one ad class: plain ads by placement, and a rewarded ad that pays gold when watched to the end.
public class UnityAdsManager : MonoBehaviour
{
    private static UnityAdsManager instance;
    public int reward = 10;

    public static UnityAdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UnityAdsManager").AddComponent<UnityAdsManager>();
            }
            return instance;
        }
    }

    public void ShowAd(string placement)
    {
        Advertisement.Show(placement);
    }

    public void ShowRewardedAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Player.buyItemByGold(-reward);
        }
    }
}
