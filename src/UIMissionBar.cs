/*
 * Lays out mission rows in a column under ItemContainer and keeps their GameObjects in ItemList in
 * display order. AddItems fills the column, while RemoveItemAt and AddItemAt change one slot,
 * optionally with the row's slide tween. Both fill paths compute IsSuccess and write it back into
 * the MissionData passed in.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMissionBar : UIBarBasic
{
    [HideInInspector]
    public List<GameObject> ItemList = new List<GameObject>();

    public void AddItems(List<MissionData> data)
    {
        for(int i=0;i<data.Count;i++)
        {
            GameObject itemGo = GameObject.Instantiate(ItemPrefab) as GameObject;
            itemGo.name = "Item" + i.ToString();
            itemGo.transform.parent = ItemContainer.transform;
            itemGo.transform.localScale = Vector3.one;
            // Row i sits at y = -180 * i; for example row 3 is at -540.
            itemGo.transform.localPosition = new Vector3(0, -180 * i, 0);
            UIMissionItem item = itemGo.GetComponent<UIMissionItem>();
            item.index = i;
            item.EventTarget = EventTarget;
            item.SetTitle(data[i].name);
            // Rows of other price types keep the prefab's reward text.
            if (data[i].missionPriceType == MissionPriceType.Gold)
            {
                item.SetPride(data[i].Pride.ToString());
            }
            item.SetProgress(data[i].Progess, data[i].Condition);

            // Only an exact match counts, so progress above Condition leaves IsSuccess false.
            if (data[i].Progess == data[i].Condition)
            {
                data[i].IsSuccess = true;
            }
            else
            {
                data[i].IsSuccess = false;
            }
            item.SetSuccess(data[i].IsSuccess);
            ItemList.Add(itemGo);
        }
    }
    public void RemoveItemAt(int index,bool animation =false)
    {
       
        GameObject itemGo = ItemList[index];
        // The row leaves ItemList at once, and later rows keep their index values and positions.
        ItemList.RemoveAt(index);

        if (!animation)
        {
            GameObject.Destroy(itemGo);
        }
        else
        {
            // The 1.5 second delay gives the slide-out tween time to play before the object is
            // destroyed.
            GameObject.Destroy(itemGo,1.5f);
            UIMissionItem item = itemGo.GetComponent<UIMissionItem>();
            item.RemoveMotion();
        }

     
    }

    public void AddItemAt(int index,MissionData data,bool animation = false)
    {
        
        GameObject itemGo = GameObject.Instantiate(ItemPrefab) as GameObject;
        itemGo.name = "Item" + index.ToString();
        itemGo.transform.parent = ItemContainer.transform;
        itemGo.transform.localScale = Vector3.one;
        // The row starts 768 to the right at its slot's height, where OpenMotion begins its slide
        // to x = 0. index must be within 0..Count for Insert.
        itemGo.transform.localPosition = new Vector3(768, -180 * index, 0);
        UIMissionItem item = itemGo.GetComponent<UIMissionItem>();
        item.index = index;
        item.EventTarget = EventTarget;
        item.SetTitle(data.name);
        if (data.missionPriceType == MissionPriceType.Gold)
        {
            item.SetPride(data.Pride.ToString());
        }
        item.SetProgress(data.Progess, data.Condition);

        if (data.Progess == data.Condition)
        {
            data.IsSuccess = true;
        }
        else
        {
            data.IsSuccess = false;
        }
        item.SetSuccess(data.IsSuccess);
        item.OpenMotion();
        ItemList.Insert(index, itemGo);
    }
   
}
