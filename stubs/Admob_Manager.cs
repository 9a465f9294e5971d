// Stand-in for the AdMob plug-in: it logs each ad that it would show.
using UnityEngine;

public class Admob_Manager : MonoBehaviour
{
    public string AppID, Interstitial_AdUnit_ID, Banner_AdUnit_ID, Rewarded_AdUnit_ID;
    private static Admob_Manager _instance;
    private bool started;

    public static Admob_Manager SharedInstance => _instance ??= FindObjectOfType(typeof(Admob_Manager)) as Admob_Manager;

    public void Init_Admob() => started = !string.IsNullOrEmpty(AppID);

    public void Show_InterstitialAds() => Show(Interstitial_AdUnit_ID);
    public void Show_RewardedAds() => Show(Rewarded_AdUnit_ID);
    public void Show_Banner() => Show(Banner_AdUnit_ID);
    public void Hide_Banner() => Debug.Log("Banner hidden");
    public void Destroy_Banner() => Debug.Log("Banner destroyed");

    private void Show(string unitID)
    {
        if (started && !string.IsNullOrEmpty(unitID)) Debug.Log("Ad shown: " + unitID);
    }
}
