/// <summary>
/// Interstitials through the AppLovin SDK, whose events AppLovinController hands on here.
/// </summary>
public class AdsSystemAppLovin
{
    public bool IsInterstitialLoaded;

    public void Init(string ListenerName)
    {
        AppLovin.SetUnityAdListener(ListenerName);
        AppLovin.PreloadInterstitial();
    }

    public void AppLovinLoaded()
    {
        IsInterstitialLoaded = true;
    }

    public void AppLovinFailed()
    {
        IsInterstitialLoaded = false;
    }

    public void AppLovinDismissed()
    {
        AppLovin.PreloadInterstitial();
    }

    public void Show()
    {
        IsInterstitialLoaded = false;
        AppLovin.ShowInterstitial();
    }
}
