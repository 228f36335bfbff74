using UnityEngine;

/// <summary>
/// The scene's ads, on the object tagged "SceneManager": its cross-promotion banner and, when
/// asked, an interstitial.
/// </summary>
public class AdsSceneManager : MonoBehaviour
{
    public CrossGameBanner Banner;
    public AdsSystemCrossGame CrossGame;

    public void InitSceneManager(bool NeedShowInterstitial)
    {
        if (CrossGame.ExistAnimation)
        {
            CrossGame.ShowAnimationFrame(0);
        }

        Banner.SetBannerPic(CrossGame, CrossGame.BannerTexture, CrossGame.AnimFrameTexture);
        Banner.SetAnchor(0.5f, 0);

        if (NeedShowInterstitial)
        {
            AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.Interstitial);
        }
    }
}
