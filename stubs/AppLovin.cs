// Stand-in for the AppLovin ad SDK: an ad network is not rebuilt. A preload is answered with the
// event "LOADEDINTER", a show with "DISPLAYEDINTER" then "HIDDENINTER", each sent by SendMessage
// to the listener object's onAppLovinEventReceived.
using UnityEngine;

public static class AppLovin
{
    static string Listener;

    public static void SetUnityAdListener(string gameObjectName)
    {
        Listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        Send("LOADEDINTER");
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    static void Send(string Event)
    {
        GameObject.Find(Listener)?.SendMessage("onAppLovinEventReceived", Event);
    }
}
