using System.Collections.Generic;

/// <summary>
/// Reads the DEFAULT section of Ads_Settings.ADS_SETTINGS, "&lt;DEFAULT=PLACE:NET,NET;...&gt;",
/// into each place's networks, in order.
/// </summary>
public class AdsSystemParse
{
    public Dictionary<string, string[]> Places = new Dictionary<string, string[]>();

    public void InitParseData(bool NeedLoadNextScene)
    {
        string Settings = Ads_Settings.ADS_SETTINGS;
        int SectionStart = Settings.IndexOf("<DEFAULT=") + "<DEFAULT=".Length;
        string Section = Settings.Substring(SectionStart, Settings.IndexOf('>', SectionStart) - SectionStart);

        Places.Clear();
        foreach (string Place in Section.Split(';'))
        {
            if (Place != string.Empty)
            {
                string[] NameAndNetworks = Place.Split(':');
                Places[NameAndNetworks[0]] = NameAndNetworks[1].Split(',');
            }
        }

        if (NeedLoadNextScene)
        {
            AdsSystem_Manager.Instance.NeedLoadNextScene();
        }
    }
}
