using UnityEngine;

/// <summary>
/// The slot machine, on the object tagged "SlotManager": its music and shot sounds, and the bonus
/// round and doubling mini-game that a spin's result opens.
/// </summary>
public class SlotManagerScript : MonoBehaviour
{
    public AudioSource SoundBackground;
    public AudioSource SoundBackgroundBonusGame;
    public AudioSource SoundShot;

    public GameObject BonusGamePrefab;
    public GameObject MiniGamePrefab;
    public GameObject CurrentMiniGame;

    private GameObject BonusGameInstance;

    public void PlayAudioClipShot(AudioClip Clip)
    {
        SoundShot.PlayOneShot(Clip);
    }

    public void PlaySoundBackground()
    {
        SoundBackground.Play();
    }

    public void StopSoundBackground()
    {
        SoundBackground.Stop();
    }

    public void PlaySoundBackgroundBonusGame()
    {
        SoundBackgroundBonusGame.Play();
    }

    public void StopSoundBackgroundBonusGame()
    {
        SoundBackgroundBonusGame.Stop();
    }

    /// <summary>
    /// A new round each time, since a round leaves its ships hidden and its popups behind.
    /// </summary>
    public void ShowBonusGame()
    {
        BonusGameInstance = ShowPrefab(BonusGamePrefab);
        BonusGameInstance.GetComponent<BonusGameScript>().RunBonusGame();
    }

    public void BonusGameCompleted()
    {
        DestroyObject(BonusGameInstance);
        BonusGameInstance = null;
    }

    public void ShowMiniGame(int BetScores)
    {
        CurrentMiniGame = ShowPrefab(MiniGamePrefab);
        CurrentMiniGame.GetComponent<MiniGame2xMultipleScript>().BetScores = BetScores;
    }

    public void HideCurrentMiniGame()
    {
        DestroyObject(CurrentMiniGame);
        CurrentMiniGame = null;
    }

    GameObject ShowPrefab(GameObject Prefab)
    {
        GameObject Instance = Instantiate(Prefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

        Instance.transform.SetParent(transform);
        Instance.transform.localScale = new Vector3(1, 1, 1);

        return Instance;
    }
}
