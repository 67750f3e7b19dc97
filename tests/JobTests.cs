/*
 * Each test works through one job of the game as a player would, starting from the fresh launch
 * that GameTest's constructor makes and sending tap, swipe, wait, key, background and foreground
 * commands through Do. The checks read the status line that Do returns, the game scripts' static
 * fields, scene objects, the tagged lines the game printed, and the saved-values text through
 * Saved. Printed both returns and clears the output, so a call to it just before an action makes
 * the next check see only that action's lines. Court tests begin with StartCourt1, which opens
 * court selection and then the first card.
 */
using System.IO;
using AIS;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Launch_ShowsTheMainScreenAndCallsItsServices()
    {
        Assert.Equal("screen: main screen", player.Status());
        Assert.Equal(new Vector3(-100, 10, -10).ToString(), View.ToString());
        Do("wait 1");
        // The prefs file starts empty, yet within the first second sound reads 1 and Sound=1 is
        // saved, so the game writes its default sound setting on its own.
        Assert.Equal(1, AllButtonController.sound);
        Assert.Contains("Sound=1", Saved);
        Assert.Equal(0, scene.title.transform.localPosition.x);
        Assert.False(scene.buttonLogout.activeSelf);
        string printed = Printed();
        Assert.Contains("[notification] Arcade Basketball Tournament: Lets play with Basketball", printed);
        Assert.Contains("[promotion] home alert", printed);
        Assert.Contains("[ads] banner ads shown", printed);
    }

    [Fact]
    public void SoundOffAndOn_StopsAndPlaysTheMusicAndSavesIt()
    {
        Do("tap ButtonVolume");
        Assert.False(scene.music.isPlaying);
        Assert.NotNull(player.PixelOf("ButtonMute"));
        Assert.Contains("Sound=0", Saved);
        // Clearing the output here lets the next check see only what opening and closing the bug
        // screen print; with the music off, no line containing Tap may appear.
        Printed();
        Do("tap ButtonBug", "tap ButtonClose");
        Assert.DoesNotContain("Tap", Printed());
        Do("tap ButtonMute");
        Assert.True(scene.music.isPlaying);
        Assert.NotNull(player.PixelOf("ButtonVolume"));
        Assert.Contains("Sound=1", Saved);
        Assert.Contains("[sound] Music plays Menu music", Printed());
    }

    [Fact]
    public void CourtSelection_PagesTheCardsAndGoesBack()
    {
        Assert.Equal("screen: court selection | card LevelScreen01", Do("tap ButtonPlay", "wait 1"));
        Assert.Contains("[ads] interstitial queued", Printed());
        Do("swipe LevelScreen01 -120 0", "wait 1");
        // One -120 drag pages one card, and a page is 5 units of the card container: the second
        // card sits at -5, and the fourth is reached at -15.
        Assert.Equal(-5, scene.controller.levelContainer.localPosition.x, 2);
        Assert.Equal("screen: court selection | card LevelScreen02", player.Status());
        Assert.Equal("screen: main screen", Do("tap ButtonBackScrollView", "wait 1"));
    }

    [Fact]
    public void StartACourt_SetsStageOneAndMovesTheHint()
    {
        // The first stage runs 30 seconds and StartCourt1 ends with a one-second wait, so 29 are
        // left; the target starts at 150.
        Assert.Equal("screen: court 1 | score 0 | target 150 | time 29", StartCourt1());
        Assert.Equal(1, PlayerController.stage);
        // balls[1] is the ball the commands call Ball02; it rests at x 120, 1.5 to the right of
        // Ball01 at 118.5.
        AssertAt(Court1.balls[1], 120, -1.93f);
        Assert.Contains("[sound] Music plays Court 1 music", Printed());
        // The hint hand moves: after 0.3 seconds it stands at x 121 and its height has changed.
        float before = scene.hand.transform.position.y;
        Do("wait 0.3");
        Assert.Equal(121, scene.hand.transform.position.x);
        Assert.NotEqual(before, scene.hand.transform.position.y);
    }

    [Fact]
    public void Throw_SendsTheBallForwardWithTheSwipeSpeed()
    {
        StartCourt1();
        Printed();
        Do("swipe Ball02 0 150");
        Vector3 velocity = Court1.balls[1].velocity;
        Assert.Equal(0, velocity.x);
        // A 150-pixel upward swipe at the default speed gives 7.5 forward and nothing sideways;
        // the same swipe spread over 0.3 seconds gives only 5.
        Assert.Equal(7.5f, velocity.z, 2);
        Assert.Contains("[sound] Ball throw plays Throw once", Printed());
    }

    [Fact]
    public void Score_AddsTenCheersAndStoresTheHint()
    {
        StartCourt1();
        Assert.False(PlayerPrefs.HasKey("GiveHint"));
        Printed();
        // 1.9 seconds is enough for the thrown Ball02 to drop through the basket, after which the
        // score shows 10 in green.
        Do("swipe Ball02 0 150", "wait 1.9");
        Assert.Equal("10", scene.score.text);
        Assert.Equal(Color.green, scene.score.color);
        string printed = Printed();
        Assert.Contains("[sound] Cheer voice plays", printed);
        Assert.Contains("[sound] 2D sound plays Ring once", printed);
        Assert.Contains("[animation] Basket plays Normal", printed);
        Assert.Contains("[particles] BasketHitEffect01 plays", printed);
        Assert.True(Court1.hitText.gameObject.activeSelf);
        // Scoring saves GiveHint=0, which keeps the hint hand hidden at later launches, as
        // SavedData_ComesBackAtTheNextStart checks.
        Assert.Contains("GiveHint=0", Saved);
        Assert.False(scene.hand.activeSelf);
    }

    [Fact]
    public void Timer_CountsDownTurnsRedAndEndsPlay()
    {
        StartCourt1();
        // From 29 seconds left, 25.5 more leave 3.5, inside the last five seconds, when the timer
        // turns red and ticks.
        Do("wait 25.5");
        Assert.Equal(Color.red, scene.timer.color);
        Assert.Contains("[sound] Timer tick plays Tick", Printed());
        // 4.5 more seconds pass zero: the timer must read 0, input is switched off and the music
        // stops.
        Do("wait 4.5");
        Assert.Equal(0, AllButtonController.timerValue);
        Assert.False(InputX.enabled);
        Assert.False(scene.music.isPlaying);
        // With input off, the swipe must leave Ball02 still.
        Do("swipe Ball02 0 150");
        Assert.Equal(0, Court1.balls[1].velocity.z);
        // A score of 0 is under the 150 target, so about two seconds later the stage-failed screen
        // comes up.
        Assert.Equal("screen: stage failed", Do("wait 2.1"));
    }

    [Fact]
    public void StageResult_WinPaysCoinsAndShowsTheNewBest()
    {
        StartCourt1();
        // Five rounds of ThrowAll make fifteen throws, which must bring the score to at least the
        // 150 target.
        for (int round = 0; round < 5; round++)
        {
            ThrowAll();
        }
        Assert.True(PlayerController.score >= 150);
        // Waiting 30 seconds outlasts whatever time is left, so the stage ends as a win.
        Assert.Equal("screen: stage completed", Do("wait 30"));
        // A first win pays 5 plus score/10 in whole coins: a score of 157 pays 5 + 15 = 20.
        Assert.Equal(5 + PlayerController.score / 10, GameManager.coins);
        Assert.True(scene.newBest.activeSelf);
        Assert.Contains("HighestScore=" + PlayerController.score, Saved);
        Assert.Contains("TotalCoins=" + GameManager.coins, Saved);
    }

    [Fact]
    public void NextStage_RaisesTheTargetAndKeepsTheScore()
    {
        StartCourt1();
        for (int round = 0; round < 5; round++)
        {
            ThrowAll();
        }
        Do("wait 30");
        // Stage two raises the target by 150 to 300 and gives 25 seconds, 24 after the one-second
        // wait; the score carries over.
        Assert.Equal("screen: court 1 | score " + PlayerController.score + " | target 300 | time 24", Do("tap ButtonNextStage", "wait 1"));
        Assert.Equal(2, PlayerController.stage);
        Do("wait 4");
        // Five seconds into stage two the basket is still at x 0; by seven seconds it has moved
        // past 0.3.
        Assert.Equal(0, Court1.basket.transform.localPosition.x);
        Do("wait 2");
        Assert.True(Court1.basket.transform.localPosition.x > 0.3f);
    }

    [Fact]
    public void PauseAndResume_StopsAndRestartsTheTimer()
    {
        StartCourt1();
        Assert.Equal("screen: pause screen", Do("tap ButtonEsc", "wait 1"));
        float left = AllButtonController.timerValue;
        Do("wait 2");
        // While paused, the timer does not move: two seconds later it holds the same value.
        Assert.Equal(left, AllButtonController.timerValue);
        Assert.Contains("Sound=1", Saved);
        Assert.StartsWith("screen: court 1", Do("tap ButtonResume", "wait 1"));
        Assert.True(AllButtonController.timerValue < left);
        // Sending the game to the background brings up the pause screen.
        Assert.Equal("screen: pause screen", Do("background"));
        Assert.StartsWith("screen: court 1", Do("foreground", "key Escape", "wait 1", "key Escape", "wait 0.1"));
    }

    [Fact]
    public void Replay_OkRestartsTheCourtAndCancelClosesTheDialog()
    {
        StartCourt1();
        ThrowAll();
        Do("tap ButtonEsc", "wait 1");
        // Replay first asks through an ad dialog; Cancel must return to the pause screen with
        // input still on, and OK restarts.
        Assert.EndsWith("| ad dialog", Do("tap ButtonReplay"));
        Assert.Equal("screen: pause screen", Do("tap Cancel"));
        Assert.True(InputX.enabled);
        Do("tap ButtonReplay");
        // Replay restarts at stage 1 with score 0 and the balls back in place, Ball01 at x 118.5.
        Assert.Equal("screen: court 1 | score 0 | target 150 | time 29", Do("tap OK", "wait 1"));
        Assert.Equal(1, PlayerController.stage);
        AssertAt(Court1.balls[0], 118.5f, -1.93f);
    }

    [Fact]
    public void Menu_GoesToCourtSelection()
    {
        StartCourt1();
        Assert.Equal("screen: court selection | card LevelScreen01", Do("tap ButtonEsc", "wait 1", "tap ButtonMenu", "wait 1"));
        Assert.False(Court1.level.activeSelf);
    }

    [Fact]
    public void Share_LogsInPostsAndLogsOut()
    {
        Assert.Equal("screen: share screen", Do("tap ButtonShare", "wait 1"));
        Printed();
        Do("tap ButtonFacebook");
        // One tap logs in and posts the score, which is 0 here because no court has been played.
        Assert.True(FB.IsLoggedIn);
        Assert.True(scene.buttonLogout.activeSelf);
        string printed = Printed();
        Assert.Contains("[facebook] posted Arcade Basketball Tournament - My Score 0", printed);
        Assert.Contains("[hud] Done", printed);
        Do("tap ButtonLogout");
        Assert.False(FB.IsLoggedIn);
        Assert.False(scene.buttonLogout.activeSelf);
        Assert.Equal("screen: main screen", Do("tap ButtonBackShareScreen", "wait 1"));
    }

    [Fact]
    public void Language_ChangesTheTitleAndTheStamp()
    {
        Assert.EndsWith("| language menu", Do("tap ButtonMultiLanguage"));
        Assert.Equal("screen: main screen", Do("tap German"));
        Assert.Equal("Title German", scene.title.renderer.material.name);
        Assert.Equal("Stamp German", scene.newBest.renderer.material.mainTexture.name);
        Do("tap ButtonMultiLanguage", "tap Hindi");
        // Choosing Hindi must show the English title and stamp.
        Assert.Equal("Title English", scene.title.renderer.material.name);
        Assert.Equal("Stamp English", scene.newBest.renderer.material.mainTexture.name);
    }

    [Fact]
    public void BugScreen_ShowsAndCloses()
    {
        Assert.EndsWith("| bug screen", Do("tap ButtonBug"));
        Printed();
        Assert.Equal("screen: main screen", Do("tap ButtonClose"));
        Assert.Contains("[promotion] home alert", Printed());
    }

    [Fact]
    public void MoreGames_CallsThePromotion()
    {
        Do("tap AISMore");
        Assert.Contains("[promotion] more games", Printed());
    }

    [Fact]
    public void Exit_ShowsTheExitDialog()
    {
        Assert.EndsWith("| exit dialog", Do("key Escape"));
        Assert.Contains("[exit] exit dialog shown", Printed());
    }

    [Fact]
    public void BallVisuals_ShadowsScaleDribbleAndThrowZone()
    {
        StartCourt1();
        Assert.DoesNotContain("Dribble", Printed());
        // Ball02 rests at scale 1.06 and is drawn at 0.9 once its throw has landed.
        Assert.Equal(1.06f, Court1.balls[1].transform.localScale.x, 2);
        Assert.True(CanThrowBall.canThrowBall02);
        Do("swipe Ball02 0 150", "wait 0.3");
        // Once thrown, the ball has left its throw zone, so canThrowBall02 turns false.
        Assert.False(CanThrowBall.canThrowBall02);
        Vector3 ball = Court1.balls[1].transform.position, shadow = Court1.shadows[1].position;
        // The shadow follows the ball's z but keeps a fixed height of 5.7.
        Assert.Equal(ball.z, shadow.z, 1);
        Assert.Equal(5.7f, shadow.y, 2);
        Do("wait 2");
        Assert.Equal(0.9f, Court1.balls[1].transform.localScale.x, 2);
        Assert.Contains("[sound] Ground plays Dribble", Printed());
    }

    [Fact]
    public void SavedData_ComesBackAtTheNextStart()
    {
        // The file is written before Launch, so the restarted game reads these values instead of
        // an empty file; Sound=0 keeps the music off and GiveHint=0 keeps the hand hidden.
        File.WriteAllLines(prefs, new[] { "TotalCoins=42", "Sound=0", "HighestScore=170", "GiveHint=0" });
        Launch();
        Assert.Equal(42, GameManager.coins);
        Assert.Equal(0, AllButtonController.sound);
        Assert.Equal(170, GameManager.oldHighestScore);
        Assert.False(scene.hand.activeSelf);
        Assert.False(scene.music.isPlaying);
    }
}
