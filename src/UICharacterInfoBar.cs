/*
 * Builds one character card per CharacterData under ItemContainer, keeps them in creation order,
 * and later updates selection, lock state and scroll page by list position. The card index, the
 * render texture path and the GameManager.CurrentCharacter check all use the loop index i.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICharacterInfoBar : UIBarBasic
{
    List<UICharacterInfo> CharacterInfoList = new List<UICharacterInfo>();
    public void AddItems(List<CharacterData> data)
    {
        for(int i=0;i<data.Count;i++)
        {
            GameObject itemGo = GameObject.Instantiate(ItemPrefab) as GameObject;
            itemGo.name = "CharacterInfo" + i.ToString();
            itemGo.transform.parent = ItemContainer.transform;
            itemGo.transform.localScale = Vector3.one;
            UICharacterInfo ci = itemGo.GetComponent<UICharacterInfo>();
            ci.index = i;
            ci.EventTarget = EventTarget;
            ci.SetName(data[i].name);
            ci.SetGravity(data[i].Gravity.ToString());
            ci.SetSpeed(data[i].MoveSpeed.ToString());
            ci.SetJump(data[i].JumpSpeed.ToString());
            ci.SetPrice(data[i].goldPrice.ToString());
            ci.SetLock(!data[i].isBuy);
            // Each card needs its own asset named by position; for example i = 2 loads
            // RenderTexture/Player_2_renderTexture.
            ci.SetRenderTexture("RenderTexture/Player_"+i+"_renderTexture");
            ci.SetMoudle("Prefabs/Character/"+data[i].standByPrefab);
            // Locked cards skip SetSelect because SetLock(true) already hid their select button.
            if (data[i].isBuy)
            {
                if (GameManager.CurrentCharacter == i)
                {
                    ci.SetSelect(true);
                }
                else
                {
                    ci.SetSelect(false);
                }
            }

            CharacterInfoList.Add(ci);
            UIGrid grid = ItemContainer.GetComponent<UIGrid>();
            grid.repositionNow = true;
        }
    }

    public void SetPage(int page)
    {
        // Springs the container to x = -page * 640, keeping y, with z 1 and strength 8; for
        // example page 2 moves it to x = -1280.
        SpringPanel.Begin(this.ItemContainer, new Vector3(-page * 640, ItemContainer.transform.localPosition.y, 1), 8);
    }

    public void SetItemSelect(int index)
    {
        for(int i=0;i<CharacterInfoList.Count;i++)
        {
            UICharacterInfo ci = CharacterInfoList[i];
            // Locked cards are left alone, so if index names a locked card, every bought card is
            // deselected.
            if (ci.IsBuy)
            {
                if (index == i)
                {
                    ci.SetSelect(true);
                }
                else
                {
                    ci.SetSelect(false);
                }
            }
          
        }
    }

    public void SetItemBuy(int index)
    {
        // index must be a valid list position. Unlocking shows the select button but leaves the
        // selection unchanged.
        UICharacterInfo ci = CharacterInfoList[index];
        ci.SetLock(false);
    }
}
