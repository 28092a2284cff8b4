/*
 * Creates and fills one shop item per ShopData in a horizontal row at x = i * 480, so item 2 sits
 * at 960. The items are not kept in a list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShopBar : UIBarBasic
{
    public void AddItems(List<ShopData> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
            go.transform.parent = ItemContainer.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(i * 480, 0, 0);
            UIShopItem item = go.GetComponent<UIShopItem>();
            // The data position is sent back when the item is bought.
            item.index = i;
            item.EventTarget = EventTarget;
            item.SetTitle(data[i].name);
            item.SetDes(data[i].Directions);
            item.SetPrice(data[i].rmbPrice);
            item.SetIco(data[i].BasicIco);
        }
    }
}
