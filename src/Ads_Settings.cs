/*
 * Static strings used as global ad configuration: an app name, a settings endpoint, identifiers
 * for each ad network and a fallback slot table.
 */
using UnityEngine;


public static class Ads_Settings
{
    /// <summary>
    /// The fallback table sits inside angle brackets after DEFAULT=. Each entry ends with a
    /// semicolon and names a placement, then a colon, then its networks separated by commas.
    /// </summary>
    public static string ADS_SETTINGS = "<DEFAULT=TOPBANNER_GAMEPLAY:ADMOB;STARTGAME:APPLOVIN,CHARTBOOST,STARTAPP;INTERSTITIAL:APPLOVIN,CHARTBOOST,STARTAPP;EXITGAME:APPLOVIN,CHARTBOOST,STARTAPP;>";
    public static string ADS_SETTINGS_URL = "http://adsettings.example/api/slots";
    public static string APPNAME = "DOOMSLOTS_PIRATESTREASURES";
    public static string PLAYHAVEN_AppToken = "YOUR_PLAYHAVEN_APP_TOKEN";
    public static string PLAYHAVEN_AppSecret = "YOUR_PLAYHAVEN_APP_SECRET";
    public static string ADMOB_BANNERS_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string ADMOB_INTERSTISIALS_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public static string MOBFOX_ADS_ID = "YOUR_MOBFOX_ADS_ID";
}
