/*
 * Win frame shown by EndBonusGame. SetText writes the total above the other layers unless Text is
 * unset, and ButtonPressed destroys the frame.
 */
using UnityEngine;

public class BonusWinScript : MonoBehaviour
{
    public GameObject Text;

    public void SetText(int WinScores)
    {
        if (Text == null)
        {
            return;
        }

        Text.GetComponent<Renderer>().sortingOrder = 142;

        TextMesh TextM = Text.GetComponent<TextMesh>();
        TextM.text = "CONGRATULATIONS!\nYOU WON " + WinScores;
    }

    public void ButtonPressed()
    {
        DestroyObject(gameObject);
    }
}
