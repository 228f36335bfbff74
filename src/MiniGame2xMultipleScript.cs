using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Doubling mini-game: the player picks one of the face-down cards, and a card that beats the
/// dealer's doubles the bet. The higher Weight wins; an equal Weight is decided by SubWeight.
/// </summary>
public class MiniGame2xMultipleScript : MonoBehaviour
{
    public List<GameObject> CardPrefabs;

    public GameObject DealerCardPoint;
    public List<GameObject> CardPoints;

    public GameObject WinText;

    public int BetScores;
    public int WinScores;

    private CardScript DealerCard;
    private bool IsCardOpened;

    void Start()
    {
        List<GameObject> Deck = new List<GameObject>(CardPrefabs);

        DealerCard = DealCard(Deck, DealerCardPoint);

        foreach (GameObject CardPoint in CardPoints)
        {
            DealCard(Deck, CardPoint).ShowShirt();
        }
    }

    CardScript DealCard(List<GameObject> Deck, GameObject CardPoint)
    {
        int Index = Random.Range(0, Deck.Count);

        GameObject Card = Instantiate(Deck[Index], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        Deck.RemoveAt(Index);

        Card.transform.SetParent(transform);
        Card.transform.localPosition = CardPoint.transform.localPosition;
        Card.transform.localScale = new Vector3(1, 1, 1);

        return Card.GetComponent<CardScript>();
    }

    /// <summary>
    /// Only the first press on a face-down card counts; the dealer's card is face up.
    /// </summary>
    public void CardPressed(GameObject Card)
    {
        CardScript Pressed = Card.GetComponent<CardScript>();
        if (IsCardOpened || Pressed.CardShirtInstance == null)
        {
            return;
        }

        IsCardOpened = true;
        Pressed.HideShirt();

        bool IsWin = Pressed.Weight > DealerCard.Weight ||
                     (Pressed.Weight == DealerCard.Weight && Pressed.SubWeight > DealerCard.SubWeight);

        WinScores = IsWin ? BetScores * 2 : 0;

        TextMesh WinTextM = WinText.GetComponent<TextMesh>();
        WinTextM.text = "WINS: " + WinScores;
    }
}
