using UnityEngine;

/// <summary>
/// A cross-promotion banner's record: the store record, the banner, and its animation's frames
/// side by side in BannerAnimTexture, of which AnimFrameTexture holds the one shown.
/// </summary>
[System.Serializable]
public class AdsSystemCrossGame
{
    public StoreFileRec ShowedStoreFileRec;

    public Texture2D BannerTexture;
    public Texture2D BannerAnimTexture;
    public Texture2D AnimFrameTexture;

    public bool IsPauseAnim;
    public int QtyPresses;

    public bool ExistAnimation
    {
        get { return BannerAnimTexture != null; }
    }

    public void WasPressed()
    {
        QtyPresses++;
    }

    public void ShowAnimationFrame(int FrameIndex)
    {
        int FrameWidth = BannerAnimTexture.width / ShowedStoreFileRec.TotalQtyFrames;

        if (AnimFrameTexture == null)
        {
            AnimFrameTexture = new Texture2D(FrameWidth, BannerAnimTexture.height);
            AnimFrameTexture.name = "AnimFrame";
        }

        AnimFrameTexture.SetPixels(BannerAnimTexture.GetPixels(FrameIndex * FrameWidth, 0, FrameWidth, BannerAnimTexture.height));
    }

    public void SetExportAnimFrameTexture()
    {
        AnimFrameTexture.Apply();
    }
}
