/*
 * Keeps game progress in PlayerPrefsPlus. SetInitData writes the defaults once, LoadData copies
 * the stored values into GameManager's static state and managers, and the Save methods write that
 * state back. Character, stage and skill data are stored as comma-separated strings whose
 * positions match the managers' data lists, while missions and daily rewards are stored as JSON.
 * LoadData parses strings it expects to exist, so SetInitData must run first on a fresh install,
 * and the managers' lists must already be built.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

public class SaveManager  {

    /// <summary>
    /// Holds the stored IS_FIRST_PLAY flag. It is true once the defaults have been written, so
    /// SetInitData does nothing on later launches.
    /// </summary>
    private bool IS_FIRST_PLAY;
    public SaveManager() {
	
	}

    public void SetInitData() {

        IS_FIRST_PLAY = PlayerPrefsPlus.GetBool("IS_FIRST_PLAY");

        // 游戏进入话，  
        if (!IS_FIRST_PLAY) {

            // 游戏人次： 由于第一次是安装程序，可引导到开始界面中去，并不计数。 设置为0. 
            PlayerPrefsPlus.SetInt("CurrentCharacter"               ,    0);
            PlayerPrefsPlus.SetInt("PlayGameTimes"                  ,    0); 
            PlayerPrefsPlus.SetInt("DestoryObstacle"                ,    0);
            // A new player starts with 5 lives and 1000 coins. SaveData treats fewer than 5 lives
            // as the case where the time must also be saved.
            PlayerPrefsPlus.SetInt("PlayLife"                        ,  5);
            PlayerPrefsPlus.SetInt("TotalCoin"                      , 1000); 
            PlayerPrefsPlus.SetInt("TotalRunMetters"                ,    0);
            // The character string has one field per character, with only character 0 owned. The
            // skill string holds four skill levels, each 1. The managers' lists need at least this
            // many entries, because loading indexes them by position.
            PlayerPrefsPlus.SetString("CHARACTER_BUY_ARRAY"         ,    "1,0,0,0,0");
            PlayerPrefsPlus.SetString("UPGRADE_SKILL_ARRAY"         ,    "1,1,1,1");
            PlayerPrefsPlus.SetBool  ("IS_PRO_VERSION"              ,    false);
            // 第一次加载标识
            PlayerPrefsPlus.SetBool  ("IS_FIRST_PLAY"               ,    true);
            PlayerPrefsPlus.SetString("SYSTEM_TIME", string.Empty);
            // Stage 0 is owned and stage 1 is not, matching the isBuy defaults in StageManager.
            PlayerPrefsPlus.SetString("STAGE_BUY_ARRAY" ,    "1,0");

            #region 设置初始化领取奖品
            // The life countdown starts at its full length.
            PlayerPrefsPlus.SetInt("LifeCountTime",GameManager.PlayLifeRecoverTime);
            JsonWriter writer = new JsonWriter();
            writer.WriteObjectStart();
            writer.WritePropertyName("Data");
            writer.WriteObjectStart();
            writer.WritePropertyName("DayPrideGetTime");
            writer.WriteObjectStart();
            writer.WritePropertyName("time");
            writer.Write("2014-7-12");
            // An index of -1 marks all seven days as unclaimed under the DayGet rule in
            // SavePrideDayData. LoadData reads both of these values back.
            writer.WritePropertyName("PrevDayPrideIndex");
            writer.Write(-1);
            writer.WriteObjectEnd();
            writer.WritePropertyName("DayPride");
            writer.WriteArrayStart();
            for (int i = 0; i < 7; i++) {
                writer.WriteObjectStart();
                writer.WritePropertyName("DayGet");
                writer.Write(0);
                writer.WriteObjectEnd();
            }
            writer.WriteArrayEnd();
            writer.WriteObjectEnd();
            writer.WriteObjectEnd();    
           
            PlayerPrefsPlus.SetString("DAY_PRIED_GET_DATA",writer.ToString());   // 存储每日奖励数据
            #endregion

            #region 设置初始任务数据
            Hashtable missions = new Hashtable();
            // The total index starts at 4, the number of missions written below. LoadMissionJson
            // copies it into the mission manager's CollectMissionIndex.
            missions.Add("CollectMissionTotalIndex", 4);
          
            // 共四个任务，进度为0
            List<Hashtable> missionDatas = new List<Hashtable>();
            for (int i = 0; i < 4; i++) { 
                Hashtable dataItem = new Hashtable();
                dataItem.Add("MissionIndex", i);
                dataItem.Add("MissionProgress", 0);    
                missionDatas.Add(dataItem);
            }
            missions.Add("CollectMissionDatas", missionDatas);

            PlayerPrefsPlus.SetString("MISSION_DATA", JsonMapper.ToJson(missions));  // 存储任务数据
            #endregion 
        }
    }

    #region  LoadData
    /// <summary>
    /// 游戏加载首先得到主角等属性
    /// </summary>
    public void LoadData() {

        // 初始化游戏任务：    
        GameManager.PlayGameTimes = PlayerPrefsPlus.GetInt("PlayGameTimes");
        GameManager.DestoryObstacle = PlayerPrefsPlus.GetInt("DestoryObstacle");
        GameManager.CurrentCharacter = PlayerPrefsPlus.GetInt("CurrentCharacter");   //  当前选择的主角
        GameManager.TotalCoins = PlayerPrefsPlus.GetInt("TotalCoin");   // 开始默认的金币数量
        GameManager.PlayLife = PlayerPrefsPlus.GetInt("PlayLife");   // 开始默认的生命值
        GameManager.SystemTime = PlayerPrefsPlus.GetString("SYSTEM_TIME");
        // 初始化角色数据。
        SetCharacterBuyArrayFormatWithStrings(PlayerPrefsPlus.GetString("CHARACTER_BUY_ARRAY"));
        // These parsers write the same string back to storage. Each needs its manager's list to
        // have at least as many entries as the string has fields.
        SetUpgradeSkillArrayFormatWithStrings(PlayerPrefsPlus.GetString("UPGRADE_SKILL_ARRAY"));
        SetStageBuyArrayFormatWithStrings(PlayerPrefsPlus.GetString("STAGE_BUY_ARRAY"));
        GameManager.SetCurrentMission(LoadMissionJson());

        GameManager.IsProVersion = PlayerPrefsPlus.GetBool("IS_PRO_VERSION");

        JsonData data = JsonMapper.ToObject(PlayerPrefsPlus.GetString("DAY_PRIED_GET_DATA"));
        // The stored time is a date string, either the default or DateTime.Now.Date.ToString()
        // from SavePrideDayData. Parsing it depends on the current culture reading it as it was
        // written.
        GameManager.PrevGetPrideDate = DateTime.Parse((string)data["Data"]["DayPrideGetTime"]["time"]);
        GameManager.PrevDayPrideIndex = (int)data["Data"]["DayPrideGetTime"]["PrevDayPrideIndex"];
        Debug.Log(GameManager.PrevDayPrideIndex);
	}

    public void DebugLoadData() { 
        int totalCoin = PlayerPrefsPlus.GetInt("TotalCoin");  // 开始默认的金币数量
        int playLife = PlayerPrefsPlus.GetInt("PlayLife");   // 开始默认的生命值   
        bool isProVersion = PlayerPrefsPlus.GetBool("IS_PRO_VERSION");
    }

    /// <summary>
    /// Builds the mission list by looking up each stored MissionIndex with
    /// GameManager.GetCollectMissionData and applying the saved progress, in stored order. With the
    /// defaults, this gives missions 0 to 3, each with progress 0.
    /// </summary>
    private List<MissionData> LoadMissionJson() { 
        List<MissionData> list = new List<MissionData>();
        string src = PlayerPrefsPlus.GetString("MISSION_DATA");      // 获取任务数据
        JsonData data = JsonMapper.ToObject(src);
        GameManager.missionManager.CollectMissionIndex = (int)data["CollectMissionTotalIndex"];
        JsonData missions = data["CollectMissionDatas"];
        for (int i = 0; i < missions.Count; i++) {
            MissionData mData = GameManager.GetCollectMissionData((int)missions[i]["MissionIndex"]);
            mData.Progess = (int)missions[i]["MissionProgress"];
            list.Add(mData);
        }
        return list;
    }
    #endregion 

    #region SaveData
    public void SaveProVersion() {
        PlayerPrefsPlus.SetBool("IS_PRO_VERSION", true);
    }

    /// <summary>
    /// Each current mission's ID must be an integer string, because int.Parse turns it into the
    /// stored MissionIndex that LoadMissionJson reads.
    /// </summary>
    public void SaveMissionDatas() {

        Hashtable missions = new Hashtable();
        missions.Add("CollectMissionTotalIndex", GameManager.missionManager.CollectMissionIndex);
        Debug.Log("CollectMissionTotalIndex:" + GameManager.missionManager.CollectMissionIndex);
        List<Hashtable> missionDatas = new List<Hashtable>();
        for (int i = 0; i < GameManager.missionManager.CurrentMissionList.Count; i++) {
            Hashtable dataItem = new Hashtable();
            dataItem.Add("MissionIndex", int.Parse(GameManager.missionManager.CurrentMissionList[i].ID));
            dataItem.Add("MissionProgress", GameManager.missionManager.CurrentMissionList[i].Progess);
            missionDatas.Add(dataItem);
        }
        missions.Add("CollectMissionDatas", missionDatas);
        PlayerPrefsPlus.SetString("MISSION_DATA", JsonMapper.ToJson(missions));  // 重存储任务数据
    }

    public void SavePlayLifeCountTime() {
        PlayerPrefsPlus.SetInt("LifeCountTime", GameManager.GetCurrentCountTime());
    }

    public int LoadPlayLifeCountTime() {
        return PlayerPrefsPlus.GetInt("LifeCountTime");
    }

    /// <summary>
    /// Stores the current time as DateTime ticks in decimal, where SetInitData stores an empty
    /// string. The life countdown is saved with it.
    /// </summary>
    public void SaveSystemTime() {

        string dataString = Convert.ToString(System.DateTime.Now.Ticks);
        PlayerPrefsPlus.SetString("SYSTEM_TIME", dataString);
        SavePlayLifeCountTime();
    }

	/// <summary>
	/// Saves lives, play count, destroyed count, missions and daily reward state. The time and
	/// countdown are saved only while lives are below 5.
	/// </summary>
	public void SaveData() { 

		PlayerPrefsPlus.SetInt("PlayLife", GameManager.PlayLife);   // 存储游戏生命值
		PlayerPrefsPlus.SetInt("PlayGameTimes", GameManager.PlayGameTimes); // 存储游戏游戏次数
        PlayerPrefsPlus.SetInt("DestoryObstacle", GameManager.DestoryObstacle);// 存储毁灭次数
        SaveMissionDatas();  
        SavePrideDayData();
        if (GameManager.PlayLife < 5) {
            SaveSystemTime();
        }
	}

	public void SaveTotalCoins() { 
		PlayerPrefsPlus.SetInt("TotalCoin", GameManager.TotalCoins);
	}

	public void SavePlayLife() { 
		PlayerPrefsPlus.SetInt("PlayLife", GameManager.PlayLife);
	}

	public void SaveCurrentCharacter() { 
		PlayerPrefsPlus.SetInt("CurrentCharacter", GameManager.CurrentCharacter);
	}

	public void SaveCharacterBuyArray(string src) { 
		PlayerPrefsPlus.SetString("CHARACTER_BUY_ARRAY", src);
	}
		//是格式化为 1,0,0,0,0 这样一种格式
	private void SetCharacterBuyArrayFormatWithStrings(string source) { 
		// Any field other than exactly "1" counts as not bought. For example, "1,0,0,0,0" marks
		// only character 0, and a field with a space in it would not match.
		string[] arrays = source.Split(',');
		for (int i = 0; i < arrays.Length; i++) {
			bool isBuy = false;
			if(arrays[i] == "1") {
				isBuy = true;
			}
            GameManager.characterManager.data[i].isBuy =  isBuy;
		}
		PlayerPrefsPlus.SetString("CHARACTER_BUY_ARRAY", source);
	}

    public void SaveStageBuyArray(string src) {
        PlayerPrefsPlus.SetString("STAGE_BUY_ARRAY", src);
    }
    //是格式化为 1,0,0,0,0 这样一种格式
    private void SetStageBuyArrayFormatWithStrings(string source)
    {
        string[] arrays = source.Split(',');
        for (int i = 0; i < arrays.Length; i++)
        {
            bool isBuy = false;
            if (arrays[i] == "1")
            {
                isBuy = true;
            }
            // This overwrites the isBuy defaults set in StageManager.init.
            GameManager.stageManager.data[i].isBuy = isBuy;
        }
        PlayerPrefsPlus.SetString("STAGE_BUY_ARRAY", source);
    }

	public void SaveUpgradeSkillArray(string src) { 
		PlayerPrefsPlus.SetString("UPGRADE_SKILL_ARRAY", src);
	}

	private void SetUpgradeSkillArrayFormatWithStrings(string source) { 
		string[] arrays = source.Split(',');
		for (int i = 0; i < arrays.Length; i++) {
			// int.Parse throws on a non-numeric field. Duration is recomputed from the level: for
			// the first skill, level 1 gives 15 + 1 × 0.5 = 15.5.
			GameManager.skillManager.data[i].CurrentLevel = int.Parse(arrays[i]);
            GameManager.skillManager.data[i].Duration = GameManager.skillManager.data[i].BasicDuration + GameManager.skillManager.data[i].CurrentLevel* GameManager.skillManager.data[i].GainTime;
		}
		PlayerPrefsPlus.SetString("UPGRADE_SKILL_ARRAY", source);
	}

    /// <summary>
    /// Rewrites the daily reward JSON with today's date and PrevDayPrideIndex. An index of 6 or
    /// more is first reset to -1 in GameManager itself. Days below the index get 1, so an index of
    /// 3 gives DayGet values 1,1,1,0,0,0,0.
    /// </summary>
    private void SavePrideDayData() { 
        JsonWriter writer = new JsonWriter();
        writer.WriteObjectStart();
        writer.WritePropertyName("Data");
        writer.WriteObjectStart();
        writer.WritePropertyName("DayPrideGetTime");
        writer.WriteObjectStart();
        writer.WritePropertyName("time");
        writer.Write(System.DateTime.Now.Date.ToString());
        writer.WritePropertyName("PrevDayPrideIndex");
        if (GameManager.PrevDayPrideIndex >= 6) {
            GameManager.PrevDayPrideIndex = -1;
        }
        writer.Write(GameManager.PrevDayPrideIndex);
        writer.WriteObjectEnd();
        writer.WritePropertyName("DayPride");
        writer.WriteArrayStart();
        for (int i = 0; i < 7; i++)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("DayGet");

            if (i < GameManager.PrevDayPrideIndex) { 
                writer.Write(1);
            }
            else {
                writer.Write(0);
            }

            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();
        writer.WriteObjectEnd();
        writer.WriteObjectEnd();

        Debug.Log(writer.ToString());  

        PlayerPrefsPlus.SetString("DAY_PRIED_GET_DATA", writer.ToString());   // 存储每日奖励数据
    }

    #endregion 
}
