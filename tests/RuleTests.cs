/*
 * Checks the rules and branches that the jobs depend on, using the same fresh-start harness and
 * host commands as JobTests. The cases cover prices and wrapping when buying cars, ad results and
 * fallbacks, per-car pass counts in a race, the timers, and the cycles of controls and checkpoint
 * stages. Several tests rely on "press Restart" resetting level state between rounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on, related cases together.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void CarsCostTheirPriceAndTooFewCoinsBuyNothing()
    {
        // Browsing visits cars 1 to 6 and then wraps to car 0, which is why car % 7 is used.
        for (int car = 1; car <= 7; car++)
        {
            Run("press NextButton");
            // For example, car 1 costs 5000 and car 6 costs 15000, while at car 7 the formula
            // gives car 0's 3000.
            var price = 3000 + 2000 * (car % 7);
            PlayerPrefs.SetInt("coins", price - 1);
            Run("press UnlockCar");
            Assert.Equal(price - 1, Coins);
            PlayerPrefs.SetInt("coins", price);
            Run("press UnlockCar");
            // One coin short buys nothing, and the exact price empties the balance; at the wrap,
            // car 0 is already owned, so none of its 3000 is spent.
            Assert.Equal(car == 7 ? price : 0, Coins);
            // After each purchase the car's index is stored under its own number; for car 0 this
            // equals the default of 0.
            Assert.Equal(car % 7, PlayerPrefs.GetInt((car % 7).ToString()));
        }
    }

    [Fact]
    public void BrowsingWrapsRoundTheCars()
    {
        // Going back from car 0 wraps to the last car, and going forward from there returns to car
        // 0.
        Run("press PreviousButton");
        Assert.True(Shown("Car6") && !Shown("Car0"));
        Run("press NextButton");
        Assert.True(Shown("Car0") && !Shown("Car6"));
    }

    [Fact]
    public void SkippedFailedAndMissingRewardedAdsPayNothing()
    {
        // A skipped ad shows N2 for about two and a half seconds, while a failed ad shows the
        // network error instead.
        Advertisement.NextResult = ShowResult.Skipped;
        Run("press ShowRewardedAd1");
        Assert.True(Shown("N2") && !Shown("NetWorkError"));
        Run("wait 2.5");
        Assert.False(Shown("N2"));
        Advertisement.NextResult = ShowResult.Failed;
        Run("press ShowRewardedAd1");
        Assert.True(Shown("NetWorkError") && !Shown("N2"));
        // With ads off, the press still shows the network error but writes no third "shown" line,
        // and none of these cases pays coins.
        Run("wait 2.5", "ads off", "press ShowRewardedAd1");
        Assert.True(Shown("NetWorkError"));
        Assert.Equal(2, Count("[Unity Ads] rewardedVideo ad shown"));
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void WinTriesUnityAdsFirstAndFailTriesHeyzapFirstThenAdMob()
    {
        Run("press ShowHeyzapInterstitial", "press FreeMode");
        // Forget drops the earlier lines so the counts below cover only the level.
        Forget();
        Run("enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint", "enter Car0 RaceEndPoint", "wait 2");
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        Assert.Equal(0, Count("[Heyzap] interstitial shown"));
        // The fail case tries Heyzap first, so the Unity Ads count stays at the one video from the
        // win.
        Run("enter Car0 FailZone");
        Assert.Equal(1, Count("[Heyzap] interstitial shown"));
        Assert.Equal(1, Count("[Unity Ads] video ad shown"));
        // Ads are switched off and output cleared so that the failure falls through to AdMob, and
        // the fail panel still opens.
        Run("press Restart", "ads off", "press ShowHeyzapInterstitial");
        Forget();
        Run("enter Car0 FailZone");
        Assert.Equal(1, Count("[AdMob] interstitial shown"));
        Assert.True(Shown("FailPanel"));
    }

    [Fact]
    public void SecondWrongDirectionHitFailsTheRace()
    {
        // The first wrong-direction hit only warns; the second one, after the warning has faded,
        // fails the race.
        Run("press FreeMode", "enter Car0 RaceFailZone");
        Assert.True(Shown("WrongDirection") && !Shown("RaceFailPanel"));
        Run("wait 5");
        Assert.False(Shown("WrongDirection"));
        Run("enter Car0 RaceFailZone");
        Assert.True(Shown("WrongDirection") && Shown("RaceFailPanel"));
    }

    [Fact]
    public void LapSignsFollowThePassesAndThreePassesDoNotWin()
    {
        Run("press FreeMode");
        foreach (var sign in new[] { "Lap2", "Lap3", "FinishLap" })
        {
            // Each pass followed by the lap zone shows exactly one sign, advancing from Lap2 to
            // FinishLap.
            Run("enter Car0 RaceEndPoint", "enter Car0 LapZone");
            Assert.Equal(sign, string.Concat(new[] { "Lap2", "Lap3", "FinishLap" }.Where(Shown)));
        }
        Assert.False(Shown("RaceWinPanel"));
    }

    [Fact]
    public void EachOpponentsPassesCountApart()
    {
        Run("press FreeMode");
        foreach (var opponent in new[] { "Opponent2", "Opponent3", "Opponent4" })
        {
            // Restart clears the pass counts before each opponent is tried.
            Run("press Restart");
            for (int pass = 0; pass < 3; pass++)
                Run($"enter {opponent} RaceEndPoint", "enter Opponent1 RaceEndPoint");
            Assert.False(Shown("LoosePanel"));
            Run($"enter {opponent} RaceEndPoint");
            Assert.True(Shown("LoosePanel"));
        }
    }

    [Fact]
    public void DestructionEndsWhenTheTimerRunsOut()
    {
        // Five seconds of loading, then 299 more, leave the clock showing zero while the
        // destruction area is still open.
        Run("press FreeMode", "press PlayDestroy", "wait 5", "enter Car0 Crate1", "wait 299");
        Assert.True(Shown("DestroyArea"));
        Assert.Equal("00:00:", Get<Text>("timer").text.Substring(0, 6));
        // Two more seconds end the round: the area closes, the timer text resets and the score
        // clears, while coins already earned stay.
        Run("wait 2");
        Assert.False(Shown("DestroyArea") || Shown("DestructionTime"));
        Assert.Equal("03:00:00", Get<Text>("timer").text);
        Assert.Equal("$ 0", Get<Text>("HitScore").text);
        Assert.Equal(100, Coins);
    }

    [Fact]
    public void ControlSwitchCyclesTheFourSchemes()
    {
        Run("press FreeMode");
        // Five presses cover all four schemes and wrap back to SteeringWheel.
        foreach (var controller in new[] { RCC_Settings.MobileController.SteeringWheel, RCC_Settings.MobileController.Gyro, RCC_Settings.MobileController.Joystick, RCC_Settings.MobileController.TouchScreen, RCC_Settings.MobileController.SteeringWheel })
        {
            Run("press ControlSwitch");
            Assert.Equal(controller, RCC_Settings.mobileController);
        }
    }

    [Fact]
    public void CheckpointStagesCycleOneTwoThreeOne()
    {
        Run("press FreeMode", "press PlayCheck");
        Assert.True(Shown("CheckPointLevel") && Shown("LoadingPanel"));
        // Stage 1 is cleared, and the half second after loading lets the car's kinematic hold
        // lapse.
        Run("wait 5", "enter Car0 Point1", "enter Car0 Point2", "enter Car0 Check1", "wait 5.5");
        Run("enter Car0 Next1");
        Assert.True(Shown("Next2") && !Shown("Next1"));
        foreach (var (end, stage, spawn) in new[] { ("Check2", 3, "CheckPoint3"), ("Check3", 1, "CheckPoint1") })
        {
            Run("enter Car0 Next2", $"enter Car0 {end}", "wait 5.5");
            // Exactly one stage layout may be visible; stages run 1, 2, 3 and then back to 1.
            Assert.Equal(stage, Enumerable.Range(1, 3).Single(i => Shown("CheckPointLevel" + i)));
            Assert.Equal(Find(spawn).transform.position, Find("Car0").transform.position);
        }
    }

    [Fact]
    public void PlayRaceCountsDownAfterLoading()
    {
        // PlayRace from inside the level shows the loading panel first and starts the countdown
        // only after it.
        Run("press FreeMode", "press PlayRace");
        Assert.True(Shown("LoadingPanel") && !Get<Button>("GasButton").interactable);
        Run("wait 5");
        Assert.True(Shown("RaceCamera1") && Shown("Count1") && !Shown("LoadingPanel") && !Shown("CarCam0"));
        Run("wait 2");
        Assert.True(Shown("Count2") && !Shown("Count1"));
    }

    [Fact]
    public void EnterExitButtonDoesNothingWithoutACharacter()
    {
        Run("press FreeMode");
        // With no character the button must do nothing; Debug.LogError prefixes "Error: ", so an
        // empty check for "Error" also catches logged errors.
        BCG_EnterExitManager.Instance.BCGCharacterPlayer = null;
        Run("click EnterExitButton");
        Assert.True(Shown("Character"));
        Assert.DoesNotContain("Error", Said);
    }
}
