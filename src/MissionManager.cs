/*
 * Builds two fixed mission tables in code and lets callers query them: a set of free missions and
 * an ordered chain of collect missions. Nothing is loaded until Init runs, which calls
 * initFreeMission and then initCollectMission to append MissionData entries to FreeMissonTitleList
 * and CollectMissionList. Callers then read the size of the free list through GetFreeMissionCount
 * and walk the collect chain forward through GetNextCollectMission, which moves the shared
 * CollectMissionIndex cursor one step per call. Nothing in this class moves that cursor backward
 * or resets it, so progress through the chain lives only in that field.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A plain C# class rather than a MonoBehaviour, so it is created with new, and its lists stay
/// empty until its owner calls Init.
/// </summary>
public class MissionManager
{
    /// <summary>
    /// Position of the current collect mission in CollectMissionList. It starts at 0, and
    /// GetNextCollectMission increments before it reads, so that method never returns the entry at
    /// 0; only code that indexes the list with this field directly reaches it. Because the field is
    /// public, other code can set it, and GetNextCollectMission then continues from whatever value
    /// it finds.
    /// </summary>
    public int CollectMissionIndex=0;
    /// <summary>
    /// Holds 44 entries after Init, and each ID string matches the entry's position. Order matters
    /// because GetNextCollectMission walks the list by index.
    /// </summary>
    public List<MissionData> CollectMissionList= new List<MissionData>();
    /// <summary>
    /// Holds 14 entries after Init: seven coin targets followed by seven distance targets, each
    /// group in rising Condition order.
    /// </summary>
    public List<MissionData> FreeMissonTitleList= new List<MissionData>();

    /// <summary>
    /// Does no setup. The field initializers create the lists, and the lists stay empty until Init
    /// runs.
    /// </summary>
    public MissionManager()
    {
        
    }

    /// <summary>
    /// Fills both lists. Each call appends a full new set without clearing the lists first, so a
    /// second call would raise FreeMissonTitleList to 28 entries and CollectMissionList to 88, and
    /// GetNextCollectMission would carry on into the repeated entries instead of returning null
    /// after position 43. The two init methods touch separate lists, so the order of the calls here
    /// does not change the result.
    /// </summary>
    public void Init()
    {
        //FreeMissonTitleList
        initFreeMission();

        //CollectMissionList
        initCollectMission();
    }
    /// <summary>
    /// Starts empty. No method in this class adds to it or reads it.
    /// </summary>
    public List<MissionData> CurrentMissionList = new List<MissionData>();
    /// <summary>
    /// Returns 14 after Init and 0 before it, because the count comes straight from the list.
    /// </summary>
    public int GetFreeMissionCount()
    {
        return FreeMissonTitleList.Count;
    }
    /// <summary>
    /// Moves the collect cursor forward and returns the mission it lands on, or returns null when
    /// no entry follows the cursor. With 44 entries and the cursor at 42, the check 43 &gt;= 44
    /// fails, so the cursor becomes 43 and the entry with ID "43" is returned. On the next call 44
    /// &gt;= 44 holds, so null comes back, the cursor stays at 43, and every later call also
    /// returns null. Before Init the list is empty, 1 &gt;= 0 holds, and null is returned without
    /// the cursor moving.
    /// </summary>
    public MissionData GetNextCollectMission()
    {
        // Past the end of the collect list there is no next mission.
        if (CollectMissionIndex + 1 >= CollectMissionList.Count)
        {
            return null;
        }
        // The cursor moves only after the check has shown that an entry exists at the new
        // position, so the read below stays inside the list's bounds.
        CollectMissionIndex++;
        return CollectMissionList[CollectMissionIndex];
    }
    
    /// <summary>
    /// Appends the collect chain. The entries repeat a fixed four-step pattern of
    /// missionCollectType eleven times: CollectCoin, RunMetter, PlayTimes, DestoryObs. The type at
    /// position i therefore follows i % 4; for position 26 that gives 2, PlayTimes, and that entry
    /// has Condition 28. Every entry here is CollectMission, Easy and Gold. Only ID, name, collect
    /// type, Condition and Pride vary, and Condition does not fall from one cycle to the next
    /// within a collect type.
    /// </summary>
    private void initCollectMission()
    {
        // The same local is set to a new MissionData at the start of each block, and each block
        // ends by appending it, so each block adds one list entry.
        MissionData data = new MissionData();
        // The ID equals the position the entry takes in CollectMissionList. That match holds only
        // while the entries are appended in this order into a list that was empty beforehand.
        data.ID = "0";
        data.name = "累计收集500金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        // Condition is the target for this entry's collect type. Here it is 500 in the CollectCoin
        // category, the same number that appears in the name.
        data.Condition = 500;
        data.Pride = 50;
        CollectMissionList.Add(data);

        // Position 1, the first entry that GetNextCollectMission returns after construction,
        // because the cursor starts at 0 and is incremented before the read.
        data = new MissionData();
        data.ID = "1";
        data.name = "累积旅程800米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 800;
        data.Pride = 100;
        CollectMissionList.Add(data);

        // The first PlayTimes entry, where Condition counts plays (5 here) rather than an amount
        // of coins or metres.
        data = new MissionData();
        data.ID = "2";
        data.name = "累积游玩5次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 5;
        data.Pride = 100;
        CollectMissionList.Add(data);

        // The first DestoryObs entry, which closes the first four-step cycle at position 3.
        data = new MissionData();
        data.ID = "3";
        data.name = "累积摧毁20个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 20;
        data.Pride = 80;
        CollectMissionList.Add(data);

        // The second cycle starts with CollectCoin again, and the coin target rises from 500 to
        // 800.
        data = new MissionData();
        data.ID = "4";
        data.name = "累计收集800金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 800;
        data.Pride = 80;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "5";
        data.name = "累积旅程1500米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 1500;
        data.Pride = 100;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "6";
        data.name = "累积游玩8次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 8;
        data.Pride = 180;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "7";
        data.name = "累积摧毁80个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 80;
        data.Pride = 120;
        CollectMissionList.Add(data);

        // Third cycle, positions 8 to 11. The coin target rises to 1500, and Pride for this entry
        // is 120.
        data = new MissionData();
        data.ID = "8";
        data.name = "累计收集1500金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 1500;
        data.Pride = 120;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "9";
        data.name = "累积旅程1800米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 1800;
        data.Pride = 240;
        CollectMissionList.Add (data);

        data = new MissionData();
        data.ID = "10";
        data.name = "累积游玩12次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 12;
        data.Pride = 220;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "11";
        data.name = "累积摧毁180个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 180;
        data.Pride = 140;
        CollectMissionList.Add(data);

        // Fourth cycle. Coin Condition 3000 sits at position 12, and 12 % 4 is 0, which gives
        // CollectCoin.
        data = new MissionData();
        data.ID = "12";
        data.name = "累计收集3000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 3000;
        data.Pride = 200;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "13";
        data.name = "累积旅程2200米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 2200;
        data.Pride = 300;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "14";
        data.name = "累积游玩15次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 15;
        data.Pride = 280;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "15";
        data.name = "累积摧毁260个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 260;
        data.Pride = 180;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "16";
        data.name = "累计收集5000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 5000;
        data.Pride = 350;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "17";
        data.name = "累积旅程2200米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 2200;
        data.Pride = 360;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "18";
        data.name = "累积游玩20次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 20;
        data.Pride = 320;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "19";
        data.name = "累积摧毁380个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 380;
        data.Pride = 220;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "20";
        data.name = "累计收集8000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 8000;
        data.Pride = 500;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "21";
        data.name = "累积旅程3300米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 3300;
        data.Pride = 420;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "22";
        data.name = "累积游玩25次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 25;
        data.Pride = 360;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "23";
        data.name = "累积摧毁460个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 460;
        data.Pride = 280;
        CollectMissionList.Add(data);

        // Seventh cycle, positions 24 to 27. The coin target jumps from 8000 to 15000, and Pride
        // jumps from 500 to 1200, a larger step than in earlier coin entries.
        data = new MissionData();
        data.ID = "24";
        data.name = "累计收集15000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 15000;
        data.Pride = 1200;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "25";
        data.name = "累积旅程5000米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 5000;
        data.Pride = 580;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "26";
        data.name = "累积游玩28次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 28;
        data.Pride = 440;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "27";
        data.name = "累积摧毁580个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 580;
        data.Pride = 380;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "28";
        data.name = "累计收集18000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 18000;
        data.Pride = 1500;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "29";
        data.name = "累积旅程5800米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 5800;
        data.Pride = 660;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "30";
        data.name = "累积游玩32次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 32;
        data.Pride = 480;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "31";
        data.name = "累积摧毁660个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 660;
        data.Pride = 520;
        CollectMissionList.Add(data);

        // Ninth cycle, positions 32 to 35, with the coin target at 22000.
        data = new MissionData();
        data.ID = "32";
        data.name = "累计收集22000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 22000;
        data.Pride = 1800;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "33";
        data.name = "累积旅程8800米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 8800;
        data.Pride = 880;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "34";
        data.name = "累积游玩35次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 35;
        data.Pride = 500;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "35";
        data.name = "累积摧毁880个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 880;
        data.Pride = 660;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "36";
        data.name = "累计收集28000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 28000;
        data.Pride = 2200;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "37";
        data.name = "累积旅程15000米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 15000;
        data.Pride = 1200;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "38";
        data.name = "累积游玩48次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 48;
        data.Pride = 680;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "39";
        data.name = "累积摧毁1180个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 1180;
        data.Pride = 880;
        CollectMissionList.Add(data);

        // The final cycle begins here and covers positions 40 to 43, with the coin target at its
        // maximum of 30000.
        data = new MissionData();
        data.ID = "40";
        data.name = "累计收集30000金币";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 30000;
        data.Pride = 2500;
        CollectMissionList.Add(data);

        data = new MissionData();
        data.ID = "41";
        data.name = "累积旅程30000米";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 30000;
        data.Pride = 2800;
        CollectMissionList.Add(data);

        // PlayTimes target 100 at position 42, more than double the 48 of the cycle before.
        data = new MissionData();
        data.ID = "42";
        data.name = "累积游玩100次";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.PlayTimes;
        data.Condition = 100;
        data.Pride = 1000;
        CollectMissionList.Add(data);

        // The last entry, at position 43, which equals Count - 1. Once the cursor reaches it,
        // GetNextCollectMission returns null on every later call.
        data = new MissionData();
        data.ID = "43";
        data.name = "累积摧毁1680个建筑";
        data.missionType = MissionType.CollectMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.DestoryObs;
        data.Condition = 1680;
        data.Pride = 1180;
        CollectMissionList.Add(data);
    }

    /// <summary>
    /// Appends the 14 free missions. Unlike the collect chain, these entries get no ID, and
    /// missionLevelType varies: in each group of seven it steps Easy, Easy, Normal, Normal, Normal,
    /// Hard, VeryHard as Condition rises. Every entry is FreeMission and Gold. Nothing in this
    /// class reads free entries by position, so their order matters only to code that reads the
    /// list.
    /// </summary>
    private void initFreeMission()
    {
        // No ID is set on this or any other free entry, so ID stays at whatever MissionData gives
        // it, and entries can be told apart only by their position and their other fields.
        MissionData data = new MissionData();
        
        data.name = "收集50个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 50;
        // Pride starts at 25 for a 50-coin target and rises with Condition through the coin group:
        // 50, 75, 100, 150, 200, then 250 at 1500.
        data.Pride = 25;
        FreeMissonTitleList.Add(data);

        data = new MissionData();

        data.name = "收集100个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 100;
        data.Pride = 50;
        FreeMissonTitleList.Add(data);

        // The first Normal entry. The level rises here, at a Condition of 250.
        data = new MissionData();

        data.name = "收集250个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 250;
        data.Pride = 75;
        FreeMissonTitleList.Add(data);

        data = new MissionData();

        data.name = "收集300个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 300;
        data.Pride = 100;
        FreeMissonTitleList.Add(data);

        data = new MissionData();

        data.name = "收集500个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 500;
        data.Pride = 150;
        FreeMissonTitleList.Add(data);

        // The only Hard entry in the coin group, at 1000 coins with Pride 200.
        data = new MissionData();

        data.name = "收集1000个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Hard;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 1000;
        data.Pride = 200;
        FreeMissonTitleList.Add(data);

        // The VeryHard entry and the largest coin target in the free list, 1500 with Pride 250.
        data = new MissionData();

        data.name = "收集1500个金币";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.VeryHard;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.CollectCoin;
        data.Condition = 1500;
        data.Pride = 250;
        FreeMissonTitleList.Add(data);

        // The distance group begins with RunMetter and Condition counted in metres. Its seven
        // entries follow the same level steps as the coin group.
        data = new MissionData();

        data.name = "行走200米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 200;
        // Pride starts at 20 for 200 metres and rises through 40, 100, 200, 250 and 300 to 350 at
        // 3000.
        data.Pride = 20;
        FreeMissonTitleList.Add(data);
        data = new MissionData();

        data.name = "行走400米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Easy;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 400;
        data.Pride = 40;
        FreeMissonTitleList.Add(data);

        data = new MissionData();

        data.name = "行走800米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 800;
        data.Pride = 100;
        FreeMissonTitleList.Add(data);

        // Normal level at 1200 metres, and Pride doubles from 100 to 200 compared with the entry
        // before.
        data = new MissionData();

        data.name = "行走1200米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 1200;
        data.Pride = 200;
        FreeMissonTitleList.Add(data);

        data = new MissionData();

        data.name = "行走1500米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Normal;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 1500;
        data.Pride = 250;
        FreeMissonTitleList.Add(data);

        // The only Hard entry in the distance group, at 2500 metres.
        data = new MissionData();

        data.name = "行走2500米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.Hard;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 2500;
        data.Pride = 300;
        FreeMissonTitleList.Add(data);

        // The last free entry, the fourteenth, which GetFreeMissionCount includes in its count of
        // 14.
        data = new MissionData();

        data.name = "行走3000米";
        data.missionType = MissionType.FreeMission;
        data.missionLevelType = MissionLevelType.VeryHard;
        data.missionPriceType = MissionPriceType.Gold;
        data.missionCollectType = MissionCollectType.RunMetter;
        data.Condition = 3000;
        data.Pride = 350;
        FreeMissonTitleList.Add(data);
    }
}
