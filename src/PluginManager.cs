/*
 * Holds the ad unit IDs set in the Inspector and, on Start, passes them to Admob_Manager,
 * initialises it, logs APP_START and initialises Firebase through FirebaseManager. The object then
 * survives scene loads. Other code reaches it through SharedInstance, and its Show and Hide
 * methods forward to Admob_Manager.
 */
using UnityEngine;

public class PluginManager : MonoBehaviour
{
    public string Ad_App_ID;        // Your Ad ID
    public string Ad_Interstitial_ID;       // Your Interstitial ID
    public string Ad_BannerID;                // Your BannerID ID
    public string Ad_Rewarded_ID;             // Your Rewarded ID

    private static PluginManager _instance = null;
    // Start is called before the first frame update
    void Start()
    {
        Start_all_sdk();

        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Found once with FindObjectOfType and cached. It is null while no PluginManager exists in the
    /// scene.
    /// </summary>
    public static PluginManager SharedInstance   // 共有インスタンスの取得
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PluginManager)) as PluginManager;
            }
            return _instance;
        }
    }
    public void Start_all_sdk()
    {
        // The IDs are assigned before Init_Admob so that initialisation sees them.
        Admob_Manager.SharedInstance.AppID = Ad_App_ID;
        Admob_Manager.SharedInstance.Interstitial_AdUnit_ID = Ad_Interstitial_ID;
        Admob_Manager.SharedInstance.Banner_AdUnit_ID = Ad_BannerID;
        Admob_Manager.SharedInstance.Rewarded_AdUnit_ID = Ad_Rewarded_ID;

        Admob_Manager.SharedInstance.Init_Admob();

        Firebase.Analytics.FirebaseAnalytics.LogEvent("APP_START");
        FirebaseManager.SharedInstance.InitialiseFirebase();
    }

    public void ShowInterstitialAds()
    {
        Admob_Manager.SharedInstance.Show_InterstitialAds();
    }
    public void ShowRewardedAds()
    {
        Admob_Manager.SharedInstance.Show_RewardedAds();
    }

    public void ShowBannerAds()
    {
        Debug.Log("showbanner-----");
        Admob_Manager.SharedInstance.Show_Banner();
    }

    public void HideBannerAds()
    {
        Debug.Log("hidebanner-----");
        Admob_Manager.SharedInstance.Hide_Banner();
    }

    public void DestroyBannerAds()
    {
        Debug.Log("hidebanner-----");
        Admob_Manager.SharedInstance.Destroy_Banner();
    }
}
