/*
 * Fills a UIGrid with one skill item per SkillData, giving each its index, event target, icon,
 * name, text and level. The items are kept in skillItemList so that ResetSkillItemData can refresh
 * one by index after an upgrade.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkillItemBar : UIBarBasic {

    [HideInInspector]
    public List<UISkillItem> skillItemList = new List<UISkillItem>();

    public void AddItems(List<SkillData> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
            go.name = "SkillItem" + i;
            go.transform.parent = ItemContainer.transform;
            go.transform.localScale = Vector3.one;
            UISkillItem btn = go.GetComponent<UISkillItem>();
            btn.index = i;
            btn.EventTarget = EventTarget;
            btn.SetIco(data[i].BasicIco);
            btn.SetSkillName(data[i].name);
            btn.SetSkillDirections(data[i].Directions);
            // Levels start at 1; a level above MaxLevel means the skill is fully upgraded, so no
            // price is shown.
            if (data[i].CurrentLevel >= data[i].MaxLevel + 1)
            {
                btn.SetNotAllowUpgrade();
            }
            else
            {
                // Price = basicPrice × (L + (L−1)×0.1) × L, truncated and stored back into the
                // data; e.g. basicPrice 100 at level 2 gives 100 × 2.1 × 2 = 420.
                data[i].goldPrice = (int)(data[i].basicPrice * (data[i].CurrentLevel + (data[i].CurrentLevel - 1) * 0.1f) * data[i].CurrentLevel);
                btn.SetSkillPrice(data[i].goldPrice);
            }
            btn.SetLevel(data[i].CurrentLevel-1);
            UIGrid grid = ItemContainer.GetComponent<UIGrid>();
            grid.repositionNow = true;
            skillItemList.Add(btn);
        }
    }

    public void ResetSkillItemData(int index, SkillData data)
    {
        UISkillItem btn = skillItemList[index];
        btn.SetLevel(data.CurrentLevel - 1);
        if (data.CurrentLevel >= data.MaxLevel + 1)
        {
            btn.SetNotAllowUpgrade();
        }
        else
        {
            btn.SetSkillPrice(data.goldPrice);
        }
    }

}
