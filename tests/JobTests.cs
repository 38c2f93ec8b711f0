using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job in JOBS.md, in its order, played through the host as a player would.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartUpOpensTheGarageAndInitializesTheAdNetworks()
    {
        // Start-up alone must leave the garage menu up and the ad networks initialized, with no
        // presses.
        Assert.True(Shown("MainMenu"));
        Assert.True(AdsManager.Instance.UsingBottomRightMediumRect);
        // Count compares whole trimmed lines, so each start-up line must appear exactly once: a
        // second initialization or a missing hide fails here.
        foreach (var line in new[] { "[Unity Ads] initialized, game id YOUR_UNITY_ADS_GAME_ID", "[Heyzap] started, publisher id HEYZAP_PUBLISHER_ID", "[AdMob] initialized, app id ADMOB_APP_ID", "[AdMob] banner TopLeft hidden", "[AdMob] banner BottomLeft hidden", "[AdMob] medium rectangle TopLeft hidden", "[AdMob] medium rectangle BottomRight hidden", "[AdMob] interstitial loaded" })
            Assert.Equal(1, Count(line));
        // No top-right ad may be touched at start-up, which the next test relies on when it counts
        // the TopRight lines.
        Assert.DoesNotContain("TopRight", Said);
    }

    [Fact]
    public void BannersShowHideAndDestroyAtTheirPositions()
    {
        // Shown twice because the show after hide and the show after destroy both count, while the
        // first show is the baseline; destroy happens once.
        Run("press ShowBannerTopRight", "press HideBannerTopRight", "press ShowBannerTopRight", "press DestroyBannerTopRight", "press ShowBannerTopRight");
        Assert.Equal(2, Count("[AdMob] banner TopRight shown"));
        Assert.Equal(1, Count("[AdMob] banner TopRight destroyed"));
        Run("press ShowMediumRectTopCenter", "press ShowTopL", "press ShowBotomR", "press HideTopR");
        // Each total of two includes the single hide already written at start-up.
        Assert.Equal(2, Count("[AdMob] banner TopLeft hidden"));
        Assert.Equal(2, Count("[AdMob] medium rectangle BottomRight hidden"));
        // Count matches whole lines, so "medium rectangle TopLeft hidden" does not count as "Top
        // hidden" here.
        Assert.Equal(0, Count("[AdMob] medium rectangle Top hidden"));
    }

    [Fact]
    public void SmartBannerShowsWhereItIsSetOnceRequested()
    {
        // Clears the manager's private initialized flag through reflection, so the InitializeAds
        // press starts from an uninitialized manager with the smart banner option set.
        SetAdsManager("isInitialized", false);
        AdsManager.Instance.UsingSmartBanner = true;
        Run("press InitializeAds", "press HideSmartBanner", "press ShowSmartBanner", "press DestroySmartBanner", "press ShowSmartBanner");
        // Two showings: one after the hide and one after the destroy.
        Assert.Equal(2, Count("[AdMob] smart banner Bottom shown"));
        Assert.Equal(1, Count("[AdMob] smart banner Bottom hidden"));
        Assert.Equal(1, Count("[AdMob] smart banner Bottom destroyed"));
    }

    [Fact]
    public void InterstitialsAndVideosShowAndFetch()
    {
        // Readiness is reported once before the AdMob interstitial is shown and destroyed, and
        // once after.
        Run("press IsInterstitialReady", "press ShowAdmobInterstitial", "press DestroyAdmobInterstitial", "press IsInterstitialReady");
        Run("press ShowHeyzapInterstitial", "press ShowHeyzapInterstitial", "ads off", "press ShowHeyzapInterstitial");
        Run("press ShowHeyzapVideoAd", "press ShowHeyzapRewardedVideoAd", "press ShowMediationTestSuite");
        // Carriage returns are dropped so the "\n" ending used below also matches Windows line
        // endings.
        var said = Said.Replace("\r", "");
        var at = 0;
        foreach (var line in new[] { "IsInterstitialReady returned True", "[AdMob] interstitial shown", "[AdMob] interstitial destroyed", "IsInterstitialReady returned False", "HZInterstitialAd available", "[Heyzap] interstitial shown", "HZInterstitialAd show", "HZInterstitialAd available", "[Heyzap] interstitial shown", "HZInterstitialAd fetch_failed", "[Heyzap] video fetch failed", "[Heyzap] rewarded video fetch failed", "[Heyzap] mediation test suite opened" })
        {
            // Each search starts where the last match began, so the lines must appear in this
            // order; adding "\n" makes each entry match only up to the end of a line.
            at = said.IndexOf(line + "\n", at, StringComparison.Ordinal);
            Assert.True(at >= 0, line);
        }
    }

    [Fact]
    public void MenusSwitchPanelsAndBannersAndShowTheCoins()
    {
        // Each menu button swaps panels, so the previous panel must be hidden as well as the new
        // one shown.
        Run("press Garage");
        Assert.True(Shown("CarSelection") && !Shown("MainMenu"));
        Run("press BackGarage", "press Setting");
        Assert.True(Shown("Settings") && !Shown("MainMenu"));
        // By this point each of the two left banners has been shown twice.
        Assert.Equal(2, Count("[AdMob] banner TopLeft shown"));
        Assert.Equal(2, Count("[AdMob] banner BottomLeft shown"));
        Run("press BackSetting", "press Garage", "press Select");
        Assert.True(Shown("MainMenu") && !Shown("Settings") && !Shown("CarSelection"));
        // Coins are written straight to PlayerPrefs; the short wait lets the coin text pick them
        // up on a later frame, formatted as "$ " followed by the number.
        PlayerPrefs.SetInt("coins", 1234);
        Run("wait 0.1");
        Assert.Equal("$ 1234", Get<Text>("coins").text);
        var quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Run("key Escape");
        // The event is static, so the handler is removed before the assertion to keep it from
        // outliving this test.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void SoundButtonsSwitchTheGarageAndTheLevelFollows()
    {
        Run("press MusicOffButton", "press FxOffButton");
        Assert.False(Shown("Music") || Shown("MusicOff") || Shown("Click") || Shown("FxOff"));
        Assert.True(Shown("MusicOn") && Shown("FxOn"));
        Run("press MusicOnButton", "press FreeMode");
        Assert.True(Shown("Music"));
        Assert.False(Shown("Click"));
    }

    [Fact]
    public void SteeringSchemeSetsTheMobileControllerAndShowsItsIcon()
    {
        // Each steering button pairs with the controller it must select and the single letter of
        // the icon that must be left showing.
        foreach (var (button, controller, icon) in new[] { ("Gyro", RCC_Settings.MobileController.Gyro, "T"), ("JoyStick", RCC_Settings.MobileController.Joystick, "J"), ("Steering", RCC_Settings.MobileController.SteeringWheel, "S"), ("ButtonsControls", RCC_Settings.MobileController.TouchScreen, "B") })
        {
            Run("press " + button);
            Assert.Equal(controller, RCC_Settings.mobileController);
            // Joining the names of the shown icons in a fixed order gives exactly one letter only
            // when a single icon is visible.
            Assert.Equal(icon, string.Concat(new[] { "B", "T", "S", "J" }.Where(Shown)));
        }
    }

    [Fact]
    public void BrowsingShowsSelectForOwnedCarsAndBuyForOthers()
    {
        // Storing a car's own number under its index marks that car as owned, as UnlockCar's test
        // confirms.
        PlayerPrefs.SetInt("2", 2);
        Run("press NextButton");
        // Car 1 is not owned, so its Buy button replaces Select.
        Assert.True(Shown("Car1") && Shown("Buy1") && !Shown("Car0") && !Shown("SelectBtn"));
        Run("press NextButton");
        Assert.True(Shown("Car2") && Shown("SelectBtn") && !Shown("Buy2") && !Shown("Buy1"));
        Run("press PreviousButton", "press PreviousButton");
        Assert.True(Shown("Car0") && Shown("SelectBtn") && !Shown("Car1"));
    }

    [Fact]
    public void UnlockCarBuysTheCarWithCoins()
    {
        // The adder press supplies the coins used here; car 2 costs 7000, matching the price rule
        // checked in RuleTests (3000 + 2000 × 2).
        Run("press adder", "press NextButton", "press NextButton", "press UnlockCar");
        Assert.Equal(100000 - 7000, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("2"));
        Assert.True(Shown("SelectBtn") && !Shown("Buy2"));
    }

    [Fact]
    public void SelectedCarDrivesInTheLevel()
    {
        // Car 3 is owned first so that Select can save it as the car to drive.
        PlayerPrefs.SetInt("3", 3);
        Run("press NextButton", "press NextButton", "press NextButton", "press Select", "press FreeMode");
        Assert.Equal(3, PlayerPrefs.GetInt("CarNo"));
        Assert.True(Shown("Car3") && !Shown("Car0"));
        // The dashboard's speed needle must be rebound to the chosen car's needle, not left on car
        // 0's.
        Assert.Same(Find("Needle3"), Get<RCC_DashboardInputs>("Canvas").KMHNeedle);
    }

    [Fact]
    public void FinishedRewardedAdPaysFiveHundredCoins()
    {
        // GameTest sets the next Unity Ads result to Finished, so this press is the paying case.
        Run("press ShowRewardedAd1");
        Assert.Equal(1, Count("[Unity Ads] rewardedVideo ad shown"));
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        Run("press More", "press Ad1", "press Ad2", "press Ad3", "press RateUs");
        // Splitting on the shared store prefix gives one more piece than there are occurrences, so
        // five presses must write five store addresses.
        Assert.Equal(5, Said.Split("Open URL: https://play.google.com/store/apps/").Length - 1);
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndPlaceTheCars()
    {
        // The three mode handlers are called directly on GarageScript, each paired with the mode
        // number it must save and the object whose position the cars take.
        var modes = new (Action<GarageScript>, int, string)[] { (garage => garage.FreeMode(), 1, "FreeModePosition"), (garage => garage.CheckPoint(), 2, "CheckPoint1"), (garage => garage.Race(), 3, "RacePosition") };
        foreach (var (button, mode, spawn) in modes)
        {
            button(Get<GarageScript>("Garage"));
            // The loading panel has to appear at once, before the short wait lets the level come
            // up.
            Assert.True(Shown("LoadingPanel"));
            Run("wait 0.05");
            Assert.Equal(mode, PlayerPrefs.GetInt("Mode"));
            // Car6 has to stand exactly on the mode's spawn object.
            Assert.Equal(Find(spawn).transform.position, Find("Car6").transform.position);
            // The checkpoint layout is shown only in mode 2.
            Assert.Equal(mode == 2, Shown("CheckPointLevel"));
            // Returning to the garage gives the next mode a fresh start.
            Run("press MainMenu");
        }
    }

    [Fact]
    public void RaceCountsDownThenStarts()
    {
        // During the countdown the race cameras replace the car camera and the gas button stays
        // disabled.
        Run("press Race");
        Assert.True(Shown("RaceCamera1") && Shown("Count1") && !Shown("CarCam0"));
        Assert.False(Get<Button>("GasButton").interactable);
        // Each two-second wait moves the countdown one step; after six seconds the race starts.
        Run("wait 2");
        Assert.True(Shown("RaceCamera2") && Shown("Count2") && !Shown("Count1"));
        Run("wait 2");
        Assert.True(Shown("RaceCamera3") && Shown("Count3") && !Shown("Count2"));
        Run("wait 2");
        Assert.True(Shown("Go") && Shown("CarCam0") && !Shown("Count3") && !Shown("RaceCamera3"));
        // Starting the race enables the opponents' AI and the gas button together.
        Assert.True(Get<RCC_AICarController>("Opponent4").enabled && Get<Button>("GasButton").interactable);
        Run("wait 4");
        Assert.False(Shown("Go"));
    }

    [Fact]
    public void FourthPassWinsTheRace()
    {
        // Four passes of the end point by the player's car win the race.
        Run("press FreeMode", "enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint");
        Assert.True(Shown("RaceWinPanel") && !Shown("WinPanel"));
        // The end point's collider is switched off once the race is decided, so no later pass can
        // count.
        Assert.False(Get<BoxCollider>("RaceEndPoint").enabled);
        // The full win panel follows two seconds later, with its coins, a Unity Ads video and the
        // sound muted.
        Run("wait 2");
        Assert.True(Shown("WinPanel"));
        Assert.Equal(1000, Coins);
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void OpponentsFourthPassLosesTheRace()
    {
        // Four passes by one opponent lose the race, with the same collider shutdown and delayed
        // panel as a win.
        Run("press FreeMode", "enter Opponent1 RaceEndPoint", "enter Opponent1 RaceEndPoint", "enter Opponent1 RaceEndPoint", "enter Opponent1 RaceEndPoint");
        Assert.True(Shown("LoosePanel") && !Shown("LooseMainPanel"));
        Assert.False(Get<BoxCollider>("RaceEndPoint").enabled);
        Run("wait 2");
        Assert.True(Shown("LooseMainPanel"));
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void CheckpointsHandOnAndTheStageEndMovesTheCar()
    {
        // Reaching a checkpoint flashes the screen and hands on to the next point, which stays
        // visible until reached.
        Run("press CheckPoint", "enter Car0 Point1");
        Assert.True(Shown("FlashPanel") && Shown("Point2") && !Shown("Point1"));
        Run("wait 2");
        Assert.False(Shown("FlashPanel"));
        // The stage end swaps in the next stage layout behind the loading panel.
        Run("enter Car0 Point2", "enter Car0 Check1");
        Assert.True(Shown("LoadingPanel") && Shown("CheckPointLevel2") && !Shown("CheckPointLevel1"));
        Run("wait 5");
        Assert.False(Shown("LoadingPanel"));
        // After loading, the car sits on the next stage's spawn and is held kinematic for a
        // further half second.
        Assert.Equal(Find("CheckPoint2").transform.position, Find("Car0").transform.position);
        Assert.True(Get<Rigidbody>("Car0").isKinematic);
        Run("wait 0.5");
        Assert.False(Get<Rigidbody>("Car0").isKinematic);
    }

    [Fact]
    public void EachCratePaysOnceAndRevealsTheNext()
    {
        // Starting the destruction game holds the car kinematic at its spawn while the loading
        // panel shows.
        Run("press FreeMode", "press PlayDestroy");
        Assert.True(Shown("LoadingPanel") && Shown("DestroyArea") && Get<Rigidbody>("Car0").isKinematic);
        Assert.Equal(Find("DestroyPoint").transform.position, Find("Car0").transform.position);
        Run("wait 5");
        Assert.True(Shown("DestructionTime") && !Shown("LoadingPanel") && !Get<Rigidbody>("Car0").isKinematic);
        // Entering the same crate twice pays only once: 100 coins, not 200.
        Run("enter Car0 Crate1", "enter Car0 Crate1", "wait 1");
        Assert.Equal("$ 100", Get<Text>("HitScore").text);
        Assert.Equal(100, Coins);
        Assert.True(Shown("Crate2"));
        // Only the minutes and seconds are pinned, since the characters after them depend on the
        // exact frame timing.
        Assert.Equal("04:58:", Get<Text>("timer").text.Substring(0, 6));
    }

    [Fact]
    public void ModeTriggersShowTheirPanelsForSevenSeconds()
    {
        // Each mode zone opens its own panel, and all three can be open together.
        Run("press FreeMode", "enter Car0 DestroyZone", "enter Car0 CheckModeZone", "enter Car0 RaceZone");
        Assert.True(Shown("DestroyPanel") && Shown("CheckPanel") && Shown("RacePanel"));
        // Seven seconds later all three panels have closed.
        Run("wait 7");
        Assert.False(Shown("DestroyPanel") || Shown("CheckPanel") || Shown("RacePanel"));
        // The DPO handler closes the race panel early, without waiting out the seven seconds.
        Run("enter Car0 RaceZone", "press LevelManager.DPO");
        Assert.False(Shown("RacePanel"));
    }

    [Fact]
    public void PauseResumeRestartAndMainMenu()
    {
        Run("press FreeMode", "press Pause");
        Assert.True(Shown("PausePanel"));
        // With timeScale at 0, deltaTime is 0 as well, so time-based game logic stops while
        // paused.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        Run("press Resume");
        Assert.False(Shown("PausePanel"));
        // The product is 1 when both time and volume are back at 1.
        Assert.Equal(1f, Time.timeScale * AudioListener.volume);
        Run("press PlayDestroy", "wait 5", "enter Car0 Crate1");
        var level = Find("LevelManager");
        // Restart reloads the level: the scene's objects are replaced at the end of a frame, so
        // the wait lets the switch happen and a new LevelManager object appears.
        Run("press Restart", "wait 1");
        Assert.NotSame(level, Find("LevelManager"));
        // The reloaded level starts with an empty timer and a zero score even though a crate had
        // been hit.
        Assert.Equal("", Get<Text>("timer").text);
        Assert.Equal("$ 0", Get<Text>("HitScore").text);
        Run("press MainMenu");
        Assert.NotNull(Find("Garage"));
    }

    [Fact]
    public void CarButtonsLiftBrakeAndFreeTheCars()
    {
        // UpForce lifts Car5 to a height of exactly 1.
        Run("press FreeMode", "press UpForce");
        Assert.Equal(1f, Find("Car5").transform.position.y);
        Run("press BrakeDown");
        Assert.True(Shown("BackLight0"));
        Run("press BrakeUp");
        Assert.False(Shown("BackLight0"));
        // The car is made kinematic by hand so that CarAct's release can be seen.
        Get<Rigidbody>("Car0").isKinematic = true;
        Run("press LevelManager.CarAct");
        Assert.False(Get<Rigidbody>("Car0").isKinematic);
    }

    [Fact]
    public void FailZoneEndsTheDriveAndDoomShowsItsText()
    {
        // Hitting Doom shows its text for three seconds.
        Run("press FreeMode", "hit Car0 Doom");
        Assert.True(Shown("DoomText"));
        Run("wait 3");
        Assert.False(Shown("DoomText"));
        // The fail zone hides the car, opens the fail panel, shows a Unity Ads video and mutes the
        // sound.
        Run("enter Car0 FailZone");
        Assert.True(Shown("FailPanel") && !Shown("Car0"));
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void TyreFollowsItsWheel()
    {
        Run("press FreeMode", "turn Wheel 30");
        // The tyre's yaw must equal the wheel's turn exactly.
        Assert.Equal(30f, Find("Tyre").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void EnterExitButtonTakesTheCharacterInAndOut()
    {
        // Each click of the enter/exit button toggles the character, first into the car and then
        // out again.
        Run("press FreeMode", "click EnterExitButton");
        Assert.False(Shown("Character"));
        Run("click EnterExitButton");
        Assert.True(Shown("Character"));
    }

    [Fact]
    public void BrakeZonesDrawAsTranslucentRedBoxes()
    {
        Run("press FreeMode", "gizmos");
        // Count matches whole lines, so position, size and colour must be formatted exactly like
        // this; each brake zone must draw once.
        Assert.Equal(1, Count("Gizmo cube at (40.00, 0.00, 100.00), size (8.00, 2.00, 10.00), colour RGBA(1.000, 0.000, 0.000, 0.250)"));
        Assert.Equal(1, Count("Gizmo cube at (80.00, 0.00, 200.00), size (8.00, 2.00, 20.00), colour RGBA(1.000, 0.000, 0.000, 0.250)"));
    }
}
