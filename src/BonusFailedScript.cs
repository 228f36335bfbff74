/*
 * Bonus result panel. SetText writes the won amount and lifts the text and button above the bonus
 * game's layers; ButtonPressed destroys the panel.
 */
using UnityEngine;

public class BonusFailedScript : MonoBehaviour
{
    public GameObject Text;
    public GameObject CollectButton;

    public void SetText(int WinScores)
    {
        // 142 sits above the 118 effects and the 128 score labels that BonusGameScript uses.
        CollectButton.GetComponent<Renderer>().sortingOrder = 142;
        Text.GetComponent<Renderer>().sortingOrder = 142;

        TextMesh TextM = Text.GetComponent<TextMesh>();
        TextM.text = "CONGRATULATIONS!\nYOU WON " + WinScores;
    }

    /// <summary>
    /// The collect button closes this panel.
    /// </summary>
    public void ButtonPressed()
    {
        DestroyObject(gameObject);
    }
}
