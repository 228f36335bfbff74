/*
 * Runs a ship-shooting bonus round. RunBonusGame resets the score state, draws the losing index
 * and swaps the music; each ship press then starts a chain of coroutines. MainShipFire blocks
 * further presses, plays the shot, and branches on whether the ship's WinIndex equals LoseIndex. A
 * hit runs MainFireMissingOk, which scores, swaps the ship for a wreck and unblocks presses. A
 * miss runs MainFireMissing, then FireEnemy, then EndBonusGame, which shows the win frame and
 * hands control back through SlotScript.BonusGameCompleted, so the round ends only on a miss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BonusGameScript : MonoBehaviour 
{
    public List<GameObject> SpawnShipLinePoints;

    /// <summary>
    /// Drawn in RunBonusGame from 0 to 3. Pressing the ship whose WinIndex matches it is the miss
    /// that ends the round.
    /// </summary>
    public int LoseIndex;

    public GameObject StartDialog;

    public GameObject MainShipFirePrefab;
    public GameObject MainShipFireInstance;

    public GameObject ShipDestructionPrefab;
    public GameObject ShipDestructionInstance;

    public GameObject ShipFirePrefab;
    public GameObject ShipFireInstance;

    public GameObject WaterPrefab;
    public GameObject WaterInstance;

    /// <summary>
    /// True from the moment a shot starts until a hit's wreck animation ends. MainShipFire ignores
    /// presses made in between.
    /// </summary>
    public bool IsBlockedPress = false;

    public GameObject FrameWinPrefab;
    public GameObject FrameInstance = null;

    public GameObject TotalScores;

    /// <summary>
    /// TotalWinScores adds up the amounts ShowScores awards per hit. CurrentWinScores is the latest
    /// hit's amount, and QtyDestroyedShips counts hits to pick that amount.
    /// </summary>
    public int TotalWinScores;
    public int CurrentWinScores;
    public int StartWinScores;
    public int QtyDestroyedShips;

    public GameObject BonusScoresPrefab;
    public GameObject ScoresInstance;

    private GameObject SlotManager;
    private SlotManagerScript SlotScript;

    public AudioClip EndGameSound;
    public AudioClip FireOkSound;
    public AudioClip FireFailedSound;
    public AudioClip BonusStartSound;

    public void RunBonusGame()
    {
        // Later steps call SlotScript without checking it, so an object tagged SlotManager with a
        // SlotManagerScript must exist when the round starts.
        SlotManager = GameObject.FindGameObjectWithTag("SlotManager");
        if (SlotManager != null)
        {
            SlotScript = SlotManager.GetComponent<SlotManagerScript>();
        }

        IsBlockedPress = false;

        FrameInstance = null;

        StartWinScores = 0;
        CurrentWinScores = 0;
        TotalWinScores = 0;

        QtyDestroyedShips = 0;

        if (TotalScores != null)
        {
            TextMesh Scores = TotalScores.GetComponent<TextMesh>();
            Scores.text = "WINS: " + TotalWinScores;

            TotalScores.GetComponent<Renderer>().sortingOrder = 128;
        }

        // The integer overload excludes the upper bound, so LoseIndex is 0, 1, 2 or 3.
        LoseIndex = Random.Range(0, 4);

        SlotScript.PlayAudioClipShot (BonusStartSound);

        // The slot background music stops before the bonus track starts; EndBonusGame stops the
        // bonus track and brings the slot music back.
        SlotScript.StopSoundBackground();
        SlotScript.PlaySoundBackgroundBonusGame();
    }

    /// <summary>
    /// Always starts a coroutine. The IsBlockedPress check inside MainShipFire is what drops
    /// presses while a shot is running.
    /// </summary>
    public void ShipWasPressed(ShipScript ShipPressed)
    {
        StartCoroutine(MainShipFire(ShipPressed));
    }

    IEnumerator MainShipFire(ShipScript ShipPressed)
    {
        if (!IsBlockedPress)
        {
            // Set before the first yield, so a second press during the one-second shot finds it
            // already set.
            IsBlockedPress = true;

            // Hides every ship's cannon point, then shows only the pressed ship's. Each entry must
            // carry a ShipScript.
            foreach (GameObject ship in SpawnShipLinePoints)
            {
                ship.GetComponent<ShipScript>().CannonPoint.SetActive(false);
            }

            ShipPressed.CannonPoint.SetActive(true);

            bool IsFailFire = ShipPressed.WinIndex == LoseIndex;

            // Without a shot prefab there is no sound and no one-second wait, and the hit or miss
            // branch starts at once.
            if (MainShipFirePrefab != null)
            {
                MainShipFireInstance = Instantiate(MainShipFirePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

                MainShipFireInstance.transform.SetParent(transform);
                MainShipFireInstance.transform.localPosition = ShipPressed.FirePoint.transform.localPosition;
                MainShipFireInstance.transform.localScale = new Vector3(1, 1, 1);

                MainShipFireInstance.GetComponent<SpriteRenderer>().sortingOrder = 118;

                if (IsFailFire)
                {
                    SlotScript.PlayAudioClipShot (FireFailedSound);
                }
                else
                {
                    SlotScript.PlayAudioClipShot (FireOkSound);
                }

                yield return new WaitForSeconds(1.0f);

                DestroyObject(MainShipFireInstance);
                MainShipFireInstance = null;
            }

            if (IsFailFire)
            {
                StartCoroutine(MainFireMissing(ShipPressed));
            }
            else
            {
                StartCoroutine(MainFireMissingOk(ShipPressed));
            }
        }
    }

    IEnumerator MainFireMissingOk(ShipScript ShipPressed)
    {
        // Scores are added before the wreck appears, so the label and the total update at the
        // moment of the hit.
        ShowScores (ShipPressed.ScoresPoint);

        if (ShipDestructionPrefab != null)
        {
            ShipPressed.gameObject.SetActive(false);
            ShipPressed.IsDestroyed = true;

            ShipDestructionInstance = Instantiate(ShipDestructionPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

            ShipDestructionInstance.transform.SetParent(transform);
            // The wreck takes the ship's position and, after the second scale assignment, the
            // ship's scale.
            ShipDestructionInstance.transform.localPosition = ShipPressed.gameObject.transform.localPosition;
            ShipDestructionInstance.transform.localScale = new Vector3(1, 1, 1);
            ShipDestructionInstance.transform.localScale = ShipPressed.gameObject.transform.localScale;

            ShipDestructionInstance.GetComponent<SpriteRenderer>().sortingOrder = 118;

            // Presses stay blocked for the 2.5 s wreck animation. Then the start sound plays again
            // and the next shot is allowed; the wreck object stays in place.
            yield return new WaitForSeconds(2.5f);

            SlotScript.PlayAudioClipShot(BonusStartSound);

            IsBlockedPress = false;
        }
    }

    IEnumerator MainFireMissing(ShipScript ShipPressed)
    {
        if (WaterPrefab != null)
        {
            WaterInstance = Instantiate(WaterPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

            WaterInstance.transform.SetParent(transform);
            // The splash appears at the ship's MissingPoint, lasts 1.5 s, and is removed before
            // the enemy fires back.
            WaterInstance.transform.localPosition = ShipPressed.MissingPoint.transform.localPosition;
            WaterInstance.transform.localScale = new Vector3(1, 1, 1);

            WaterInstance.GetComponent<SpriteRenderer>().sortingOrder = 118;

            yield return new WaitForSeconds(1.5f);

            DestroyObject(WaterInstance);
            WaterInstance = null;
        }

        StartCoroutine(FireEnemy(ShipPressed));
    }

    IEnumerator FireEnemy(ShipScript ShipPressed)
    {
        if (ShipFirePrefab != null)
        {
            // The pressed ship is hidden and replaced by its firing animation, which runs for 3.5
            // s before the round ends.
            ShipPressed.gameObject.SetActive(false);

            ShipFireInstance = Instantiate(ShipFirePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            ShipFireInstance.transform.SetParent(transform);
            ShipFireInstance.transform.localPosition = ShipPressed.gameObject.transform.localPosition;
            ShipFireInstance.transform.localScale = new Vector3(1, 1, 1);
            ShipFireInstance.transform.localScale = ShipPressed.gameObject.transform.localScale;

            ShipFireInstance.GetComponent<SpriteRenderer>().sortingOrder = 118;

            yield return new WaitForSeconds(3.5f);
        }

        StartCoroutine(EndBonusGame());
    }

    private void ShowScores (GameObject SpawnPoint)
                               {
        // The hit count picks the amount: first hit 100, second 150, third 200, so three hits
        // total 450. From a fourth hit on, no branch matches and CurrentWinScores keeps 200,
        // adding 200 each time.
        QtyDestroyedShips++;

        if (QtyDestroyedShips == 1)
                               {
            CurrentWinScores = 100;
        }
        if (QtyDestroyedShips == 2)
                               {
            CurrentWinScores = 150;
        }
        if (QtyDestroyedShips == 3)
                               {
            CurrentWinScores = 200;
        }

        TotalWinScores += CurrentWinScores;

        TextMesh TotalWin = TotalScores.GetComponent<TextMesh>();
        TotalWin.text = "WINS: " + TotalWinScores;

        ScoresInstance = Instantiate(BonusScoresPrefab,
                                     new Vector3 (0, 0, 0),
                                     Quaternion.Euler (new Vector3(0, 0, 0))) as GameObject;

        ScoresInstance.transform.SetParent (transform);
        ScoresInstance.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
        // The label sits 0.3 units above the spawn point at a tenth of normal size.
        ScoresInstance.transform.localPosition = new Vector2(SpawnPoint.transform.localPosition.x, SpawnPoint.transform.localPosition.y + 0.3f);

        ScoresInstance.GetComponent<Renderer>().sortingOrder = 128;

        TextMesh ScoresTextM = ScoresInstance.GetComponent<TextMesh>();
        ScoresTextM.text = "+" + CurrentWinScores;

        // The label object stays in the scene under this one; the field only held it while it was
        // set up.
        ScoresInstance = null;
    }

    IEnumerator EndBonusGame()
    {
        SlotScript.StopSoundBackgroundBonusGame ();
        SlotScript.PlayAudioClipShot (EndGameSound);

        // A miss on the first shot leaves the total at 0, so no win frame appears and there is no
        // 2.5 s wait.
        if (TotalWinScores != 0)
        {
            FrameInstance = Instantiate(FrameWinPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

            FrameInstance.transform.SetParent (transform);
            FrameInstance.transform.localPosition = new Vector2(0, 0);
			FrameInstance.transform.localScale = new Vector3(1, 1, 1);

            BonusWinScript BonusWin = FrameInstance.GetComponent<BonusWinScript>();
            BonusWin.SetText(TotalWinScores);

            yield return new WaitForSeconds(2.5f);
        }

        // Background music resumes only if it is not already playing, then the slot manager is
        // told the round is over.
        if (!SlotScript.SoundBackground.isPlaying)
        {
            SlotScript.PlaySoundBackground();
        }

        SlotScript.BonusGameCompleted();
    }
}
