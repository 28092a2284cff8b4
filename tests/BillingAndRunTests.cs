/*
 * Each test drives the shop, the billing replies, the run's HUD and the result and pro windows by
 * tapping widgets on scenes made with Build, then checks labels, totals, saved prefs and the
 * levels the engine recorded. The constructor boots the first scene for every test. A screen is
 * woken by Show, and a message box gets one Engine.Frame before its buttons are tapped. The
 * billing service the tests start with answers unpaid, so purchases are expected to fail unless a
 * test puts in PaidBilling before it builds the scene. Purchase outcomes are caught as
 * ON_BUY_STATUE_EVENT by a Recorder from Listen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The shop and the billing SDK's replies, the run's HUD, result and pro windows.
public class BillingAndRunTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, and GameTest's constructor has reset the engine
    /// and managers by now. So Boot builds the GameManager, SDKEnter and SDKCallBack objects again
    /// on an empty scene each time.
    /// </summary>
    public BillingAndRunTests() => Boot();

    UIShopItem[] Shop(ShopSceneGUIReciver scene)
    {
        // The item template goes on the bar before Show. The test then expects the shop items to
        // be in ItemContainer once the woken scene has run its frame.
        Template<UIShopItem>(scene.UIShopBar);
        Show(scene);
        return scene.UIShopBar.ItemContainer.GetComponentsInChildren<UIShopItem>();
    }

    /// <summary>
    /// The test expects the first pack's buy button to open a confirm box. The first frame lets
    /// that box run before its OK is tapped. The second lets the billing reply arrive, and the
    /// caller reads Box only after that.
    /// </summary>
    void BuyFirstPack(UIShopItem[] items)
    {
        Tap(items[0].BuyBtn);
        Assert.Equal("资费1元\n是否购买?", Box.ContentLabel.text);
        Engine.Frame();
        Tap(Box.OkButton);
        Engine.Frame();
    }

    [Fact]
    public void ShopPackIsPaidThroughTheSdkAndUnpaidFails()
    {
        var scene = Build<ShopSceneGUIReciver>();
        var items = Shop(scene);
        // The tuple compares title, description and price in one assert. The first pack is priced
        // at one yuan and the second at two.
        Assert.Equal(("超级大礼包", "获得10000金币\n\r15个爱心", "￥1.00"), (items[0].TitleLabel.text, items[0].DesLabel.text, items[0].PriceLabel.text));
        Assert.Equal("￥2.00", items[1].PriceLabel.text);

        BuyFirstPack(items);

        // The unpaid default still records the pay request, with the code the test pins for the
        // first pack, before its failure box shows.
        Assert.Contains("pay(30000827634805, 1)", AndroidBilling.Service.Requests);
        Assert.Equal("支付失败", Box.ContentLabel.text);
        // A failed payment leaves the starting 1000 coins and 5 lives as they were.
        Assert.Equal((1000, 5), (GameManager.TotalCoins, GameManager.PlayLife));
    }

    [Fact]
    public void PaidShopPackAddsCoinsAndLives()
    {
        // Service is static, so it is swapped before the shop is built, and every request in this
        // test gets a paid reply.
        AndroidBilling.Service = new PaidBilling();
        var scene = Build<ShopSceneGUIReciver>();

        BuyFirstPack(Shop(scene));

        Assert.Equal("成功开启[99ff00]超级大礼包[-]\n\r获得10000金币\n\r15个爱心", Box.ContentLabel.text);
        // The pack adds 10000 coins and 15 lives: 1000 + 10000 = 11000 and 5 + 15 = 20.
        Assert.Equal((11000, 20), (GameManager.TotalCoins, GameManager.PlayLife));
        // The gold label pads to seven digits, so 11000 shows as "0011000". The same totals are
        // saved under TotalCoin and PlayLife.
        Assert.Equal(("0011000", 11000, 20), (scene.GoldLabel.text, PlayerPrefsPlus.GetInt("TotalCoin"), PlayerPrefsPlus.GetInt("PlayLife")));
    }

    [Theory]
    [InlineData(1, "SUCCESS")]
    [InlineData(-1, "CANCELLED")]
    [InlineData(-2, "FAILED")]
    public void PayReturnRaisesTheStatusWithTheItemName(int status, string statue)
    {
        // The cases pair the status sent with the text expected: 1 with SUCCESS, -1 with CANCELLED
        // and -2 with FAILED.
        var recorder = Listen(Events.ON_BUY_STATUE_EVENT);
        // Buying data[1] first lets the later reply be matched to that item's name.
        GameManager.BuyShopItem(GameManager.shopManager.data[1]);
        // This frame lets the default service answer the purchase. Whatever that raised is
        // cleared, so only the hand-sent reply below is counted.
        Engine.Frame();
        recorder.events.Clear();

        // The reply reaches SDKCallBack the way the SDK's message does: found by name and sent as
        // one JSON string. Its itemid is the second pack's code.
        GameObject.Find("SDKCallBack").SendMessage("PayReturn", "{\"orderid\":\"7\",\"itemid\":\"30000827634806\",\"status\":" + status + ",\"msg\":\"\"}");

        var evt = Assert.Single(recorder.events);
        Assert.Equal((statue, "贺岁大礼包"), ((string)evt.arguments["statue"], (string)evt.arguments["itemName"]));
    }

    [Fact]
    public void UnknownItemNameLogsAnErrorAndPaysNothing()
    {
        // A name missing from the shop data is expected to log an error and never reach the SDK.
        GameManager.BuyShopItem(new ShopData { name = "未知" });
        Engine.Frame();

        Assert.Contains("Error: 找不到需要购买的商品", Engine.Log);
        // Only requests that start with "pay" are ruled out, since the service may record other
        // calls.
        Assert.DoesNotContain(AndroidBilling.Service.Requests, r => r.StartsWith("pay"));
    }

    [Fact]
    public void EgameBillingThroughTheActivityRepliesToSdkCallBack()
    {
        var recorder = Listen(Events.ON_BUY_STATUE_EVENT);

        // The Egame path sends the item code and the name of the method to call back.
        new EgameCall().DoBilling("5012535", "PayReturn");
        Engine.Frame();

        // The recorded call names the SDKCallBack object and its PayReturn method. This is why
        // Boot must create an object with exactly that name.
        Assert.Contains("doBillingForUnity(5012535, SDKCallBack, PayReturn)", AndroidBilling.Service.Requests);
        // The default service is expected to answer this call as cancelled, which arrives as
        // exactly one event.
        Assert.Equal("CANCELLED", Assert.Single(recorder.events).arguments["statue"]);
    }

    static GameSceneGUIReciver Hud()
    {
        // Made first, so GameAttribute.gameAttribute exists for the HUD and for tests that set
        // isPlaying.
        new GameObject("Game").AddComponent<GameAttribute>();
        var hud = Build<GameSceneGUIReciver>();
        // Build fills ResultWindow and ProWindow only as bare objects. Their window components are
        // added and filled by hand here.
        Fill(hud.ResultWindow.AddComponent<UIGameResultWindow>());
        Fill(hud.ProWindow.AddComponent<UIGameProWin>());
        // The pro window is hidden before Show, so it only appears through ShowProWindow.
        hud.ProWindow.SetActive(false);
        Show(hud);
        return hud;
    }

    [Fact]
    public void HudShowsCoinsDistanceMissionAndPausesOnlyDuringARun()
    {
        var hud = Hud();
        var result = hud.ResultWindow.GetComponent<UIGameResultWindow>();
        // Before Init, the gold panel and the pause button are expected to be hidden.
        Assert.False(hud.GoldLabel.transform.parent.gameObject.activeSelf || hud.PauseBtn.gameObject.activeSelf);
        hud.Init();
        Assert.True(hud.GoldLabel.gameObject.activeInHierarchy && hud.StepLabel.gameObject.activeInHierarchy && hud.PauseBtn.gameObject.activeSelf);

        var coin = new Events(Events.GET_COIN_EVENT);
        // The coin count travels as a float in the event's arguments.
        coin.arguments.Add("coin", 123f);
        EventManager.instance.dispatchEvent(coin);
        hud.SetDistance(4567);
        // The HUD pads to seven digits and the result window to five: 123 gives "0000123" and
        // "00123".
        Assert.Equal(("0000123", "00123"), (hud.GoldLabel.text, result.StageGetCoinLabel.text));
        // SetDistance(4567) updates both windows in the same way: "0004567" and "04567".
        Assert.Equal(("0004567", "04567"), (hud.StepLabel.text, result.StageRunLabel.text));
        hud.SetMissionName("收集50个金币");
        hud.SetMissionInfo("10/50");
        // Name and progress are joined with "\n\r".
        Assert.Equal("收集50个金币\n\r10/50", hud.MissionLabel.text);

        // With isPlaying false, pausing is expected to do nothing: time scale stays 1 and the
        // pause window stays hidden.
        GameAttribute.gameAttribute.isPlaying = false;
        Tap(hud.PauseBtn);
        Assert.Equal((1f, false), (Time.timeScale, hud.pauseWindow.activeSelf));
        GameAttribute.gameAttribute.isPlaying = true;
        Tap(hud.PauseBtn);
        // During a run, pausing stops time (scale 0) and opens the pause window; Resume undoes
        // both.
        Assert.Equal((0f, true), (Time.timeScale, hud.pauseWindow.activeSelf));
        Tap(hud.ResumeBtn);
        Assert.Equal((1f, false), (Time.timeScale, hud.pauseWindow.activeSelf));

        hud.HideAndShowLoadingWindow(true);
        hud.SetLoadingPrecent(0.5f);
        // The loading percent is passed straight to the bar's fill amount.
        Assert.Equal(0.5f, hud.LoadingWindow.PrecentBar.fillAmount);
    }

    [Fact]
    public void HudMenuLeavesTheRunAndExitAsks()
    {
        var hud = Hud();
        var recorder = Listen(Events.EXIT_PLAY_GAME_EVENT);
        hud.Init();
        // The game is paused first. A time scale of 1 after Menu shows that leaving the run undid
        // the pause.
        Tap(hud.PauseBtn);
        Tap(hud.MenuBtn);
        // Leaving raises EXIT_PLAY_GAME_EVENT exactly once and loads the standby scene.
        Assert.Single(recorder.events);
        Assert.Equal(("StandByScene", 1f), (LastLevel, Time.timeScale));
        Assert.False(hud.pauseWindow.activeSelf);

        Tap(hud.ExitBtn);
        // Exit asks through a message box and does not quit at once.
        Assert.Equal("是否要退出游戏?", Box.ContentLabel.text);
    }

    [Fact]
    public void ResultWindowShowsTheMissionAndGoesBackOrAgain()
    {
        var result = Build<UIGameResultWindow>();
        Show(result);
        // Mission 0 of the collect data asks for 500 coins and rewards 50.
        var mission = GameManager.GetCollectMissionData(0);
        mission.IsSuccess = true;
        result.SetMissionInfo(mission);
        Assert.Equal(("累计收集500金币", "奖励50金币", true), (result.MissionNameLabel.text, result.MissionPrideLabel.text, result.GetPrideSprite.gameObject.activeSelf));
        mission.IsSuccess = false;
        // After a failure, the reward text changes and the reward sprite hides.
        result.SetMissionInfo(mission);
        Assert.Equal(("未完成任务", false), (result.MissionPrideLabel.text, result.GetPrideSprite.gameObject.activeSelf));

        var recorder = Listen(Events.EXIT_PLAY_GAME_EVENT);
        // Back behaves like the HUD menu: one exit event, then the standby scene.
        Tap(result.BackBtn);
        Assert.Single(recorder.events);
        Assert.Equal("StandByScene", LastLevel);

        GameManager.StageIndex = 1;
        // With StageIndex 1, Play loads GameScene1 and spends a life: 5 becomes 4, saved at once.
        Tap(result.PlayBtn);
        Assert.Equal(("GameScene1", 4), (LastLevel, PlayerPrefsPlus.GetInt("PlayLife")));

        // With no lives, Play loads nothing. GameScene1 is still loaded only once and lives stay
        // at 0.
        GameManager.SetPlayLife(0);
        Tap(result.PlayBtn);
        Assert.Equal(1, Engine.Levels.Count(l => l == "GameScene1"));
        Assert.Equal(0, GameManager.PlayLife);
    }

    [Fact]
    public void ProVersionUnpaidFailsAndCancelGoesToStandby()
    {
        var hud = Hud();
        var pro = hud.ProWindow.GetComponent<UIGameProWin>();
        // Opening the pro offer pauses time, shows the window and hides the pause button.
        hud.ShowProWindow();
        Assert.Equal((0f, true, false), (Time.timeScale, hud.ProWindow.activeSelf, hud.PauseBtn.gameObject.activeSelf));
        Engine.Frame();

        Tap(pro.OkBtn);
        Engine.Frame();
        // Unpaid, the offer fails: the window stays open and the game stays non-pro.
        Assert.Contains("pay(30000827634804, 1)", AndroidBilling.Service.Requests);
        Assert.Equal("获取失败", Box.ContentLabel.text);
        Assert.True(hud.ProWindow.activeSelf);
        Assert.False(GameManager.IsProVersion);

        // Cancel leaves for the standby scene and restores the time scale.
        Tap(pro.CancelBtn);
        Assert.Equal(("StandByScene", 1f), (LastLevel, Time.timeScale));
    }

    [Fact]
    public void ProVersionPaidIsSavedWithCoinsAndLives()
    {
        AndroidBilling.Service = new PaidBilling();
        var hud = Hud();
        hud.ShowProWindow();
        Engine.Frame();

        Tap(hud.ProWindow.GetComponent<UIGameProWin>().OkBtn);
        Engine.Frame();

        Assert.Equal("恭喜您获得超级大礼包", Box.ContentLabel.text);
        // The pro flag is saved under IS_PRO_VERSION, and the offer adds 3000 coins and 10 lives
        // to the starting 1000 and 5.
        Assert.True(GameManager.IsProVersion && PlayerPrefsPlus.GetBool("IS_PRO_VERSION"));
        Assert.Equal((4000, 15), (GameManager.TotalCoins, GameManager.PlayLife));
        Assert.False(hud.ProWindow.activeSelf);
        Engine.Frame();
        // Time scale is checked only after the player closes the congratulation box.
        Tap(Box.OkButton);
        Assert.Equal(1f, Time.timeScale);
    }
}
