/*
 * Card used by MiniGame2xMultipleScript. Weight and SubWeight are public values; ShowShirt and
 * HideShirt add and remove a back-side child; CardPressed hands this card to the parent's
 * MiniGame2xMultipleScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardScript : MonoBehaviour
{
    public int Weight;
    public int SubWeight;

    public GameObject CardShirtPrefab;
    public GameObject CardShirtInstance;

    // Use this for initialization
    void Start()
    {}

    // Update is called once per frame
    void Update()
    {}

    public void ShowShirt()
    {
        // The back is placed at the card's local origin at unit scale, so it covers the card. The
        // field keeps only the latest instance.
        CardShirtInstance = Instantiate(CardShirtPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

        CardShirtInstance.transform.SetParent(transform);
		CardShirtInstance.transform.localPosition = new Vector2(0.0f, 0.0f);
		CardShirtInstance.transform.localScale = new Vector3(1, 1, 1);

    }

    public void HideShirt()
    {
        // Does nothing when no back is shown.
        if (CardShirtInstance != null)
        {
            DestroyObject(CardShirtInstance);
            CardShirtInstance = null;
        }
    }

    public void CardPressed()
    {
        // Nothing happens unless the card's parent carries MiniGame2xMultipleScript.
        MiniGame2xMultipleScript MiniGame = transform.parent.gameObject.GetComponent<MiniGame2xMultipleScript>();
        if (MiniGame != null)
        {
            MiniGame.CardPressed(gameObject);
        }
    }
}
