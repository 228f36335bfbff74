// What the game's two scenes hold, built in code with blank placeholder art: sprites with no
// picture, plain-coloured textures and named sound clips. Prefabs stay under an inactive object.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The first scene; it registers MainMenuScene, which FirstSceneScript loads.</summary>
    public static void BuildFirstScene()
    {
        Engine.Scenes["MainMenuScene"] = BuildMainMenuScene;

        new GameObject("FirstScene").AddComponent<FirstSceneScript>();
        new GameObject("GameSparks").AddComponent<GameSparksController>();
        new GameObject("AppLovinListener").AddComponent<AppLovinController>();
        new GameObject("FixChartboost").AddComponent<FixChartboost>();
    }

    public static void BuildMainMenuScene()
    {
        GameObject Prefabs = new GameObject("Prefabs");
        Prefabs.SetActive(false);

        GameObject SceneManager = new GameObject("SceneManager") { tag = "SceneManager" };
        AdsSceneManager Ads = SceneManager.AddComponent<AdsSceneManager>();
        GameObject Banner = Child("CrossGameBanner", SceneManager);
        Ads.Banner = Banner.AddComponent<CrossGameBanner>();
        Ads.Banner.BannerImage = Child("BannerImage", Banner).AddComponent<RawImage>();
        Ads.Banner.AnimationImage = Child("BannerAnimation", Banner).AddComponent<RawImage>();
        Ads.CrossGame = new AdsSystemCrossGame
        {
            ShowedStoreFileRec = new StoreFileRec
            {
                NetUrl = "https://store.example/promoted-game",
                AnimNeedPlayBack = true,
                TotalQtyFrames = 4,
                DelayTimeBeforeAnim = 1,
                DurationFadeBeforeShow = 0.25f,
                TimeShowedImage = 0.5f,
                DurationFadeAfterShow = 0.25f,
                DeltaTimeBetweenAnim = 20,
            },
            BannerTexture = Picture("Banner", 1, 64, 16),
            BannerAnimTexture = Picture("BannerStrip", 4, 16, 16),
        };

        GameObject SlotManager = new GameObject("SlotManager") { tag = "SlotManager" };
        SlotManagerScript Slot = SlotManager.AddComponent<SlotManagerScript>();
        Slot.SoundBackground = Sound("Music", SlotManager);
        Slot.SoundBackgroundBonusGame = Sound("BonusMusic", SlotManager);
        Slot.SoundShot = Sound("Shots", SlotManager);
        Slot.BonusGamePrefab = BonusGame(Prefabs);
        Slot.MiniGamePrefab = MiniGame(Prefabs);
        Child("CloseMiniGameButton", SlotManager).AddComponent<ButtonCloseMiniGameScript>();

        // The music source plays on awake.
        Slot.SoundBackground.Play();
    }

    static GameObject BonusGame(GameObject Prefabs)
    {
        GameObject Round = Child("BonusGame", Prefabs);
        BonusGameScript Bonus = Round.AddComponent<BonusGameScript>();
        Bonus.SpawnShipLinePoints = new List<GameObject>();
        for (int Index = 0; Index < 4; Index++)
        {
            string Number = (Index + 1).ToString();
            ShipScript Ship = Sprite("Ship" + Number, Round).AddComponent<ShipScript>();
            Ship.WinIndex = Index;
            Ship.CannonPoint = Sprite("Cannon" + Number, Round);
            Ship.CannonPoint.SetActive(false);
            Ship.FirePoint = Child("FirePoint" + Number, Round);
            Ship.ScoresPoint = Child("ScoresPoint" + Number, Round);
            Ship.MissingPoint = Child("MissingPoint" + Number, Round);
            Bonus.SpawnShipLinePoints.Add(Ship.gameObject);
        }
        Bonus.TotalScores = Text("Wins", Round);

        Bonus.MainShipFirePrefab = Sprite("CannonShot", Prefabs);
        Bonus.ShipDestructionPrefab = Sprite("ShipExplosion", Prefabs);
        Bonus.ShipFirePrefab = Sprite("EnemyShot", Prefabs);
        Bonus.WaterPrefab = Sprite("WaterSplash", Prefabs);
        Bonus.BonusScoresPrefab = Text("ScorePopup", Prefabs);
        Bonus.FrameWinPrefab = Child("WinFrame", Prefabs);
        Bonus.FrameWinPrefab.AddComponent<BonusWinScript>().Text = Text("WinFrameText", Bonus.FrameWinPrefab);
        Sprite("CollectButton", Bonus.FrameWinPrefab).AddComponent<BonusCollectButtonPrefab>();

        Bonus.BonusStartSound = new AudioClip { name = "BonusStart" };
        Bonus.FireOkSound = new AudioClip { name = "ShotHits" };
        Bonus.FireFailedSound = new AudioClip { name = "ShotMisses" };
        Bonus.EndGameSound = new AudioClip { name = "BonusEnd" };
        return Round;
    }

    static GameObject MiniGame(GameObject Prefabs)
    {
        GameObject Table = Child("MiniGame", Prefabs);
        MiniGame2xMultipleScript Doubling = Table.AddComponent<MiniGame2xMultipleScript>();
        GameObject Shirt = Sprite("CardShirt", Prefabs);
        string[] Ranks = "2 3 4 5 6 7 8 9 10 Jack Queen King Ace".Split(' ');
        string[] Suits = "Clubs Diamonds Hearts Spades".Split(' ');
        Doubling.CardPrefabs = new List<GameObject>();
        for (int Rank = 0; Rank < Ranks.Length; Rank++)
        {
            for (int Suit = 0; Suit < Suits.Length; Suit++)
            {
                CardScript Card = Sprite(Ranks[Rank] + " of " + Suits[Suit], Prefabs).AddComponent<CardScript>();
                Card.Weight = Rank;
                Card.SubWeight = Suit;
                Card.CardShirtPrefab = Shirt;
                Doubling.CardPrefabs.Add(Card.gameObject);
            }
        }

        Doubling.DealerCardPoint = Child("DealerCardPoint", Table);
        Doubling.CardPoints = new List<GameObject>();
        for (int Index = 1; Index <= 3; Index++)
        {
            Doubling.CardPoints.Add(Child("CardPoint" + Index, Table));
        }
        Doubling.WinText = Text("MiniGameWins", Table);
        return Table;
    }

    static GameObject Child(string Name, GameObject Parent)
    {
        GameObject Made = new GameObject(Name);
        Made.transform.SetParent(Parent.transform);
        return Made;
    }

    static GameObject Sprite(string Name, GameObject Parent)
    {
        GameObject Made = Child(Name, Parent);
        Made.AddComponent<SpriteRenderer>();
        return Made;
    }

    static GameObject Text(string Name, GameObject Parent)
    {
        GameObject Made = Child(Name, Parent);
        Made.AddComponent<TextMesh>();
        return Made;
    }

    static AudioSource Sound(string Name, GameObject Parent)
    {
        AudioSource Source = Child(Name, Parent).AddComponent<AudioSource>();
        Source.clip = new AudioClip { name = Name };
        return Source;
    }

    /// <summary>Frames side by side, frame N of one colour whose red is N / 4.</summary>
    static Texture2D Picture(string Name, int Frames, int FrameWidth, int Height)
    {
        Texture2D Made = new Texture2D(Frames * FrameWidth, Height) { name = Name };
        Color[] Pixels = new Color[Made.width * Height];
        for (int Index = 0; Index < Pixels.Length; Index++)
        {
            Pixels[Index] = new Color(Index % Made.width / FrameWidth / 4f, 0.5f, 1);
        }
        Made.SetPixels(Pixels);
        return Made;
    }
}
