/*
 * These tests pin down the numbers and edge cases the jobs rest on: stage time and targets, coin
 * pay, the best score, which balls score, swipe thresholds, card paging limits, the Facebook
 * answers, the timer's last seconds and the back key on each screen. Several set
 * PlayerController.score directly instead of throwing, so that a long wait ends the stage with a
 * chosen result.
 */
using System.IO;
using System.Text.RegularExpressions;
using AIS;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases together.</summary>
public class RuleTests : GameTest
{
    /// <summary>Wins the stage in play with the given score, then goes on to the next stage.</summary>
    void WinAndGoOn(int score)
    {
        // Waiting 32 seconds outlasts a stage's 30 or 25, so the stage ends as a win when the
        // score meets its target; the next stage is then started.
        PlayerController.score = score;
        Do("wait 32", "tap ButtonNextStage", "wait 1");
    }

    [Fact]
    public void Stages_FirstGetsThirtySecondsLaterOnesTwentyFiveAndTheTargetRisesBy150()
    {
        Assert.EndsWith("target 150 | time 29", StartCourt1());
        // 1000 beats both the 150 and 300 targets, so each call is a win and the target climbs by
        // 150 each time.
        WinAndGoOn(1000);
        Assert.EndsWith("target 300 | time 24", player.Status());
        WinAndGoOn(1000);
        Assert.EndsWith("target 450 | time 24", player.Status());
        Assert.Equal(3, PlayerController.stage);
        Assert.Equal(450, PlayerController.targetScore);
    }

    [Fact]
    public void Coins_WinPaysFivePlusTheStagesPointsOverTenLossPaysTheBonusOnly()
    {
        StartCourt1();
        PlayerController.score = 157;
        Assert.Equal("screen: stage completed", Do("wait 32"));
        // 157 points pay 5 + 157/10 with the fraction dropped, which is 20 coins.
        Assert.Equal(20, GameManager.coins);
        Do("tap ButtonNextStage", "wait 1");
        PlayerController.score = 180;
        // 27 seconds outlasts stage two's 25. Stage two starts from 157 and ends at 180, under its
        // 300 target, so its 23 points pay 23/10 = 2 coins with no 5, taking 20 to 22.
        Assert.Equal("screen: stage failed", Do("wait 27"));
        Assert.Equal(22, GameManager.coins);
        Assert.Contains("TotalCoins=22", Saved);
    }

    [Fact]
    public void BestScore_IsKeptUnlessBeaten()
    {
        File.WriteAllLines(prefs, new[] { "TotalCoins=0", "Sound=1", "HighestScore=500", "GiveHint=0" });
        Launch();
        StartCourt1();
        PlayerController.score = 200;
        Assert.Equal("screen: stage completed", Do("wait 32"));
        // 200 is under the saved 500, so no new-best stamp shows and HighestScore stays 500; 510
        // then replaces it.
        Assert.False(scene.newBest.activeSelf);
        Assert.Contains("HighestScore=500", Saved);
        Do("tap ButtonReplay", "tap OK", "wait 1");
        PlayerController.score = 510;
        Do("wait 32");
        Assert.True(scene.newBest.activeSelf);
        Assert.Contains("HighestScore=510", Saved);
    }

    [Fact]
    public void Scoring_CountsOnlyABallThatPassedTheRimsTopFirst()
    {
        StartCourt1();
        Rigidbody ball = Court1.balls[1];
        Vector3 rim = Court1.rim.transform.position;
        // Both balls start 0.6 below the rim going straight up: at 3.5 the ball comes up into the
        // rim from below and must not score; at 6 it must pass the rim's top first and then drop
        // through for 10.
        ball.transform.position = rim + new Vector3(0, -0.6f, 0);
        ball.velocity = new Vector3(0, 3.5f, 0);
        Do("wait 2");
        Assert.Equal(0, PlayerController.score);
        ball.transform.position = rim + new Vector3(0, -0.6f, 0);
        ball.velocity = new Vector3(0, 6, 0);
        Do("wait 2");
        Assert.Equal(10, PlayerController.score);
    }

    [Fact]
    public void Throws_ShortSwipesThrowNothingSideSwipesMissSlowSwipesGoLessFar()
    {
        StartCourt1();
        Printed();
        // A 9-pixel swipe is too short to throw: no velocity and no throw sound.
        Do("swipe Ball02 0 9");
        Assert.Equal(0, Court1.balls[1].velocity.z);
        Assert.DoesNotContain("Throw", Printed());
        Do("swipe Ball01 0 150 0.3");
        Assert.Equal(5, Court1.balls[0].velocity.z, 2);
        // A swipe of 200 right and 100 up sends Ball02 sideways at 8.94.
        Do("swipe Ball02 200 100");
        Assert.Equal(8.94f, Court1.balls[1].velocity.x, 2);
        Do("wait 2.5");
        Assert.Equal(10, PlayerController.score);
    }

    [Fact]
    public void Paging_StopsAtTheFirstAndLastCardsAndShortDragsSnapBack()
    {
        // A right swipe on the first card and a 70-pixel drag both leave the cards at 0: there is
        // no page before the first, and a short drag snaps back.
        Do("tap ButtonPlay", "wait 1", "swipe LevelScreen01 120 0", "wait 1");
        Transform cards = scene.controller.levelContainer;
        Assert.Equal(0, cards.localPosition.x, 2);
        Do("swipe LevelScreen01 -70 0", "wait 1");
        Assert.Equal(0, cards.localPosition.x, 2);
        for (int card = 1; card <= 4; card++)
        {
            Do("swipe LevelScreen0" + card + " -120 0", "wait 1");
        }
        // Four -120 swipes stop at -15, which is three pages of 5, because the fourth card is the
        // last and the last swipe changes nothing.
        Assert.Equal(-15, cards.localPosition.x, 2);
        Assert.Equal("screen: court 4 | score 0 | target 150 | time 29", Do("tap LevelScreen04", "wait 1"));
        Assert.Equal(1.05f, scene.courts[3].balls[0].transform.localScale.x, 2);
    }

    [Fact]
    public void Facebook_TheAnswerSaysDoneCancelledOrFailed()
    {
        Do("tap ButtonShare", "wait 1");
        // A cancel before login leaves the player logged out and shows Failed; once logged in, a
        // cancelled post shows Cancelled, and a failed one shows Failed and posts nothing.
        FB.CancelNext();
        Do("tap ButtonFacebook");
        Assert.False(FB.IsLoggedIn);
        Assert.False(scene.buttonLogout.activeSelf);
        Assert.Contains("[hud] Failed", Printed());
        Do("tap ButtonFacebook");
        Assert.Contains("[hud] Done", Printed());
        FB.CancelNext();
        Do("tap ButtonFacebook");
        Assert.Contains("[hud] Cancelled", Printed());
        FB.FailNext();
        Do("tap ButtonFacebook");
        string printed = Printed();
        Assert.Contains("[hud] Failed", printed);
        Assert.DoesNotContain("posted", printed);
    }

    static int Ticks(string printed)
    {
        return Regex.Matches(printed, "Timer tick plays").Count;
    }

    [Fact]
    public void LastFiveSeconds_TickAndPulseAndTickAgainAfterAPause()
    {
        StartCourt1();
        // After 23 more seconds, 6 are left: no tick yet and the timer still white. The next 3.1
        // seconds bring two ticks, and criticalTime changes scale.
        Do("wait 23");
        Assert.Equal(0, Ticks(Printed()));
        Assert.Equal(Color.white, scene.timer.color);
        Do("wait 3.1");
        Assert.Equal(2, Ticks(Printed()));
        float scale = scene.controller.criticalTime.localScale.x;
        Do("wait 0.1");
        Assert.NotEqual(scale, scene.controller.criticalTime.localScale.x);
        // No tick comes during a pause; within 1.5 seconds of resuming, two more come.
        Do("tap ButtonEsc", "wait 2");
        Assert.Equal(0, Ticks(Printed()));
        Do("tap ButtonResume", "wait 1.5");
        Assert.Equal(2, Ticks(Printed()));
    }

    [Fact]
    public void BackKey_ActsOnEachScreen()
    {
        // Escape on the share screen must leave it open.
        Assert.Equal("screen: share screen", Do("tap ButtonShare", "wait 1", "key Escape", "wait 1"));
        Do("tap ButtonBackShareScreen", "wait 1", "tap ButtonPlay", "wait 1");
        // On court selection Escape goes back to the main screen; on a court it opens the pause
        // screen, and a second Escape closes it.
        Assert.Equal("screen: main screen", Do("key Escape", "wait 1"));
        Do("tap ButtonPlay", "wait 1", "tap LevelScreen01", "wait 1");
        Assert.Equal("screen: pause screen", Do("key Escape", "wait 1"));
        Assert.StartsWith("screen: court 1", Do("key Escape", "wait 1"));
        // 32 seconds with a score of 0 fails the stage; Escape on that screen goes to court
        // selection with input switched back on.
        Assert.Equal("screen: stage failed", Do("wait 32"));
        Assert.Equal("screen: court selection | card LevelScreen01", Do("key Escape", "wait 1"));
        Assert.True(InputX.enabled);
    }
}
