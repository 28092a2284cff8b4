/*
 * Builds the four upgradeable skills with their starting level, maximum level, duration and gold
 * price. SaveManager later overwrites each skill's level and duration from storage.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SkillManager  {
    public List<SkillData> data = new List<SkillData>();

    public SkillManager() {
	}

    public void init() {

        SkillData skillData = new SkillData();
        skillData.ID = "0";
        skillData.BasicIco = "item_002";
        skillData.name = "连跳";
        skillData.Directions = "可以连续跳跃2次";
        skillData.CurrentLevel = 1;
        skillData.MaxLevel = 6;
        skillData.Duration = 15;
        // BasicDuration keeps the starting value so that SaveManager can recompute Duration as
        // BasicDuration plus level × GainTime. After loading at level 1, that gives 15.5 here
        // instead of 15.
        skillData.BasicDuration = skillData.Duration;
        skillData.GainTime = 0.5f;
        skillData.priceType = PriceType.Gold;
        skillData.basicPrice = 500;
        skillData.goldPrice = 500;
        // All four skills share the same price settings: 500 gold to start, a factor of 1.65 and a
        // maximum level of 6.
        skillData.GoldMagnification = 1.65f;

        // The list order must match the field positions in the stored UPGRADE_SKILL_ARRAY string,
        // which SaveManager reads by index.
        data.Add(skillData);

        SkillData skillData1 = new SkillData();
        skillData1.ID = "1";
        skillData1.name = "磁石";
        skillData1.BasicIco = "item_000";
        skillData1.Directions = "吸引10米内的金币";
        skillData1.CurrentLevel =1;
        skillData1.MaxLevel = 6;
        skillData1.Duration = 10;
        skillData1.BasicDuration = skillData1.Duration;
        skillData1.GainTime = 0.3f;
        skillData1.priceType = PriceType.Gold;
        skillData1.basicPrice = 500;
        skillData1.goldPrice = 500;
        skillData1.GoldMagnification = 1.65f;
        data.Add(skillData1);

        SkillData skillData2 = new SkillData();
        skillData2.ID = "2";
        skillData2.name = "金币X2";
        skillData2.BasicIco = "item_001";
        skillData2.Directions = "获得金币加倍";
        skillData2.CurrentLevel = 1;
        skillData2.MaxLevel = 6;
        skillData2.Duration = 15;
        skillData2.BasicDuration = skillData2.Duration;
        skillData2.GainTime = 0.3f;
        skillData2.priceType = PriceType.Gold;
        skillData2.basicPrice = 500;
        skillData2.goldPrice = 500;
        skillData2.GoldMagnification = 1.65f;
        data.Add(skillData2);

        SkillData skillData3 = new SkillData();
        skillData3.ID = "3";
        skillData3.name = "无敌";
        skillData3.BasicIco = "item_003";
        skillData3.Directions = "摧毁一切的力量";
        skillData3.CurrentLevel = 1;
        skillData3.MaxLevel = 6;
        skillData3.Duration = 5;
        skillData3.BasicDuration = skillData3.Duration;
        // This skill has the smallest base and gain, so after loading at level 1 its duration is 5
        // + 0.2 = 5.2.
        skillData3.GainTime = 0.2f;
        skillData3.priceType = PriceType.Gold;
        skillData3.basicPrice = 500;
        skillData3.goldPrice = 500;
        skillData3.GoldMagnification = 1.65f;
        data.Add(skillData3);        
    }
}
