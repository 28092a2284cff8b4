/*
 * Drives the game's start-up path through GameTest's Boot and Restart helpers and checks what
 * survives it. It covers the catalogues and defaults written on first boot, the values saved on
 * quit and read back, lives regained while away, the repeating life countdown, the quit prompt,
 * the billing SDK chosen at entry, and the timed splash and control scenes. Restart followed by
 * Boot acts as a relaunch, so tests that use it depend on Application.Quit having written the
 * saved state first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The boot, saved progress, the life timer, the exit, the SDK and the splash screens.
public class StartTests : GameTest
{
    [Fact]
    public void BootFillsCataloguesWritesDefaultsAndAsksForTitle()
    {
        // On empty storage one Boot is expected to fill five characters, 44 collectable missions
        // (14 free), four skills and two stages, and to start with 1000 coins, five lives and
        // character 0.
        Boot();

        Assert.Equal(5, GameManager.characterManager.data.Count);
        Assert.Equal(44, GameManager.missionManager.CollectMissionList.Count);
        Assert.Equal(14, GameManager.missionManager.GetFreeMissionCount());
        Assert.Equal(4, GameManager.skillManager.data.Count);
        Assert.Equal(2, GameManager.stageManager.data.Count);
        Assert.Equal(2, GameManager.shopManager.data.Count);
        Assert.Equal((1000, 5, 0), (GameManager.TotalCoins, GameManager.PlayLife, GameManager.CurrentCharacter));
        // The string gives ownership per character, with only the first owned by default.
        Assert.Equal("1,0,0,0,0", GameManager.SetCharacterBuy());
        Assert.Equal(new[] { true, false }, GameManager.stageManager.data.Select(s => s.isBuy));
        Assert.All(GameManager.skillManager.data, s => Assert.Equal(1, s.CurrentLevel));
        Assert.Equal(new[] { "0", "1", "2", "3" }, GameManager.missionManager.CurrentMissionList.Select(m => m.ID));
        Assert.Equal((new DateTime(2014, 7, 12), -1), (GameManager.PrevGetPrideDate, GameManager.PrevDayPrideIndex));
        Assert.Equal("TitleScene", Engine.Levels[0]);

        // Start registered the life timer's listener.
        GameManager.PlayLife = 3;
        // Firing the countdown's completion event by hand adds one life, 3 becoming 4, without
        // waiting for the timer.
        EventManager.instance.dispatchEvent(new Events(Events.COUNT_TIME_COMPLETE_EVENT));
        Assert.Equal(4, GameManager.PlayLife);
    }

    [Fact]
    public void RestartLoadsWhatTheQuitSaved()
    {
        Boot();
        var receiver = new GameObject("Receiver");
        // Coins are raised to 49000 so the three purchases below can all be paid; 13500 is what
        // they leave.
        GameManager.SetTotalCoins(49000);
        GameManager.BuyCharacter(1, receiver);
        GameManager.BuyStage(1, receiver);
        GameManager.UpgradeSkill(2, receiver);
        GameManager.missionManager.CurrentMissionList[0].Progess = 120;
        GameManager.PrevDayPrideIndex = 2;
        GameManager.SetPlayLife(3);
        // Ten seconds of play run the ten-minute countdown down to about 590 before Quit saves it.
        Engine.Run(10f, 0.5f);
        Application.Quit();

        // Every value asserted below must come from what Quit saved.
        Restart();
        Boot();

        Assert.Equal((13500, 3), (GameManager.TotalCoins, GameManager.PlayLife));
        Assert.Equal("1,1,0,0,0", GameManager.SetCharacterBuy());
        Assert.True(GameManager.stageManager.data[1].isBuy);
        Assert.Equal(2, GameManager.skillManager.data[2].CurrentLevel);
        Assert.Equal(15.6f, GameManager.GetSkillDuration(2), 3);
        Assert.Equal(120, GameManager.missionManager.CurrentMissionList[0].Progess);
        Assert.Equal(2, GameManager.PrevDayPrideIndex);
        // The range allows for up to a second lost between saving and reloading the countdown.
        Assert.InRange(GameManager.GetCurrentCountTime(), 589, 590);
    }

    /// <summary>
    /// Each full ten minutes away adds a life, capped at five: 700 s gives one (3 to 4), 1300 s
    /// gives two (3 to 5), 9000 s gives fifteen, cut back to 5.
    /// </summary>
    [Theory]
    [InlineData(3, 700, 4)]
    [InlineData(3, 1300, 5)]
    [InlineData(1, 9000, 5)]
    public void LivesRecoverOnePerTenMinutesAwayUpToFive(int lives, int secondsAway, int expected)
    {
        Boot();
        GameManager.SetPlayLife(lives);
        Application.Quit();
        // Overwriting the saved system time after Quit backdates the quit moment by secondsAway,
        // so the next Boot sees that much time away.
        PlayerPrefsPlus.SetString("SYSTEM_TIME", (DateTime.Now.Ticks - secondsAway * TimeSpan.TicksPerSecond).ToString());

        Restart();
        Boot();

        Assert.Equal(expected, GameManager.PlayLife);
    }

    [Fact]
    public void LifeTimerStartsAgainWhileUnderFiveAndAddsNoneAtFive()
    {
        Boot();
        // A one-second countdown ends within the next 1.1 seconds of play.
        GameManager.timeManager.countTime = 1;
        GameManager.SetPlayLife(2);

        Engine.Run(1.1f);

        Assert.Equal(3, GameManager.PlayLife);
        // Below five lives the countdown restarts at once, so two more seconds leave 598.
        Assert.True(GameManager.timeManager.IsCountTime);
        Engine.Run(2f);
        Assert.Equal(598, GameManager.GetCurrentCountTime());

        // Lives filled to five (a daily reward) while the countdown runs: its end adds none.
        GameManager.timeManager.countTime = 1;
        // At five lives the countdown's end must add nothing, since five is the cap.
        GameManager.SetPlayLife(5);
        Engine.Run(1.1f);
        Assert.Equal(5, GameManager.PlayLife);
    }

    [Fact]
    public void EscapeSavesAsksAndOkQuits()
    {
        Boot();
        GameManager.PlayGameTimes = 7;

        // Escape saves at once, before any answer, so storage already reads 7 while the prompt is
        // open.
        Engine.PressKey(KeyCode.Escape);
        Engine.Run(0.2f);
        Assert.Equal(7, PlayerPrefsPlus.GetInt("PlayGameTimes"));
        Assert.Equal("是否要退出游戏?", Box.ContentLabel.text);

        GameManager.PlayGameTimes = 8;
        // OK saves again before quitting, which is how the later value 8 reaches storage.
        Tap(Box.OkButton);
        Assert.True(Engine.Quitting);
        Assert.Equal(8, PlayerPrefsPlus.GetInt("PlayGameTimes"));
    }

    [Fact]
    public void HomeOrTitleCloseAskAndCancelResumesThePausedRun()
    {
        Boot();
        // A GameAttribute object marks a run in progress, which Home pauses by setting the time
        // scale to zero.
        new GameObject("Game").AddComponent<GameAttribute>();
        Engine.PressKey(KeyCode.Home);
        Engine.Run(0.2f);
        Assert.Equal(0f, Time.timeScale);

        // Cancel closes the prompt and restores the time scale without quitting.
        Tap(Box.CancelButton);
        Assert.Null(Box);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Engine.Quitting);

        var title = Build<TitleSceneGUIReciver>();
        Show(title);
        Tap(title.CloseBtn);
        Assert.Equal("是否要退出游戏?", Box.ContentLabel.text);
    }

    [Fact]
    public void SdkEnterStartsTheBillingSdkWhoseReplyLoadsSplash()
    {
        Boot();

        Assert.IsType<yidongmmCall>(AppContext.me.Sdk);
        Assert.Equal(new[] { "initSDK(YOUR_APP_ID, YOUR_APP_KEY)" }, AndroidBilling.Service.Requests);
        Assert.Equal("Splash2", LastLevel);

        var button = new GameObject("Start").AddComponent<UIButton>();
        // Appinit's click sends a second init request; the frame lets its reply load the splash a
        // second time.
        EventDelegate.Add(button.onClick, button.gameObject.AddComponent<Appinit>().Click);
        Tap(button);
        Engine.Frame();
        Assert.Equal(2, AndroidBilling.Service.Requests.Count(r => r.StartsWith("initSDK")));
        Assert.Equal(2, Engine.Levels.Count(l => l == "Splash2"));
    }

    [Theory]
    [InlineData(SDKType.dianxin, typeof(EgameCall), 1)]
    [InlineData(SDKType.liantong, null, 0)]
    public void SdkTypePicksTheSdkClass(SDKType type, Type expected, int inits)
    {
        var enter = new GameObject("SDKEnter");
        // Keeping the object inactive while the component is added lets sdkType be set before the
        // component's start-up runs on activation.
        enter.SetActive(false);
        enter.AddComponent<SDKEnter>().sdkType = type;
        enter.SetActive(true);

        // liantong selects no SDK class and sends no init request, so Sdk stays null.
        Assert.Equal(expected, AppContext.me.Sdk?.GetType());
        Assert.Equal(inits, AndroidBilling.Service.Requests.Count);
    }

    [Fact]
    public void SplashLoadsTheNextSceneAfterTwoSeconds()
    {
        var splash = Build<SplashScreen>();
        splash.NextScene = "TitleScene";
        Show(splash);

        // Nothing loads at 1.8 seconds; the next scene loads once two seconds have passed.
        Engine.Run(1.8f);
        Assert.Empty(Engine.Levels);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "TitleScene" }, Engine.Levels);
    }

    [Fact]
    public void FirstKeyOnControlScenePlaysItsClipAndLoadsGamePlayOnce()
    {
        var control = Build<ControlScene>();
        control.sfxButton = new AudioClip();
        Show(control);

        // The first key plays the clip and loads GamePlay after more than half a second; the
        // second key adds neither a clip nor a load.
        Engine.PressKey(KeyCode.Space);
        Engine.Run(0.5f);
        Assert.Empty(Engine.Levels);
        Engine.PressKey(KeyCode.Space);
        Engine.Run(0.2f);

        Assert.Equal(new[] { control.sfxButton }, AudioSource.played);
        Assert.Equal(new[] { "GamePlay" }, Engine.Levels);
    }
}
