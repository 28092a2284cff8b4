/*
 * Tests play the menu scenes (title, standby, characters, upgrades, missions and stage select) and
 * the message box by tapping widgets on receivers made with Build and Fill. They check labels,
 * saved prefs, timers and the levels the engine recorded. Helpers such as Standby, Characters,
 * Upgrades and Missions first add what Fill cannot make: list entries, grids, atlas sprites,
 * cameras and item templates. They do this before Show wakes the scene. Engine.Run advances time
 * for delayed loads, the life timer and tweens. Engine.Frame lets a newly shown box or panel run
 * once before it is tapped. The tests rely on the start of 1000 coins and 5 lives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The menus as the player uses them, and the message box.
public class MenuTests : GameTest
{
    public MenuTests() => Boot();

    [Fact]
    public void TitleButtonsOpenWindowsSiteSoundAndStandby()
    {
        var title = Build<TitleSceneGUIReciver>();
        // Fill makes only a bare object for a GameObject field, so the About window's component is
        // added and filled by hand.
        var about = title.UIAbout.AddComponent<UIAbout>();
        Fill(about);
        Show(title);
        // Showing the title scene is expected to start its music, and About stays hidden until its
        // button is tapped.
        Assert.True(AudioController.IsPlaying("TitleScene"));
        Assert.False(title.UIAbout.activeSelf);

        Tap(title.AboutBtn);
        // The About window is checked only after a frame has run.
        Engine.Frame();
        Assert.True(title.UIAbout.activeSelf);
        Tap(about.CloseBtn);
        Assert.False(title.UIAbout.activeSelf);
        Tap(title.HelpBtn);
        Assert.True(title.UIHelp.activeSelf);

        Tap(title.MoreBtn);
        // Opening the site is only logged by the engine, so the log is what is checked.
        Assert.Contains("OpenURL http://wapgame.189.cn", Engine.Log);

        Tap(title.SoundBtn);
        // Turning sound off is expected to set the global volume to 0.01, not 0; turning it on
        // again sets it back to 1.
        Assert.Equal((0.01f, false), (AudioController.GlobalVolume, GameManager.IsSoundOn));
        Tap(title.SoundBtn);
        Assert.Equal((1f, true), (AudioController.GlobalVolume, GameManager.IsSoundOn));

        Tap(title.StartBtn);
        // By 0.9 s the splash is the last level, and by 1.1 s the standby scene is, so the standby
        // load falls between the two.
        Engine.Run(0.9f);
        Assert.Equal("Splash2", LastLevel);
        Engine.Run(0.2f);
        Assert.Equal("StandByScene", LastLevel);
        Assert.True(AudioController.IsPlaying("StandbyScene"));
    }

    static StandbySceneGUIReciver Standby()
    {
        var standby = Build<StandbySceneGUIReciver>();
        // Five hearts, bars with a maximum of 10 and seven day buttons are lists Fill cannot make,
        // so they are added before Show.
        for (int i = 0; i < 5; i++) standby.heartBar.HeartIcoList.Add(Child(standby.heartBar.transform, "Heart" + i).AddComponent<UISprite>());
        foreach (var bar in new[] { standby.SpeedUIValueBar, standby.JumpLoopUIValueBar, standby.JumpValueUIValueBar }) bar.MaxValue = 10f;
        for (int i = 0; i < 7; i++) standby.uiDayPride.Btns.Add(Child(standby.uiDayPride.transform, "Day" + i));
        Show(standby);
        return standby;
    }

    [Fact]
    public void StandbyShowsTheCharacterAndEachButtonLoadsItsScene()
    {
        GameManager.PlayLife = 3;
        var standby = Standby();

        Assert.Equal("爱德华", standby.CharacterNameLabel.text);
        Assert.Equal(("速度：6.5", "浮空：20", "跳跃：8"), (standby.SpeedLabel.text, standby.JumpLoopLabel.text, standby.JumpValueLabel.text));
        // A speed of 6.5 on a bar whose maximum is 10 scales the bar to 0.65.
        Assert.Equal(0.65f, standby.SpeedUIValueBar.Hbar.transform.localScale.x, 3);
        Assert.Equal("0001000", standby.GoldLabel.text);
        // With 3 lives, the first three of five hearts are full.
        Assert.Equal(new[] { 1f, 1f, 1f, 0f, 0f }, standby.heartBar.HeartIcoList.Select(h => h.fillAmount));
        // Below 5 lives, the refill timer is expected to be running.
        Assert.True(GameManager.timeManager.IsCountTime);

        var scenes = new[]
        {
            (standby.BackBtn, "TitleScene"), (standby.CharacterBtn, "CharacterScene"), (standby.UpGradeBtn, "UpGradeScene"),
            (standby.MissionBtn, "MissionScene"), (standby.SelectStageBtn, "SelectStageScene"), (standby.ShopBtn, "ShopScene"),
            (standby.AddButton1, "ShopScene"), (standby.AddButton2, "ShopScene"),
        };
        // LastLevel is the last entry of Engine.Levels, so each tap is checked right after it.
        // Both add buttons lead to the shop.
        foreach (var (button, scene) in scenes)
        {
            Tap(button);
            Assert.Equal(scene, LastLevel);
        }
    }

    [Fact]
    public void PlaySpendsALifeAndLoadsTheStageOnce()
    {
        GameManager.StageIndex = 1;
        var standby = Standby();

        Tap(standby.PlayBtn);
        // The second tap must not spend another life: 5 drops to 4 once, and the button is
        // disabled after the first tap.
        Tap(standby.PlayBtn);
        Assert.Equal((4, 4), (GameManager.PlayLife, PlayerPrefsPlus.GetInt("PlayLife")));
        Assert.False(standby.PlayBtn.isEnabled);
        // The splash is the last level by 0.4 s, and by 0.6 s the stage has been loaded exactly
        // once.
        Engine.Run(0.4f);
        Assert.Equal("Splash2", LastLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Engine.Levels.Count(l => l == "GameScene1"));
    }

    [Fact]
    public void LifeTimerCountsDownRefillsAndMovesTheHeartBar()
    {
        var standby = Standby();
        var bar = standby.heartBar;
        // A three-second refill with a tap on Play (5 lives to 4) starts the timer. After 1 s the
        // label shows the remaining "00:02".
        GameManager.timeManager.countTime = 3;
        Tap(standby.PlayBtn);

        Engine.Run(1f);
        Assert.Equal("00:02", bar.TimeLabel.text);
        Assert.True(bar.TimeLabel.gameObject.activeSelf);
        // The heart bar sits at x -345 with 4 lives and at -230 once a fifth heart returns.
        Assert.Equal(-345f, bar.transform.localPosition.x, 3);
        Assert.Equal(new[] { 1f, 1f, 1f, 1f, 0f }, bar.HeartIcoList.Select(h => h.fillAmount));

        // By 3.8 s the 3 s timer has refilled one life: 4 becomes 5 and is saved, the timer stops
        // and its label hides.
        Engine.Run(2.8f);
        Assert.Equal((5, 5), (GameManager.PlayLife, PlayerPrefsPlus.GetInt("PlayLife")));
        Assert.False(GameManager.timeManager.IsCountTime);
        Assert.False(bar.TimeLabel.gameObject.activeSelf);
        Assert.Equal(1f, bar.HeartIcoList[4].fillAmount);
        Assert.Equal(-230f, bar.transform.localPosition.x, 3);
    }

    [Fact]
    public void PlayWithoutLivesOnlySaysSo()
    {
        // With no lives, Play only shows a box. Even after a second, no GameScene level is loaded.
        GameManager.PlayLife = 0;
        var standby = Standby();

        Tap(standby.PlayBtn);
        Engine.Run(1f);

        Assert.Equal("红心不够", Box.ContentLabel.text);
        Assert.Equal(0, GameManager.PlayLife);
        Assert.DoesNotContain(Engine.Levels, l => l.StartsWith("GameScene"));
    }

    [Fact]
    public void DailyRewardIsClaimedOnceThenThePanelGoes()
    {
        var standby = Standby();
        var panel = standby.uiDayPride;
        Assert.True(panel.gameObject.activeSelf);
        // The panel gets one frame before its button is tapped.
        Engine.Frame();

        Tap(panel.GetPrideButton);
        // A second tap pays nothing more: 1000 + 1000 = 2000 coins once, and the claimed day index
        // is 0.
        Tap(panel.GetPrideButton);

        Assert.Equal((2000, 0), (GameManager.TotalCoins, GameManager.PrevDayPrideIndex));
        Assert.Equal("0002000", standby.GoldLabel.text);
        Assert.True(panel.Btns[0].activeSelf);
        Assert.Equal(2000, PlayerPrefsPlus.GetInt("TotalCoin"));
        // The claim is saved as a JSON string under DAY_PRIED_GET_DATA, which holds the claimed
        // index.
        Assert.Contains("\"PrevDayPrideIndex\":0", PlayerPrefsPlus.GetString("DAY_PRIED_GET_DATA"));
        Engine.Run(2f);
        // Two seconds later the panel is destroyed, so it compares equal to null through Object's
        // operator.
        Assert.True(panel == null);
    }

    [Fact]
    public void DailyRewardsComeInOrderAndOnlyAfterADay()
    {
        // With day 0 already claimed, the next reward is day 1: 5 more lives (5 becomes 10), coins
        // unchanged, and "+5" shown on the heart bar.
        GameManager.PrevDayPrideIndex = 0;
        var standby = Standby();
        Engine.Frame();
        Tap(standby.uiDayPride.GetPrideButton);
        Assert.Equal((1000, 10), (GameManager.TotalCoins, GameManager.PlayLife));
        Assert.Equal("+5", standby.heartBar.TimeLabel.text);

        // With the last claim only 20 hours ago, a newly shown standby keeps the panel hidden.
        GameManager.PrevGetPrideDate = DateTime.Now.AddHours(-20);
        Assert.False(Standby().uiDayPride.gameObject.activeSelf);
    }

    static (CharacterSceneGUIReciver scene, UICharacterButton[] buttons, UICharacterInfo[] pages) Characters()
    {
        var scene = Build<CharacterSceneGUIReciver>();
        // The character buttons and pages are laid out in grids, which Fill does not add.
        scene.characterBar.ItemContainer.AddComponent<UIGrid>();
        var button = Template<UICharacterButton>(scene.characterBar);
        button.gameObject.AddComponent<UIButton>();
        button.BgSprite.atlas = new UIAtlas();
        // An atlas with five sprites of 120 by 150 gives each character button its size; the test
        // expects a width of 120.
        for (int i = 0; i < 5; i++) button.BgSprite.atlas.spriteList.Add(new UISpriteData { name = "play_" + i, width = 120, height = 150 });
        scene.characterInfoBar.ItemContainer.AddComponent<UIGrid>();
        // Each page's container gets a Camera, which the test expects to render the character into
        // the page image.
        Template<UICharacterInfo>(scene.characterInfoBar).CharacterContainer.AddComponent<Camera>();
        Show(scene);
        return (scene, scene.characterBar.ItemContainer.GetComponentsInChildren<UICharacterButton>(),
            scene.characterInfoBar.ItemContainer.GetComponentsInChildren<UICharacterInfo>());
    }

    // 1000 coins are short of 18000; 19000 more are enough.
    static void BuyShortThenEnough(UIButton buy, string success)
    {
        Tap(buy);
        Assert.Equal("金币不够", Box.ContentLabel.text);
        // SetTotalCoins adds: 1000 + 19000 = 20000, and the purchase takes 18000, leaving the 2000
        // checked after it.
        GameManager.SetTotalCoins(19000);
        Tap(buy);
        Assert.Equal(success, Box.ContentLabel.text);
    }

    [Fact]
    public void CharactersTurnPagesBuyAndSelect()
    {
        var (scene, buttons, pages) = Characters();
        Assert.Equal(5, buttons.Length);
        Assert.Equal(("蓝女", "18000", 120), (pages[1].CharacterNameLabel.text, pages[1].PriceLabel.text, buttons[1].BgSprite.width));
        Assert.True(pages[1].LockSprite.gameObject.activeSelf && buttons[1].LockSprite.gameObject.activeSelf);
        // The page image shows player 1's render texture. It is the same object the page camera
        // draws into.
        Assert.Equal("Player_1_renderTexture", pages[1].CharacterImage.mainTexture.name);
        Assert.Same(pages[1].CharacterImage.mainTexture, pages[1].CharacterContainer.GetComponent<Camera>().targetTexture);
        Assert.Single(pages[1].CharacterContainer.GetComponentsInChildren<CharacterSelecController>());
        Assert.True(buttons[0].SelectToggle.value);

        Tap(buttons[2]);
        // Tapping the third button slides the page container to x -1280 within two seconds.
        Engine.Run(2f);
        Assert.Equal(-1280f, scene.characterInfoBar.ItemContainer.transform.localPosition.x, 1);

        BuyShortThenEnough(pages[1].UnLockBtn, "成功开启[99ff00]蓝女[-]");
        // The saved array holds one flag per character: the first, and the second now bought, are
        // marked 1.
        Assert.Equal(("0002000", "1,1,0,0,0"), (scene.GoldLabel.text, PlayerPrefsPlus.GetString("CHARACTER_BUY_ARRAY")));
        Assert.False(pages[1].LockSprite.gameObject.activeSelf || buttons[1].LockSprite.gameObject.activeSelf);

        Tap(pages[1].SelectBtn);
        Engine.Frame();
        // Selecting makes character 1 current and saves it.
        Assert.Equal((1, 1), (GameManager.CurrentCharacter, PlayerPrefsPlus.GetInt("CurrentCharacter")));
        // Selecting also plays the "select" animation on the character model.
        Assert.True(pages[1].CharacterContainer.GetComponentsInChildren<Animation>()[0].IsPlaying("select"));
        Assert.False(pages[1].SelectBtn.gameObject.activeSelf);
        Assert.True(pages[0].SelectBtn.gameObject.activeSelf);
        // The select buttons and toggles swap: character 1 now shows its toggle on and hides its
        // select button, and character 0 gets its button back.
        Assert.True(buttons[1].SelectToggle.value && !buttons[0].SelectToggle.value);
    }

    static (UpGradeSceneGUIReciver scene, UISkillItem[] items) Upgrades()
    {
        var scene = Build<UpGradeSceneGUIReciver>();
        scene.skillItemBar.ItemContainer.AddComponent<UIGrid>();
        Template<UISkillItem>(scene.skillItemBar);
        Show(scene);
        return (scene, scene.skillItemBar.skillItemList.ToArray());
    }

    [Fact]
    public void UpgradeRaisesLevelDurationAndPriceWhileCoinsLast()
    {
        var (scene, items) = Upgrades();
        Assert.Equal(4, items.Length);
        // Skill 0 starts at level 1, costs 500 and has an empty level bar.
        Assert.Equal(("连跳", "500", 0f), (items[0].SkillNameLabel.text, items[0].GoldLabel.text, items[0].LVBar.LevelBarSprite.fillAmount));

        Tap(items[0].UpGradeBtn);
        var skill = GameManager.skillManager.data[0];
        // Upgrading is expected to raise the level to 2, the duration to 16 and the next price to
        // 2100, leaving 1000 - 500 = 500 coins.
        Assert.Equal((2, 16f, 2100), (skill.CurrentLevel, skill.Duration, skill.goldPrice));
        Assert.Equal(("0000500", "2100"), (scene.GoldLabel.text, items[0].GoldLabel.text));
        // The bar fills by (level - 1) / 6 toward the top level of 7, so level 2 gives 1/6.
        Assert.Equal(1f / 6f, items[0].LVBar.LevelBarSprite.fillAmount, 4);
        // The four skills' levels are saved as one comma-separated string.
        Assert.Equal("2,1,1,1", PlayerPrefsPlus.GetString("UPGRADE_SKILL_ARRAY"));

        Tap(items[0].UpGradeBtn);
        // 500 coins are short of 2100, so the second tap only shows a box and the level stays at
        // 2.
        Assert.Equal("金币不够", Box.ContentLabel.text);
        Assert.Equal(2, skill.CurrentLevel);
    }

    [Fact]
    public void UpgradePastTheTopLevelShowsTheMaxIcon()
    {
        GameManager.skillManager.data[1].CurrentLevel = 6;
        GameManager.SetTotalCoins(100000);
        var (scene, items) = Upgrades();

        // Upgrading from 6 to the top level of 7 hides the upgrade button and shows the max icon.
        Tap(items[1].UpGradeBtn);
        Assert.Equal(7, GameManager.skillManager.data[1].CurrentLevel);
        Assert.False(items[1].UpGradeBtn.gameObject.activeSelf);
        Assert.True(items[1].MaxLevelIco.gameObject.activeInHierarchy);

        int coins = GameManager.TotalCoins;
        // Calling UpgradeSkill directly at the top level is expected to change neither the level
        // nor the coins.
        GameManager.UpgradeSkill(1, scene.gameObject);
        Assert.Equal((7, coins), (GameManager.skillManager.data[1].CurrentLevel, GameManager.TotalCoins));
    }

    static UIMissionItem[] Missions(MissionSceneGUIReciver scene)
    {
        // The mission item template gets a TweenPosition, which the slides after a claim need.
        Template<UIMissionItem>(scene.missionBar).gameObject.AddComponent<TweenPosition>();
        Show(scene);
        return scene.missionBar.ItemList.Select(i => i.GetComponent<UIMissionItem>()).ToArray();
    }

    [Fact]
    public void FinishedMissionPaysSlidesOutAndTheFourthNextSlidesIn()
    {
        // Progress 500 meets the first mission's condition, so its reward button shows and the
        // second mission's is disabled.
        GameManager.missionManager.CurrentMissionList[0].Progess = 500;
        var scene = Build<MissionSceneGUIReciver>();
        var items = Missions(scene);
        Assert.Equal(4, items.Length);
        Assert.Equal(("累计收集500金币", "50", "500/500"), (items[0].TitleLabel.text, items[0].PrideLabel.text, items[0].ProgerssLabel.text));
        Assert.True(items[0].GetPrideBtn.gameObject.activeSelf);
        Assert.True(items[1].DisableBtn.gameObject.activeSelf && !items[1].GetPrideBtn.gameObject.activeSelf);

        Tap(items[0].GetPrideBtn);
        // The 50-coin reward gives 1000 + 50 = 1050, shown and saved.
        Assert.Equal(("0001050", 1050), (scene.GoldLabel.text, PlayerPrefsPlus.GetInt("TotalCoin")));
        // The next mission, ID 4, takes the claimed mission's place at the front of the list.
        Assert.Equal(new[] { "4", "1", "2", "3" }, GameManager.missionManager.CurrentMissionList.Select(m => m.ID));
        var added = scene.missionBar.ItemList[0].GetComponent<UIMissionItem>();
        Assert.Equal("累计收集800金币", added.TitleLabel.text);

        Engine.Run(1f);
        // After a second, the claimed item has slid to x -768 and the new one has arrived at 0.
        Assert.Equal(-768f, items[0].transform.localPosition.x, 1);
        Assert.Equal(0f, added.transform.localPosition.x, 1);
        Engine.Run(0.5f);
        // After half a second more, the claimed item is destroyed.
        Assert.True(items[0] == null);

        // Leaving the scene destroys the receiver, which lets go of its events.
        var receiver = scene.gameObject;
        UnityEngine.Object.Destroy(receiver);
        // The private listeners list is read by reflection. The tuple type must match the field
        // exactly, or the cast throws.
        var held = (List<(string, GameObject, string)>)typeof(EventManager)
            .GetField("listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EventManager.instance);
        Assert.DoesNotContain(held, l => ReferenceEquals(l.Item2, receiver));
    }

    [Fact]
    public void MissionAtTheEndOfTheListIsNotReplaced()
    {
        // Missions 40 and 41 are set as the current list, and the first is completed by giving it
        // progress equal to its condition.
        GameManager.SetCurrentMission(new[] { 40, 41 }.Select(GameManager.GetCollectMissionData).ToList());
        var mission = GameManager.missionManager.CurrentMissionList[0];
        mission.Progess = mission.Condition;
        var scene = Build<MissionSceneGUIReciver>();
        var items = Missions(scene);

        Tap(items[0].GetPrideBtn);

        Assert.Equal(1000 + mission.Pride, GameManager.TotalCoins);
        // No mission follows 40, so claiming it adds no item. The bar keeps two items, and the
        // claimed one shows its had-reward button.
        Assert.Equal(2, scene.missionBar.ItemList.Count);
        Assert.True(items[0].HadPrideBtn.gameObject.activeSelf);
    }

    [Fact]
    public void StagesBuyAndChoose()
    {
        var scene = Build<SelectStageSceneGUIReciver>();
        Template<UIStageItem>(scene.StageBar);
        Show(scene);
        var items = scene.StageBar.ItemList;
        // Stage 0 is free and already selected; stage 1 is locked at 18000.
        Assert.Equal(("公路", "0", "鬼屋", "18000"), (items[0].NameLabel.text, items[0].GoldLabel.text, items[1].NameLabel.text, items[1].GoldLabel.text));
        Assert.True(items[0].HadSelectSprite.gameObject.activeSelf && !items[0].SelectBtn.gameObject.activeSelf);
        Assert.True(items[1].LockSprite.gameObject.activeSelf && items[1].BuyButton.gameObject.activeSelf);

        BuyShortThenEnough(items[1].BuyButton, "成功开启!");
        // The stage array marks both stages as owned after the purchase, and 1000 + 19000 - 18000
        // leaves 2000.
        Assert.Equal(("0002000", "1,1"), (scene.GoldLabel.text, PlayerPrefsPlus.GetString("STAGE_BUY_ARRAY")));

        Tap(items[1].SelectBtn);
        // Choosing stage 1 sets StageIndex and swaps the selected marks between the two items.
        Assert.Equal(1, GameManager.StageIndex);
        Assert.True(items[1].HadSelectSprite.gameObject.activeSelf && !items[1].SelectBtn.gameObject.activeSelf);
        Assert.True(items[0].SelectBtn.gameObject.activeSelf && !items[0].HadSelectSprite.gameObject.activeSelf);
    }

    [Fact]
    public void MessageBoxSingleOkCancelAndReplacement()
    {
        var box = GameManager.AddMsgBox();
        // A single-button box hides Cancel and moves OK to x 0, y -80.
        box.SetButtonType(MsgBoxType.Single);
        Assert.False(box.CancelButton.gameObject.activeSelf);
        Assert.Equal(new Vector3(0f, -80f, 0f), box.OkButton.transform.localPosition);

        var replacement = GameManager.AddMsgBox();
        // Adding a new box destroys the one shown before.
        Assert.True(box == null);
        string done = null;
        replacement.DoOkAction = () => done = "ok";
        replacement.DoCancelAction = () => done = "cancel";
        // A frame passes so the new box shows its Cancel button before it is tapped.
        Engine.Frame();
        Assert.True(replacement.CancelButton.gameObject.activeSelf);
        Tap(replacement.CancelButton);
        Assert.Equal("cancel", done);
        // Cancel runs DoCancelAction and then destroys the box.
        Assert.True(replacement == null);

        var last = GameManager.AddMsgBox();
        last.DoOkAction = () => done = "ok";
        Engine.Frame();
        Tap(last.OkButton);
        Assert.Equal("ok", done);
        // After OK runs DoOkAction, no current box remains, so Box gives null.
        Assert.Null(Box);
    }
}
