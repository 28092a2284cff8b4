/*
 * Builds the two stages: stage 0 is free and owned, and stage 1 costs 18000 gold and is unowned.
 * SaveManager then overwrites isBuy from the stored STAGE_BUY_ARRAY.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageManager  {
	
	public List<StageData> data = new List<StageData>();
    
	public StageManager() {
	}

	public void init() { 
		
		StageData stageData = new StageData();
		stageData.ID = "0";
		stageData.BasicIco = "stage_000_icon";
		stageData.name = "公路";
		stageData.priceType = PriceType.Gold;
		stageData.goldPrice = 0;
		stageData.isBuy = true;
		data.Add(stageData);

        StageData stageData1 = new StageData();
        stageData1.ID = "1";
        stageData1.BasicIco = "stage_001_icon";
        stageData1.name = "鬼屋";
        stageData1.priceType = PriceType.Gold;
        stageData1.goldPrice = 18000;
        stageData1.isBuy = false;
        // The list order matches the field positions in that stored string.
        data.Add(stageData1);
	}
}
