using UnityEngine;

/// <summary>
/// One ship of the bonus round, a child of the round's object; a press is handed to the round.
/// </summary>
public class ShipScript : MonoBehaviour
{
    public GameObject CannonPoint;
    public GameObject FirePoint;
    public GameObject ScoresPoint;
    public GameObject MissingPoint;

    public int WinIndex;
    public bool IsDestroyed;

    void OnMouseUp()
    {
        BonusGameScript BonusGame = transform.parent.gameObject.GetComponent<BonusGameScript>();
        if (BonusGame != null)
        {
            BonusGame.ShipWasPressed(this);
        }
    }
}
