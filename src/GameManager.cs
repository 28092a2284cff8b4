/*
 * Keeps the game's global state in static fields and wires the data managers together for the
 * whole session. On Awake the instance survives scene loads, builds each manager's tables, loads
 * saved values and credits any life recovered while the game was closed. It then starts loading
 * the title scene asynchronously. Purchases and upgrades check TotalCoins, change the data
 * objects, save through SaveManager, and report back by SendMessage with a Hashtable. Life refill
 * is driven by TimeManager's countdown event.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System;

public class GameManager : BaseMonoBehaviour
{
	
	public static GameManager Instance;
	public static int StageIndex =0;
	public static int CurrentCharacter = 0;
	
	/// <summary>
	/// Number of seconds needed to recover one life. It is also the starting value of the
	/// countdown.
	/// </summary>
	public static int PlayLifeRecoverTime = 600;
	public static int PlayGameTimes = 0;
	
	public static int DestoryObstacle = 0;	//消除障碍物个数
	/// <summary>
	/// The recovery code caps lives at 5, but SetPlayLife and shop bonuses can push the value above
	/// that.
	/// </summary>
	public static int PlayLife = 5;
	public static int TotalCoins = 1000000;
	public static string SystemTime = string.Empty;
	public static DateTime PrevGetPrideDate;
	public static int PrevDayPrideIndex;
	
	public static bool IsSoundOn = true;
	public static bool IsProVersion = false;
		
	public static CharacterManager characterManager = new CharacterManager();
	public static MissionManager missionManager = new MissionManager();
	public static SaveManager saveManager = new SaveManager();
	public static SkillManager skillManager = new SkillManager();
	public static StageManager stageManager = new StageManager();
	public static ShopManager shopManager = new ShopManager();
	
	public static TimeManager timeManager;
	
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		
		// TimeManager must sit on the same GameObject, since it is used below without a null
		// check.
		timeManager = GetComponent<TimeManager>();
		characterManager.init();
		missionManager.Init();
		skillManager.init();
		stageManager.init();
		shopManager.Init();
		
		saveManager.SetInitData();
		saveManager.LoadData();
		
		timeManager.countTime = PlayLifeRecoverTime;
		if(PlayLife>=5)
		{
			saveManager.SaveSystemTime();
		}
		else
		{
			//计算离线体力恢复时间
			long currentDateTime = System.DateTime.Now.Ticks;
			long prevDateTime = System.Convert.ToInt64(SystemTime);
			int time = (int)((currentDateTime-prevDateTime)/TimeSpan.TicksPerSecond/PlayLifeRecoverTime);
			PlayLife +=time;
			if(PlayLife>= 5)
			{
				PlayLife  = 5;
			}
			else
			{
				// Lives are still below the cap, so the countdown resumes from the saved remaining
				// time rather than starting a full period.
				timeManager.countTime = saveManager.LoadPlayLifeCountTime();
			}
			saveManager.SaveSystemTime();
		}
		
        Application.LoadLevelAsync(SceneManager.Instance.TITLE_SCENE_NAME);
	}
    
	void Start () 
	{
		// The handler is found by its method-name string, so renaming
		// onPlayLifeCountTimeCompleteEvent silently breaks the refill.
		EventManager.instance.addEventListener(Events.COUNT_TIME_COMPLETE_EVENT,gameObject,"onPlayLifeCountTimeCompleteEvent");
	}
	
	void Update()
	{
		// Escape or Home opens the exit confirmation box instead of quitting at once.
		if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home))
		{
			ExitGame();
		}
	}
	
	public override void OnApplicationQuit ()
	{
		base.OnApplicationQuit ();
		saveManager.SaveData();
		saveManager.DebugLoadData();
	}
	
	/// <summary>
	/// Each finished countdown adds one life. The timer restarts only while lives stay below 5, so
	/// refilling stops at the cap.
	/// </summary>
	public void onPlayLifeCountTimeCompleteEvent(Events evt)
	{
		if(PlayLife<5)
		{
			PlayLife++;
		}
		if(PlayLife <5)
		{
			StartCountTime();
		}
	}
	
	public static CharacterData GetCurrentCharacterData()
	{
		// CurrentCharacter is a list position. This method returns null only when the list is
		// empty.
		if(characterManager.data.Count>0)
		{
			return characterManager.data[CurrentCharacter];
		}
		return null;
	}
	
	public static int GetCharacterPrice(int index)
	{
		return characterManager.data[index].goldPrice;
	}
	
	public static void SetProVersion()
	{
		IsProVersion = true;
		saveManager.SaveProVersion();
		
		// SetTotalCoins adds a delta, so this grants 3000 coins on top of the current balance.
		// Lives gain 10 and may go above 5.
		SetTotalCoins(3000);
		int lifeSum = PlayLife + 10;
		SetPlayLife(lifeSum);
	}
	
	/// <summary>
	/// On success, coins are deducted, the flag is set and the full bought-flag string is saved. On
	/// failure nothing changes. In both cases the receiver gets onBuyCharacterComplete with the
	/// keys statue, index, characterData and reason, so it must define a method with that name.
	/// </summary>
	public static void BuyCharacter(int index,GameObject callbackReciver)
	{
		Hashtable callBackData = new Hashtable();
		BillingType type = BillingType.Null;
		BillingFailReason reason = BillingFailReason.Null;
		CharacterData cData = characterManager.data[index];
		
		if(TotalCoins>=cData.goldPrice)
		{
			type = BillingType.Success;
			SetTotalCoins(-cData.goldPrice);
			cData.isBuy = true;
			saveManager.SaveCharacterBuyArray(SetCharacterBuy());
		}
		else
		{
			type = BillingType.Fail;
			reason = BillingFailReason.NoEnoughtMoney;
		}
		callBackData.Add("statue",type);
		callBackData.Add("index",index);
		callBackData.Add("characterData",cData);
		callBackData.Add("reason",reason);
		callbackReciver.SendMessage("onBuyCharacterComplete",callBackData);
	}
	
	public static void UpgradeSkill(int index,GameObject callbackReciver)
	{
		SkillData skillData = skillManager.data[index];
		if(skillData.CurrentLevel>=skillData.MaxLevel+1)
		{
			return;
		}
		
		Hashtable callBackData = new Hashtable();
		BillingType type = BillingType.Null;
		BillingFailReason reason = BillingFailReason.Null;
		if(TotalCoins>=skillData.goldPrice)
		{
			type = BillingType.Success;
			SetTotalCoins(-skillData.goldPrice);
			skillData.CurrentLevel +=1;
			// Duration grows linearly with level.
			skillData.Duration = skillData.BasicDuration + skillData.CurrentLevel*skillData.GainTime;
			
			// The next price is basicPrice × (level + (level−1)×0.1) × level, truncated to an int.
			// For example, basicPrice 100 at new level 2 gives 100 × 2.1 × 2 = 420.
			int price = (int)(skillData.basicPrice*(skillData.CurrentLevel+ (skillData.CurrentLevel-1)*0.1f)*skillData.CurrentLevel);
			
			skillData.goldPrice = price;
			
			saveManager.SaveUpgradeSkillArray(GetSkillLevelSource());
		}
		else
		{
			type = BillingType.Fail;
			reason = BillingFailReason.NoEnoughtMoney;
		}
		
		callBackData.Add("statue",type);
		callBackData.Add("index",index);
		callBackData.Add("skillData",skillData);
		callBackData.Add("reason",reason);
		callbackReciver.SendMessage("onUpgradeSkillComplete",callBackData);
	}
	
	public static float GetSkillDuration(int id)
	{
		return skillManager.data[id].Duration;
	}
	
	public static int GetCurrentCountTime()
	{
		return timeManager.countTime;
	}
	
	public static void StartCountTime()
	{
		timeManager.StartCountTime();
	}
	
	public static void StopCountTime()
	{
		timeManager.StopCountTime();
	}
	
	/// <summary>
	/// This sets an absolute value, unlike SetTotalCoins. The value is saved first, and any value
	/// under 5 starts the countdown.
	/// </summary>
	public static void SetPlayLife(int life)
	{
		PlayLife = life;
		saveManager.SavePlayLife();	
		if(PlayLife<5)
		{
			timeManager.StartCountTime();
		}
	}
	
	public static void SetSelectStage(int index)
	{
		StageIndex = index;
	}
	
	/// <summary>
	/// Follows the same flow as BuyCharacter, but replies with onBuyStageComplete and uses a
	/// stageData key.
	/// </summary>
	public static void BuyStage(int index,GameObject callbackReciver)
	{
		Hashtable callBackData = new Hashtable();
		BillingType type = BillingType.Null;
		BillingFailReason reason = BillingFailReason.Null;
		StageData stageData = stageManager.data[index];
		
		if(TotalCoins>=stageData.goldPrice)
		{
			type = BillingType.Success;
			SetTotalCoins(-stageData.goldPrice);
			stageData.isBuy = true;
			saveManager.SaveStageBuyArray(SetStageBuy());
		}
		else
		{
			type = BillingType.Fail;
			reason = BillingFailReason.NoEnoughtMoney;
		}
		callBackData.Add("statue",type);
		callBackData.Add("index",index);
		callBackData.Add("stageData",stageData);
		callBackData.Add("reason",reason);
		callbackReciver.SendMessage("onBuyStageComplete",callBackData);
	}
	
	public static void BuyShopItem(ShopData shopData)
	{
		Debug.Log(shopData.BllingIndex);
		// Only asks the payment SDK to charge for the item by name. No coins or lives are granted
		// here; SetShopItemBouns applies those.
		AppContext.me.Sdk.Pay(shopData.name,1);
	}
	
	public static void SetShopItemBouns(ShopData shopData)
	{
		SetTotalCoins(shopData.prideGold);
		SetPlayLife(PlayLife+shopData.prideLife);
	}
	
	public static void SetTotalCoins(int value)
	{
		// The value is a delta, so negative amounts spend coins. Every change is saved
		// immediately.
		TotalCoins +=value;
		saveManager.SaveTotalCoins();
	}
	
	public static void SetCurrentCharacter(int index)
	{
		CurrentCharacter = index;
		saveManager.SaveCurrentCharacter();
	}
	
	public static void MoreGames()
	{
		Application.OpenURL("http://wapgame.189.cn");
	}
	
	public static void ExitGame()
	{		
		// Data is saved before the prompt appears, so progress is written even if the app is
		// closed while the box is showing.
		saveManager.SaveData();
		saveManager.DebugLoadData();
		
		UIMsgBox msgBox = AddMsgBox();
		msgBox.SetContent("是否要退出游戏?");
		msgBox.DoOkAction = TrueExitGame;
		msgBox.DoCancelAction = FalseExitGame;
		
		// The game is paused only when a session object exists; FalseExitGame undoes the pause on
		// cancel.
		if(GameAttribute.gameAttribute!=null)
		{
			GameAttribute.gameAttribute.Pause(true);
		}
	}
	
	private static void TrueExitGame()
	{
		Application.Quit();
	}
	
	private static void FalseExitGame()
	{
		if(GameAttribute.gameAttribute!=null)
		{
			GameAttribute.gameAttribute.Pause(false);
		}
	}
	
	#region Mission
	
	public static MissionData CreateRandomFreeMission()
	{
		// Random.Range with ints excludes the upper bound, so it picks an index from 0 to count−1.
		MissionData md = missionManager.FreeMissonTitleList[UnityEngine.Random.Range(0,missionManager.GetFreeMissionCount())];
		return md;
	}
	
	
	public static void SetCurrentMission(List<MissionData> data)
	{
		missionManager.CurrentMissionList = data;
	}
	
	public static MissionData GetCollectMissionData(int index)
	{
		return missionManager.CollectMissionList[index];
	}
	
	public static MissionData AddCollectMissionAt(int index)
	{
		// Returns null without touching the current list when there is no next collect mission.
		MissionData md = missionManager.GetNextCollectMission();
		if(md==null)
		{
			return null;
		}
		Debug.Log("增加新的任务:"+md.name);
		missionManager.CurrentMissionList.Insert(index,md);
		
		return md;
	}
	
	public static MissionData AddCollectMissionAt(int index ,int missionID)
	{
		// Here missionID is a position in CollectMissionList.
		MissionData md = missionManager.CollectMissionList[missionID];
		missionManager.CurrentMissionList.Insert(index,md);
		
		return md;
	}
	
	public static void GetCurrentMisssionPride(int index)
	{
		MissionData md = missionManager.CurrentMissionList[index];
		// Only gold-type missions add coins, but the mission is removed from the list either way.
		if(md.missionPriceType==MissionPriceType.Gold)
		{
			SetTotalCoins(md.Pride);
		}
		
		missionManager.CurrentMissionList.RemoveAt(index);
		
		Events evt = new Events ( Events.GET_PRIDE_COMPLETE_EVENT);
		evt.arguments.Add("Index",index);
		evt.arguments.Add("MissionID",int.Parse(md.ID));
		// The Pride argument carries the coin total after the reward, not the reward amount
		// itself.
		evt.arguments.Add("Pride",TotalCoins);
		EventManager.instance.dispatchEvent(evt);
		
	}
	
	public static string GetMissionTypeName(MissionData md)
	{
		string str=string.Empty;
		
		// Non-gold types return an empty string.
		if(md.missionPriceType==MissionPriceType.Gold)
		{
			str = "金币";
		}
		return str;
	}
	
	#endregion

	#region Common
	
	public static UIMsgBox AddMsgBox()
	{
		// Destroys any box still shown, so only one box created by this method exists at a time.
		if(UIMsgBox.current!=null)
		{
			Destroy(UIMsgBox.current);
			UIMsgBox.current = null;
			Resources.UnloadUnusedAssets();
		}
		GameObject msgboxPrefab = (GameObject)Resources.Load("Prefabs/GUI/MsgBox");
		GameObject msgbox = (GameObject)Instantiate(msgboxPrefab);
		
		UIMsgBox.current = msgbox;
		
		return msgbox.GetComponent<UIMsgBox>();
	}
	
	public static string StringFormatScoreString(string str,int max = 7)
	{
		// Left-pads the string with zeros to max characters, so "123" becomes "0000123". Strings
		// that are already max characters or longer are returned unchanged.
		int index = str.Length;
		string iStr = string.Empty;
		for(int i=0;i< max -index ;i++)
		{
			iStr +="0";
		}
		str = iStr+str;
		return str;
	}
	
	public static string FormatTime(int leaveTime)
	{
		string formatTime = string.Empty;
		// Minutes and seconds are each padded to two digits, so 125 gives 02:05. Minutes are not
		// wrapped into hours, so 6000 gives 100:00.
		int m = leaveTime/60;
		int s = leaveTime%60;
		string formatMinute = string.Empty;
		string formatSecond = string.Empty;
		if(m<10)
		{
			formatMinute = "0"+m.ToString();
		}
		else
		{
			formatMinute = m.ToString();
		}
		if(s<10)
		{
			formatSecond = "0"+ s.ToString();
		}
		else
		{
			formatSecond = s.ToString();
		}
		
		formatTime = formatMinute+":"+formatSecond;
		return formatTime;
	}
	
	/// <summary>
	/// Produces one 1 or 0 per stage, in list order, separated by commas.
	/// </summary>
	private static string SetStageBuy()
	{
		string str = string.Empty;
		for(int i=0;i<stageManager.data.Count;i++)
		{
			if(stageManager.data[i].isBuy)
			{
				str +="1";
			}
			else
			{
				str += "0";
			}
			if(i<stageManager.data.Count-1)
			{
				str +=",";
			}
		}
		return str;
	}
	
	/// <summary>
	/// Right after init, with only character 0 bought, this returns 1,0,0,0,0.
	/// </summary>
	public static string SetCharacterBuy()
	{
		string str = string.Empty;
		for(int i=0;i<characterManager.data.Count;i++)
		{
			if(characterManager.data[i].isBuy)
			{
				str +="1";
			}
			else
			{
				str += "0";
			}
			if(i<characterManager.data.Count-1)
			{
				str +=",";
			}
		}
		return str;
	}
	
	/// <summary>
	/// Produces the current skill levels in list order, separated by commas, for example 0,2,1.
	/// </summary>
	private static string GetSkillLevelSource()
	{
		string str = string.Empty;
		for(int i=0;i<skillManager.data.Count;i++)
		{
			str +=skillManager.data[i].CurrentLevel.ToString();
			if(i<skillManager.data.Count-1)
			{
				str +=",";
			}
		}
		return str;
	}

	#endregion
	
}
