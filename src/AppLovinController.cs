/*
 * Receives AppLovin event strings and passes interstitial loaded, hidden and failed events to the
 * AdsSystemAppLovin set through LinkAdsSystem. Until that link is set, every event is dropped.
 */
using UnityEngine;

public class AppLovinController : MonoBehaviour
{
    public AdsSystemAppLovin AdsAppLovin;

    public AppLovinController ()
                                 {}

    public void LinkAdsSystem (AdsSystemAppLovin AdsSystem)
                                 {
        AdsAppLovin = AdsSystem;
    }

    /// <summary>
    /// The tests run in order and the first match wins. The first three match substrings, while the
    /// failure case needs the whole string to equal LOADINTERFAILED. A displayed event matches but
    /// does nothing.
    /// </summary>
    void onAppLovinEventReceived (string ev)
                                 {
        if (ev.Contains ("DISPLAYEDINTER"))
                                 {
        } else
        if (ev.Contains ("HIDDENINTER")) {
            if (AdsAppLovin != null) {
                AdsAppLovin.AppLovinDismissed ();
            }
        } else
        if (ev.Contains ("LOADEDINTER"))
                                 {
            if (AdsAppLovin != null)
                                 {
                AdsAppLovin.AppLovinLoaded ();
            }
        } else
        if (string.Equals (ev, "LOADINTERFAILED")) {
            if (AdsAppLovin != null)
                                 {
                AdsAppLovin.AppLovinFailed ();
            }
        }
    }
}
