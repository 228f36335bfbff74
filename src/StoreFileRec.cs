/// <summary>
/// The promoted game's store record: its link, and how its banner animation plays (times in
/// seconds).
/// </summary>
[System.Serializable]
public class StoreFileRec
{
    public string NetUrl = string.Empty;

    public float AnimPosX;
    public float AnimPosY;

    public bool AnimNeedPlayBack;
    public int TotalQtyFrames;
    public int FadesAllFrame;

    public float DelayTimeBeforeAnim;
    public float DurationFadeBeforeShow;
    public float TimeShowedImage;
    public float DurationFadeAfterShow;
    public float DeltaTimeBetweenAnim;
}
