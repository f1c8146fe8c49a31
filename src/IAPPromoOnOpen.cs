using UnityEngine;

// Shows an ad when the main menu opens.
public class IAPPromoOnOpen : MonoBehaviour
{
    private void Start()
    {
        // Runs once, before the first frame, when this component starts.
        UnityAdsManager.Instance.ShowAd("mainMenuOpen");
    }

    private void Update()
    {
    }
}
