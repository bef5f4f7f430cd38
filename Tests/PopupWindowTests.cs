/*
 * Plays levels through the Game helpers and drives a PopupWindow by setting its public counters
 * and flags and running frames or seconds on the engine. It then reads back the window's canvases,
 * texts, time scale, PlayerPrefs and printed lines. The tests cover level set-up, the countdown,
 * success and failure with their three-second delay, the pause panel, the result buttons, the rate
 * prompt and the way back to level select. A counter or flag set by a test is followed by a frame
 * or a timed run before the result is read.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class PopupWindowTests : Game
{
    /// <summary>
    /// The store page that both the rate button and the rate prompt's OK open.
    /// </summary>
    const string Store = "url https://play.google.com/store/apps/details?id=com.ralvalio.anacondasnake";

    [Fact]
    public void LevelStartSetsUpThatLevel()
    {
        var popup = Play("Level 5");
        // At start, none of the three result canvases is shown.
        Assert.False(popup.canvasSuccess.enabled || popup.canvasFail.enabled || popup.canvasPause.enabled);
        Assert.Equal("Snake 5", popup.Animal.material.name);
        // Level 5 places the snake at the fifth dog position, x = 10 × 4 = 40.
        Assert.Equal(new Vector3(40, 0, 5), popup.inputDragSnake.transform.position);
        // Only the level's own drag target and targets are shown: Level 5 shows L5_T3 while L4_T1
        // stays hidden, the rate prompt is up and cfpp is hidden.
        Assert.True(popup.inputDragLevels[4].activeSelf && popup.L5_T3.activeSelf && popup.Rate_Canvas.activeSelf);
        Assert.False(popup.inputDragLevels[3].activeSelf || popup.L4_T1.activeSelf || popup.cfpp.activeSelf);
        // Starting a level shows a Chartboost interstitial.
        Assert.Contains("ad Chartboost interstitial at Default via AdMob", Engine.printed);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsUntilTimeStop()
    {
        var popup = Play("Level 1");
        // The countdown starts at 5 : 00, which is 300 seconds. 125.4 s formats as 2 : 05: whole
        // seconds only, padded to two digits.
        Assert.Equal("5 : 00", popup.inputTime.text);
        Assert.Equal("2 : 05", popup.convertToHHMMSS(125.4f));
        Engine.Run(0.5f);
        // Half a second in, the clock shows 4 : 59, so a partly elapsed second is no longer shown.
        Assert.Equal("4 : 59", popup.inputTime.text);
        // Func_Control stops the countdown, so two more seconds leave the text unchanged.
        popup.Func_Control();
        Engine.Run(2);
        Assert.Equal("4 : 59", popup.inputTime.text);
    }

    [Fact]
    public void TimeOutFailsAfterThreeSeconds()
    {
        PlayerPrefs.SetInt("PlayerScore", 1000);
        var popup = Play("Level 1");
        // Just past 300 s the clock reads 00:00, in a format without spaces, and the motor stops
        // at once.
        Engine.Run(300.1f);
        Assert.Equal("00:00", popup.inputTime.text);
        Assert.False(Find<CharacterMotorC>().enabled);
        Assert.False(popup.canvasFail.enabled);
        // The fail canvas waits three seconds and then shows the stored score, 1000.
        Engine.Run(3);
        Assert.True(popup.canvasFail.enabled);
        Assert.Equal("1000", popup.inputFailScore.text);
    }

    [Fact]
    public void MetTargetsPayOnceAfterThreeSeconds()
    {
        var popup = Play("Level 1");
        // Level 1's target is one cat. One frame after the count reaches it, the cat text updates
        // and attack, input and animation stop.
        popup.Count_Cat = 1;
        Engine.Frame();
        Assert.Equal("1", popup.Cat_Level_1.text);
        Assert.False(Find<AttackTriggerC>().enabled || Find<PlayerInputControllerC>().enabled || Find<PlayerAnimationC>().enabled);
        Assert.False(popup.canvasSuccess.enabled);
        // The success canvas follows three seconds later; 250 is stored as PlayerScore, and the
        // level is marked completed under MadLevelProfile's key.
        Engine.Run(3);
        Assert.True(popup.canvasSuccess.enabled);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("level Level 1 completed"));
    }

    [Fact]
    public void OneCountShortGivesNoResultAndALaterTimeOutNoSecond()
    {
        var popup = Play("Level 9");
        // Level 9 wants 4 goats, 4 mice and 3 females, so with two females there is no result even
        // after 4 s.
        popup.Count_Goat = 4;
        popup.Count_Mouse = 4;
        popup.Count_Female = 2;
        Engine.Run(4);
        Assert.False(popup.canvasSuccess.enabled);
        popup.Count_Female = 3;
        // The third female brings success after just over three seconds.
        Engine.Run(3.1f);
        Assert.True(popup.canvasSuccess.enabled);
        // A later timeout neither shows the fail canvas nor pays again: the score stays 250.
        Engine.Run(300);
        Assert.False(popup.canvasFail.enabled);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerScore"));
    }

    [Fact]
    public void AnotherScriptCanAskForAFail()
    {
        var popup = Play("Level 3");
        // Setting inputPlayer to 1 asks for a fail from outside the window; the motor stops on the
        // next frame.
        popup.inputPlayer = 1;
        Engine.Frame();
        Assert.False(Find<CharacterMotorC>().enabled);
        Engine.Run(3);
        Assert.True(popup.canvasFail.enabled);
    }

    [Fact]
    public void AFailAskedAfterASuccessShowsNoSecondResultNorInterstitial()
    {
        var popup = Play("Level 1");
        // Cleared so that the Chartboost ad shown at level start is not counted.
        Engine.printed.Clear();
        popup.Count_Cat = 1;
        Engine.Frame();
        // A fail asked for after the target is met, and again after the success delay, changes
        // nothing; only the success's Unity Ads video is printed.
        popup.inputPlayer = 1;
        Engine.Run(3.1f);
        popup.inputPlayer = 1;
        Engine.Run(3.1f);
        Assert.True(popup.canvasSuccess.enabled);
        Assert.False(popup.canvasFail.enabled);
        Assert.Equal(new[] { "ad Unity Ads video" }, Engine.printed.Where(l => l.StartsWith("ad ")));
    }

    [Fact]
    public void ScoreTextsShowTheStoredScore()
    {
        var popup = Play("Level 2");
        // The score texts follow PlayerPrefs after one frame.
        PlayerPrefs.SetInt("PlayerScore", 700);
        Engine.Frame();
        Assert.All(new[] { popup.inputPauseScore, popup.inputTextScore, popup.inputMenuScore }, t => Assert.Equal("700", t.text));
    }

    [Fact]
    public void BackKeyPausesAfterThePanelAndResumeRestores()
    {
        var popup = Play("Level 2");
        Engine.printed.Clear();
        // Over two frames, Back prints the click, the quest panel's Back animation and the pause
        // panel's PauseAnim.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(new[] { Click, "animation Back on Panel_Quest", "animation PauseAnim on PanelPause_1" }, Engine.printed);
        Assert.True(popup.canvasPause.enabled);
        Assert.Equal(1, Time.timeScale);
        // Time stops only once the Panel_Pause clip's length, 0.5 s, has run, and cfpp is hidden
        // at that point.
        Engine.Run(popup.Panel_Pause.length);
        Assert.Equal(0, Time.timeScale);
        Assert.False(popup.cfpp.activeSelf);
        // Resume restarts time, shows cfpp, hides the pause canvas and plays the quest panel's
        // Forward animation.
        popup.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(popup.cfpp.activeSelf);
        Assert.False(popup.canvasPause.enabled);
        Assert.Equal("animation Forward on Panel_Quest", Engine.printed.Last());
        // Pausing, pressing Back while paused and then resuming must leave time running a second
        // later.
        popup.Pause();
        Engine.Run(1);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        popup.Resume();
        Engine.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(popup.cfpp.activeSelf);
    }

    [Theory]
    [InlineData("Next", Click, "scene LevelSelect loaded")]
    [InlineData("Home", Click, "scene MainMenu loaded")]
    [InlineData("Restart", Click, "scene Level loaded")]
    [InlineData("PauseRestart", "ad Unity Ads video", Click, "scene Level loaded")]
    [InlineData("Rate", Click, Store)]
    [InlineData("MoreButton", Click, "url https://play.google.com/store/search?q=ralvalio")]
    public void ResultButtons(string button, params string[] printed)
    {
        // The level's start output is cleared, so only the button's output and one frame's scene
        // load are compared; PauseRestart prints a Unity Ads video before its click.
        var popup = Play("Level 4");
        Engine.printed.Clear();
        typeof(PopupWindow).GetMethod(button).Invoke(popup, null);
        Engine.Frame();
        Assert.Equal(printed, Engine.printed);
    }

    [Fact]
    public void RateAnswersStoreValueRateAndHideThePrompt()
    {
        // Level 8 shows the rate prompt.
        var popup = Play("Level 8");
        Assert.True(popup.Rate_Canvas.activeSelf);
        // Later hides the prompt, shows cfpp and stores ValueRate 1.
        popup.Rate_Later();
        Assert.False(popup.Rate_Canvas.activeSelf);
        Assert.True(popup.cfpp.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ValueRate"));
        popup.Rate_Canvas.SetActive(true);
        // OK hides the prompt again and opens the store page.
        popup.Rate_OK();
        Assert.False(popup.Rate_Canvas.activeSelf);
        Assert.Equal(Store, Engine.printed.Last());
        // After an answer, Level 11 starts with the prompt hidden and cfpp shown.
        popup = Play("Level 11");
        Assert.False(popup.Rate_Canvas.activeSelf);
        Assert.True(popup.cfpp.activeSelf);
    }

    [Fact]
    public void LevelSelectScreenIsTheFirstOtherLevelInTheGroup()
    {
        // With the configuration as loaded, the way back lands on the LevelSelect entry.
        Play("Level 3").LoadLevelSelectScreen();
        Engine.Frame();
        Assert.Equal("LevelSelect", MadLevel.currentLevelName);
        Assert.Equal("scene LevelSelect loaded", Engine.printed.Last());
    }

    [Fact]
    public void LevelSelectScreenPrefersMainLevel()
    {
        var popup = Play("Level 3");
        // A level named MainLevel, ordered after the others and pointing at the MainMenu scene, is
        // chosen over LevelSelect.
        MadLevel.activeConfiguration.levels.Add(new MadLevelConfiguration.Level { name = "MainLevel", type = MadLevel.Type.Level, order = 12, scene = "MainMenu" });
        popup.LoadLevelSelectScreen();
        Engine.Frame();
        Assert.Equal("scene MainMenu loaded", Engine.printed.Last());
    }

    [Fact]
    public void LevelSelectScreenMissingLogsAnError()
    {
        var popup = Play("Level 3");
        // With LevelSelect turned into an ordinary level there is nothing to return to: the frame
        // loads no scene, and an error is printed.
        MadLevel.activeConfiguration.FindLevelByName("LevelSelect").type = MadLevel.Type.Level;
        popup.LoadLevelSelectScreen();
        Assert.False(Engine.Frame());
        Assert.Equal("error Cannot found level to get back to :-(", Engine.printed.Last());
    }
}
