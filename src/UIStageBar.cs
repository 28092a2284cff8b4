/*
 * Builds a horizontal row of stage items 455 units apart. Each item gets its index, price, title
 * and bought state, and the item at GameManager.StageIndex is marked as selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIStageBar : UIBarBasic {

    [HideInInspector]
    public int SelectStageIndex = 0;

    [HideInInspector]
    public List<UIStageItem> ItemList = new List<UIStageItem>();

    public void AddItems(List<StageData> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
            go.name = "Item" + i;
            go.transform.parent = ItemContainer.transform;
            go.transform.localScale = Vector3.one;
            UIStageItem btn = go.GetComponent<UIStageItem>();
            btn.index = i;
            btn.EventTarget = EventTarget;
            btn.SetIco(data[i].BasicIco);
            btn.SetPride(data[i].goldPrice);
            btn.SetTitle(data[i].name);
            btn.SetBuy(data[i].isBuy);
            if (i == GameManager.StageIndex)
            {
                btn.SetSelect(true);
            }
            // E.g. item 2 sits at local x = 910.
            go.transform.localPosition = new Vector3(455 * i,0,0);
            ItemList.Add(btn);
        }
    }
    public void SetStageBuy(int index)
    {
        UIStageItem btn = ItemList[index];
        btn.SetBuy(true);
    }
    /// <summary>
    /// Deselects the item recorded in SelectStageIndex, then selects the new one and records its
    /// index, so both indices must be within ItemList.
    /// </summary>
    public void SetSelect(int index)
    {
        UIStageItem btn = ItemList[SelectStageIndex];
        btn.SetSelect(false);
        UIStageItem btn2 = ItemList[index];
        btn2.SetSelect(true);
        SelectStageIndex = index;
    }
}
