/*
 * Data for one mini-game button: object references, a random range, press and win flags, a bonus
 * amount and a card colour. Its own Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMiniGame : MonoBehaviour
{
    public GameObject Button;
    public GameObject EmptyImage;
    public GameObject WinImage;
    public GameObject WinImagePrefab;

    public Text BonusLabel;

    public int RandMinValue;
    public int RandMaxValue;

    public bool WasPressed;
    public bool IsWinning;
    public int Bonus;

    public enum EnumTypeCard
    {
        etcNone,
        etcRed,
        etcBlack,
    }

    public EnumTypeCard TypeCard;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
