// The start: a console program doing the host's part of Unity's player. Scenes.cs builds what the
// scenes hold; this reads one command a line, makes the press a player would make, and runs a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Dictionary<string, Action<string>> Commands = new Dictionary<string, Action<string>>
        {
            ["bonus"] = _ => SlotManager().ShowBonusGame(),
            ["ship"] = N => Press(Ship(int.Parse(N)), "ship " + N),
            ["collect"] = _ => Press(UnityEngine.Object.FindObjectOfType<BonusCollectButtonPrefab>()?.gameObject, "collect button"),
            ["double"] = Bet => SlotManager().ShowMiniGame(int.Parse(Bet)),
            ["card"] = N => Card(int.Parse(N)),
            ["close"] = _ => Close(),
            ["banner"] = _ => UnityEngine.Object.FindObjectOfType<CrossGameBanner>().BannerPressed(),
            ["applovin"] = Event => UnityEngine.Object.FindObjectOfType<AppLovinController>().gameObject.SendMessage("onAppLovinEventReceived", Event),
            ["wait"] = Seconds => Engine.Run(float.Parse(Seconds, System.Globalization.CultureInfo.InvariantCulture)),
        };

        Scenes.BuildFirstScene();
        Engine.Run(Engine.FrameTime);

        string Line;
        while ((Line = Console.ReadLine()) != null)
        {
            string[] Words = Line.Trim().Split(' ', 2);
            try
            {
                Commands[Words[0]](Words.Length > 1 ? Words[1] : null);
            }
            catch (Exception Failed) when (Failed is KeyNotFoundException || Failed is FormatException || Failed is ArgumentNullException)
            {
                Console.WriteLine("? unknown command: " + Line);
            }
            Engine.Run(Engine.FrameTime);
        }
    }

    static SlotManagerScript SlotManager()
    {
        return GameObject.FindGameObjectWithTag("SlotManager").GetComponent<SlotManagerScript>();
    }

    static GameObject Ship(int Number)
    {
        BonusGameScript Round = UnityEngine.Object.FindObjectOfType<BonusGameScript>();
        return Round != null && Number >= 1 && Number <= Round.SpawnShipLinePoints.Count ? Round.SpawnShipLinePoints[Number - 1] : null;
    }

    /// <summary>A press on what the player can see; a hidden or missing object is said.</summary>
    static void Press(GameObject Pressed, string What)
    {
        if (Pressed != null && Pressed.activeInHierarchy)
        {
            Pressed.SendMessage("OnMouseUp");
        }
        else
        {
            Console.WriteLine("? no " + What + " to press");
        }
    }

    static void Close()
    {
        if (SlotManager().CurrentMiniGame != null)
        {
            UnityEngine.Object.FindObjectOfType<ButtonCloseMiniGameScript>().ButtonPressed();
        }
        else
        {
            Console.WriteLine("? no mini-game to close");
        }
    }

    /// <summary>Presses the Nth of the cards dealt face down; the dealer's card is dealt first.</summary>
    static void Card(int Number)
    {
        GameObject MiniGame = SlotManager().CurrentMiniGame;
        CardScript[] Cards = MiniGame != null ? MiniGame.GetComponentsInChildren<CardScript>() : new CardScript[0];
        if (Number >= 1 && Number < Cards.Length)
        {
            Cards[Number].CardPressed();
        }
        else
        {
            Console.WriteLine("? no card " + Number + " to press");
        }
    }
}
