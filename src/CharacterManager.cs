/*
 * Builds the fixed table of playable characters as a list of CharacterData, filled by init in
 * index order. Other code reaches entries by list position, and each entry's ID string matches its
 * position. The order of the Add calls therefore decides which index refers to which character.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterManager 
{
	/// <summary>
	/// This list is empty until init runs. Because init only appends, calling it twice leaves every
	/// character in the list twice.
	/// </summary>
	public List<CharacterData> data = new List<CharacterData>();
	
    public CharacterManager()
	{
	
	}
	
	//初始化CharcterData
	
	public void init()
	{
		// Entry 0 is the starting character. It costs nothing in either price and is already
		// marked bought, so it can be used without a purchase. Unlike the other entries, it gets
		// no BillIndex.
		CharacterData cData0 = new CharacterData();
		cData0.ID = "0";
		cData0.name="爱德华";
		cData0.goldPrice = 0;
		cData0.rmbPrice = 0;
		cData0.isBuy = true;
		cData0.priceType = PriceType.Gold;
		cData0.gamePrefab = "Player_0";
		cData0.standByPrefab = "Player_0_standby";
		cData0.MoveSpeed = 6.5f;
		cData0.Gravity = 20;
		cData0.JumpSpeed = 8;
		cData0.CharacterAvator = "play_0";
		data.Add(cData0);


        // Purchasable entries start with isBuy set to false. Their goldPrice is the amount that
        // BuyCharacter compares against the coin total and then subtracts from it.
        CharacterData cData1 = new CharacterData();
        cData1.ID = "1";
        cData1.name = "蓝女";
        cData1.goldPrice = 18000;
        cData1.rmbPrice = 1;
        cData1.isBuy = false;
        cData1.priceType = PriceType.Gold;
        cData1.gamePrefab = "Player_1";
        cData1.standByPrefab = "Player_1_standby";
        cData1.MoveSpeed = 6.5f;
        cData1.Gravity = 15;
        cData1.JumpSpeed = 7;
        cData1.CharacterAvator = "play_1";
		cData1.BillIndex = "153129";
        data.Add(cData1);

        CharacterData cData2 = new CharacterData();
        cData2.ID = "2";
        cData2.name = "莱肯";
        cData2.goldPrice = 38000;
        cData2.rmbPrice = 2;
        cData2.isBuy = false;
        cData2.priceType = PriceType.Gold;
        cData2.gamePrefab = "Player_2";
        cData2.standByPrefab = "Player_2_standby";
        cData2.MoveSpeed = 7;
        cData2.Gravity = 22;
        cData2.JumpSpeed = 8.5f;
        cData2.CharacterAvator = "play_2";
		cData2.BillIndex = "153130";
        data.Add(cData2);

        CharacterData cData3 = new CharacterData();
        cData3.ID = "3";
        cData3.name = "木乃伊";
        cData3.goldPrice = 48000;
        cData3.rmbPrice = 4;
        cData3.isBuy = false;
        cData3.priceType = PriceType.Gold;
        cData3.gamePrefab = "Player_3";
        cData3.standByPrefab = "Player_3_standby";
        cData3.MoveSpeed = 6;
        cData3.Gravity = 25;
        cData3.JumpSpeed = 7.8f;
        cData3.CharacterAvator = "play_3";
		cData3.BillIndex = "153131";
        data.Add(cData3);

        CharacterData cData4 = new CharacterData();
        cData4.ID = "4";
        cData4.name = "僵尸";
        cData4.goldPrice = 58000;
        cData4.rmbPrice = 5;
        cData4.isBuy = false;
        cData4.priceType = PriceType.Gold;
        cData4.gamePrefab = "Player_4";
        cData4.standByPrefab = "Player_4_standby";
        cData4.MoveSpeed = 6.2f;
        cData4.Gravity = 25;
        cData4.JumpSpeed = 7.5f;
        cData4.CharacterAvator = "play_4";
		cData4.BillIndex = "153132";
        data.Add(cData4);
	}

}
