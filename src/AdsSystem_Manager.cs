using UnityEngine;

/// <summary>
/// The ad system: which networks serve each place, read by Parse, and the interstitials shown
/// through them. One instance, made on first use.
/// </summary>
public class AdsSystem_Manager
{
    /// <summary>
    /// Each place's key in Ads_Settings.ADS_SETTINGS is its name in capitals.
    /// </summary>
    public enum EnumPlaceInterstitial
    {
        StartGame,
        Interstitial,
    }

    private static AdsSystem_Manager _Instance;

    public static AdsSystem_Manager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new AdsSystem_Manager();
            }
            return _Instance;
        }
    }

    public AdsSystemParse Parse;
    public AdsSystemAppLovin AppLovin;

    public event System.Action OnNeedLoadNextScene;

    public void InitSystem()
    {
        Parse = new AdsSystemParse();
        AppLovin = new AdsSystemAppLovin();

        AppLovinController Controller = Object.FindObjectOfType<AppLovinController>();
        Controller.LinkAdsSystem(AppLovin);

        AppLovin.Init(Controller.gameObject.name);
    }

    public void NeedLoadNextScene()
    {
        if (OnNeedLoadNextScene != null)
        {
            OnNeedLoadNextScene();
        }
    }

    /// <summary>
    /// Shows the interstitial of the first network listed for the place that has one loaded.
    /// Networks with no system here are passed over.
    /// </summary>
    public void ShowInterstitial(EnumPlaceInterstitial Place)
    {
        foreach (string Network in Parse.Places[Place.ToString().ToUpper()])
        {
            if (Network == "APPLOVIN" && AppLovin.IsInterstitialLoaded)
            {
                AppLovin.Show();
                return;
            }
        }
    }
}
