/*
 * These tests drive whole game flows: the bonus shooting round, the card mini game, the start
 * scene's ads and the cross-promotion banner. Each test builds a scene, sends the same messages a
 * click would, and advances Engine time in chosen steps. Console output is captured by Seen and
 * searched for what the game showed or played. Parallel runs are disabled because Console.Out, the
 * Engine clock and static ad settings are shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the game's own joins, in the scenes that the example builds, with the
/// stand-in's time. What the player sees and hears is what the stand-in prints.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so Reset runs before each one.
    /// BannerFadesOnlyWhenAFadeIsSet also calls it partway through to build a second banner from
    /// scratch.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while Play runs and returns everything written. The
    /// finally restores the previous writer even when Play throws, so a failing assertion inside
    /// does not leave later output captured.
    /// </summary>
    static string Seen(Action Play)
    {
        TextWriter Before = Console.Out;
        StringWriter Screen = new StringWriter();
        Console.SetOut(Screen);
        try
        {
            Play();
        }
        finally
        {
            Console.SetOut(Before);
        }
        return Screen.ToString();
    }

    static SlotManagerScript MainMenu()
    {
        Scenes.BuildMainMenuScene();
        // Finds the slot manager by its tag in the menu scene that was just built, then returns
        // its script.
        return GameObject.FindGameObjectWithTag("SlotManager").GetComponent<SlotManagerScript>();
    }

    static BonusGameScript StartBonusGame(int LoseIndex)
    {
        // LoseIndex is set after the round is created but before any shot. The tests treat it as
        // the number of shots that hit before the first miss: 0 misses at once and 3 lets three
        // shots hit.
        MainMenu().ShowBonusGame();
        BonusGameScript Round = UnityEngine.Object.FindObjectOfType<BonusGameScript>();
        Round.LoseIndex = LoseIndex;
        return Round;
    }

    static void Shoot(BonusGameScript Round, int Ship)
    {
        // OnMouseUp is the message a released click sends, so the ship point's handler runs just
        // as it would in play.
        Round.SpawnShipLinePoints[Ship].SendMessage("OnMouseUp");
    }

    [Fact]
    public void BonusRoundHitThenMissShowsTheWinFrameUntilCollectedAndHandsControlBack()
    {
        BonusGameScript Round = StartBonusGame(1);
        string Shown = Seen(() =>
        {
            Shoot(Round, 0);
            // Four seconds lets the first shot land and its score show before the next press. A
            // press sent sooner is dropped, as BonusRoundIgnoresAPressWhileAShotIsFlying checks.
            Engine.Run(4);
            Shoot(Round, 1);
            // With LoseIndex 1 this second shot misses. The 6.5 seconds give the win frame time to
            // appear with the single hit's 100.
            Engine.Run(6.5f);
        });

        Assert.Contains("Wins shows \"WINS: 100\"", Shown);
        Assert.Contains("ScorePopup(Clone) shows \"+100\"", Shown);
        Assert.Contains("WinFrameText shows \"CONGRATULATIONS!\\nYOU WON 100\"", Shown);
        // The collect button is pressed after capture ends, and the win frame's script must be
        // gone at once.
        UnityEngine.Object.FindObjectOfType<BonusCollectButtonPrefab>().gameObject.SendMessage("OnMouseUp");
        Assert.Null(UnityEngine.Object.FindObjectOfType<BonusWinScript>());

        // Once the frame closes, 2.5 seconds pass before the round is removed. The menu's
        // background track must then play and the bonus track must stop.
        Engine.Run(2.5f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<BonusGameScript>());
        SlotManagerScript Slot = UnityEngine.Object.FindObjectOfType<SlotManagerScript>();
        Assert.True(Slot.SoundBackground.isPlaying);
        Assert.False(Slot.SoundBackgroundBonusGame.isPlaying);
    }

    [Fact]
    public void BonusRoundScoresGrowWithEachHit()
    {
        BonusGameScript Round = StartBonusGame(3);
        for (int Ship = 0; Ship < 3; Ship++)
        {
            Shoot(Round, Ship);
            Engine.Run(4);
        }

        // The first hit is worth 100 in the other tests, so three hits at a flat 100 would give
        // 300. A total of 450 shows that later hits are worth more.
        Assert.Equal(450, Round.TotalWinScores);
        Assert.Equal("WINS: 450", Round.TotalScores.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void BonusRoundMissOnTheFirstShotShowsNoFrame()
    {
        BonusGameScript Round = StartBonusGame(0);
        string Shown = Seen(() =>
        {
            // A miss on the first shot ends the round with no win frame, and after 6.5 seconds the
            // menu music is back.
            Shoot(Round, 0);
            Engine.Run(6.5f);
        });

        Assert.DoesNotContain("CONGRATULATIONS", Shown);
        Assert.Null(UnityEngine.Object.FindObjectOfType<BonusGameScript>());
        Assert.True(UnityEngine.Object.FindObjectOfType<SlotManagerScript>().SoundBackground.isPlaying);
    }

    [Fact]
    public void BonusRoundIgnoresAPressWhileAShotIsFlying()
    {
        BonusGameScript Round = StartBonusGame(3);
        Shoot(Round, 0);
        // Half a second in, the first shot is still flying, so this press must be ignored. The
        // total stays at the first hit's 100 and ship 1 stays active.
        Engine.Run(0.5f);
        Shoot(Round, 1);
        Engine.Run(4);

        Assert.Equal(100, Round.TotalWinScores);
        Assert.True(Round.SpawnShipLinePoints[1].activeSelf);
    }

    [Fact]
    public void CollectButtonClosesTheFailedPanel()
    {
        // The panel and its child button are built directly with no scene. The press on the button
        // is expected to remove the panel's BonusFailedScript.
        GameObject Failed = new GameObject("FailedFrame");
        Failed.AddComponent<BonusFailedScript>();
        GameObject Button = new GameObject("CollectButton");
        Button.transform.SetParent(Failed.transform);
        Button.AddComponent<BonusCollectButtonPrefab>();
        Button.SendMessage("OnMouseUp");
        Assert.Null(UnityEngine.Object.FindObjectOfType<BonusFailedScript>());
    }

    static CardScript[] DealMiniGame(SlotManagerScript Slot, int Bet)
    {
        Slot.ShowMiniGame(Bet);
        // One frame lets the mini game deal its cards before they are read.
        Engine.Run(Engine.FrameTime);
        CardScript[] Cards = Slot.CurrentMiniGame.GetComponentsInChildren<CardScript>();
        // Card 0 acts as the dealer's card, fixed at weight 5 and sub weight 2, so each case
        // compares the picked card against it.
        Cards[0].Weight = 5;
        Cards[0].SubWeight = 2;
        return Cards;
    }

    [Theory]
    [InlineData(9, 0, 100)]
    [InlineData(3, 3, 0)]
    [InlineData(5, 1, 0)]
    public void MiniGamePickedCardAgainstTheDealers(int Weight, int SubWeight, int Win)
    {
        SlotManagerScript Slot = MainMenu();
        CardScript[] Cards = DealMiniGame(Slot, 50);
        // Bet 50: weight 9 beats 5 and pays 100, twice the bet. Weight 3 loses. An equal weight 5
        // with sub weight 1 against 2 also loses.
        Cards[1].Weight = Weight;
        Cards[1].SubWeight = SubWeight;
        Cards[1].CardPressed();

        MiniGame2xMultipleScript MiniGame = Slot.CurrentMiniGame.GetComponent<MiniGame2xMultipleScript>();
        Assert.Equal(Win, MiniGame.WinScores);
        Assert.Equal("WINS: " + Win, MiniGame.WinText.GetComponent<TextMesh>().text);
        // Picking the card removes its shirt, turning it face up.
        Assert.Null(Cards[1].CardShirtInstance);
    }

    [Fact]
    public void MiniGameCountsOnlyTheFirstFaceDownCard()
    {
        SlotManagerScript Slot = MainMenu();
        CardScript[] Cards = DealMiniGame(Slot, 50);
        Assert.Equal(4, Cards.Length);
        MiniGame2xMultipleScript MiniGame = Slot.CurrentMiniGame.GetComponent<MiniGame2xMultipleScript>();

        Cards[0].CardPressed();
        // Pressing the dealer's card sets no result text.
        Assert.Null(MiniGame.WinText.GetComponent<TextMesh>().text);

        Cards[1].Weight = 1;
        Cards[2].Weight = 9;
        // Only the first face-down pick counts: weight 1 loses with 0. Card 2, pressed afterwards,
        // keeps its shirt even with the higher weight 9.
        Cards[1].CardPressed();
        Cards[2].CardPressed();
        Assert.Equal(0, MiniGame.WinScores);
        Assert.NotNull(Cards[2].CardShirtInstance);
    }

    [Fact]
    public void CloseButtonRemovesTheMiniGame()
    {
        SlotManagerScript Slot = MainMenu();
        DealMiniGame(Slot, 50);
        // Pressing close must clear the manager's reference and destroy the mini game object.
        UnityEngine.Object.FindObjectOfType<ButtonCloseMiniGameScript>().ButtonPressed();

        Assert.Null(Slot.CurrentMiniGame);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MiniGame2xMultipleScript>());
    }

    [Fact]
    public void StartLoadsTheMainMenuThenShowsTheStartGameInterstitialAndTheBanner()
    {
        Scenes.BuildFirstScene();
        // One frame after the first scene starts, the main menu loads, and the banner has no
        // record yet.
        string Shown = Seen(() => Engine.Run(Engine.FrameTime));
        Assert.Contains("scene loaded MainMenuScene", Shown);
        AdsSceneManager Ads = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<AdsSceneManager>();
        Assert.Null(Ads.Banner.BannerAdsFileRec);

        // The start-game interstitial appears between 1.9 and 2.1 seconds in, not before.
        Shown = Seen(() => Engine.Run(1.9f));
        Assert.DoesNotContain("interstitial shown", Shown);

        Shown = Seen(() => Engine.Run(0.2f));
        // The STARTGAME place lists three networks in order, and the first of them is the one
        // shown. The banner then takes the cross-game record and anchors at bottom centre.
        Assert.Equal(new[] { "APPLOVIN", "CHARTBOOST", "STARTAPP" }, AdsSystem_Manager.Instance.Parse.Places["STARTGAME"]);
        Assert.Contains("AppLovin interstitial shown", Shown);
        Assert.Same(Ads.CrossGame, Ads.Banner.BannerAdsFileRec);
        Assert.Equal(new Vector2(0.5f, 0), Ads.Banner.BannerImage.rectTransform.anchorMin);
    }

    static AdsSystemAppLovin InitAdSystem()
    {
        // The system is initialised before its parsed settings are loaded, and that order is kept
        // here.
        AdsSystem_Manager.Instance.InitSystem();
        AdsSystem_Manager.Instance.Parse.InitParseData(false);
        return AdsSystem_Manager.Instance.AppLovin;
    }

    [Fact]
    public void AppLovinControllerForwardsTheSdkEventsOnceLinked()
    {
        Scenes.BuildFirstScene();
        GameObject Listener = UnityEngine.Object.FindObjectOfType<AppLovinController>().gameObject;
        // This event arrives before the ad system exists, yet the loaded flag is still seen once
        // it is set up.
        Listener.SendMessage("onAppLovinEventReceived", "LOADEDINTER");

        AdsSystemAppLovin AppLovin = InitAdSystem();
        Assert.True(AppLovin.IsInterstitialLoaded);

        // A failure that carries a code leaves the flag set, while a bare failure clears it.
        // Hiding a shown interstitial marks one loaded again.
        Listener.SendMessage("onAppLovinEventReceived", "LOADINTERFAILED:204");
        Assert.True(AppLovin.IsInterstitialLoaded);
        Listener.SendMessage("onAppLovinEventReceived", "LOADINTERFAILED");
        Assert.False(AppLovin.IsInterstitialLoaded);
        Listener.SendMessage("onAppLovinEventReceived", "HIDDENINTER");
        Assert.True(AppLovin.IsInterstitialLoaded);
    }

    [Theory]
    [InlineData("LOADINTERFAILED", "<DEFAULT=INTERSTITIAL:APPLOVIN,CHARTBOOST,STARTAPP;>")]
    [InlineData("LOADEDINTER", "<DEFAULT=INTERSTITIAL:CHARTBOOST,STARTAPP;>")]
    public void ShowInterstitialShowsNothingWhenNoListedNetworkHasOneLoaded(string AppLovinEvent, string Settings)
    {
        // The static settings string is swapped and restored in finally, so no other test sees the
        // change.
        string Given = Ads_Settings.ADS_SETTINGS;
        Ads_Settings.ADS_SETTINGS = Settings;
        try
        {
            Scenes.BuildFirstScene();
            InitAdSystem();
            UnityEngine.Object.FindObjectOfType<AppLovinController>().gameObject.SendMessage("onAppLovinEventReceived", AppLovinEvent);

            // In each case the one network with a loaded ad is either failed or unlisted, so
            // nothing is printed.
            Assert.Equal("", Seen(() => AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.Interstitial)));
        }
        finally
        {
            Ads_Settings.ADS_SETTINGS = Given;
        }
    }

    static AdsSceneManager Banner(Action<StoreFileRec> Set)
    {
        MainMenu();
        AdsSceneManager Ads = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<AdsSceneManager>();
        StoreFileRec Record = Ads.CrossGame.ShowedStoreFileRec;
        // Timing used by the banner tests: 1 second delay, no fades, 1 second per frame, then 4
        // seconds between cycles. Set runs before InitSceneManager so its changes take effect.
        Record.DelayTimeBeforeAnim = 1;
        Record.DurationFadeBeforeShow = 0;
        Record.TimeShowedImage = 1;
        Record.DurationFadeAfterShow = 0;
        Record.DeltaTimeBetweenAnim = 4;
        Set(Record);
        Ads.InitSceneManager(false);
        return Ads;
    }

    /// <summary>The frames that the banner shows in that time, by the red of the frame's colour.</summary>
    static List<int> FramesShown(AdsSceneManager Ads, float Seconds)
    {
        List<int> Frames = new List<int>();
        Seen(() =>
        {
            string Before = null;
            for (int Frame = 0; Frame < Seconds / Engine.FrameTime; Frame++)
            {
                Engine.Run(Engine.FrameTime);
                bool Visible = Ads.Banner.AnimationImage.gameObject.activeSelf;
                // Frame n of the strip has red n/4, so red 0.75 times 4 rounds to frame 3.
                int Shown = (int)Math.Round(Ads.CrossGame.AnimFrameTexture.GetPixels()[0].r * 4);
                if (Visible && Before != Shown.ToString())
                {
                    Frames.Add(Shown);
                }
                // Hiding the image resets Before, so the same frame showing again after a gap is
                // counted again.
                Before = Visible ? Shown.ToString() : null;
            }
        });
        return Frames;
    }

    [Theory]
    [InlineData(false, new[] { 0, 1, 2, 3 })]
    [InlineData(true, new[] { 0, 1, 2, 3, 2, 1 })]
    public void BannerShowsEveryFrameOfTheStripThenWaits(bool PlayBack, int[] Frames)
    {
        AdsSceneManager Ads = Banner(r => r.AnimNeedPlayBack = PlayBack);

        // Without playback, four frames take 1 + 4 + 4 − 0.5 = 8.5 seconds. With playback, six
        // frames take 10.5 seconds. The next second starts a new cycle at frame 0.
        Assert.Equal(Frames, FramesShown(Ads, 1 + Frames.Length + 4 - 0.5f));
        Assert.False(Ads.Banner.AnimationImage.gameObject.activeSelf);
        Assert.Equal(new[] { 0 }, FramesShown(Ads, 1));
    }

    [Fact]
    public void BannerFadesOnlyWhenAFadeIsSet()
    {
        Banner(r => { r.DurationFadeBeforeShow = 0.5f; r.DurationFadeAfterShow = 0.5f; });
        // Eight seconds cover the fade in, the frames and the fade out.
        string Shown = Seen(() => Engine.Run(8));
        Assert.Contains("BannerAnimation fades to alpha 1 in 0.5 s", Shown);
        Assert.Contains("BannerAnimation fades to alpha 0 in 0.5 s", Shown);

        Engine.Reset();
        Banner(r => { });
        Assert.DoesNotContain("fades", Seen(() => Engine.Run(8)));
    }

    /// <summary>Faded out at the cycle's end, or after each frame, the next frame shows again.</summary>
    [Theory]
    [InlineData(0, 12)]
    [InlineData(1, 3)]
    public void BannerWithNoFadeInShowsTheNextFrameAfterAFadeOut(int FadesAllFrame, float Seconds)
    {
        // With FadesAllFrame 0 the fade out comes at the cycle's end, inside 12 seconds. With 1 it
        // follows the first frame, inside 3 seconds. Each time the next frame returns at full
        // alpha with no fade-in.
        Banner(r => { r.DurationFadeAfterShow = 0.5f; r.FadesAllFrame = FadesAllFrame; });
        string[] Fades = Array.FindAll(Seen(() => Engine.Run(Seconds)).Split(Environment.NewLine), Line => Line.Contains("fades"));
        Assert.Equal(new[] { "BannerAnimation fades to alpha 0 in 0.5 s", "BannerAnimation fades to alpha 1 in 0 s" }, Fades);
    }

    [Fact]
    public void BannerPauseHoldsTheAnimation()
    {
        AdsSceneManager Ads = Banner(r => { });
        Ads.CrossGame.IsPauseAnim = true;
        // Paused for 5 seconds, nothing shows. After resuming, 2.5 seconds show frames 0 and 1.
        Assert.Empty(FramesShown(Ads, 5));

        Ads.CrossGame.IsPauseAnim = false;
        Assert.Equal(new[] { 0, 1 }, FramesShown(Ads, 2.5f));
    }

    [Fact]
    public void BannerPressCountsAndOpensTheStoreUnlessItHasNoUrl()
    {
        AdsSceneManager Ads = Banner(r => { });
        // A press counts once and opens the record's store link. With an empty NetUrl, a press
        // prints nothing and is not counted.
        Assert.Contains("opens URL https://store.example/promoted-game", Seen(() => Ads.Banner.BannerPressed()));
        Assert.Equal(1, Ads.CrossGame.QtyPresses);

        Ads.CrossGame.ShowedStoreFileRec.NetUrl = string.Empty;
        Assert.Equal("", Seen(() => Ads.Banner.BannerPressed()));
        Assert.Equal(1, Ads.CrossGame.QtyPresses);
    }
}
