/*
 * Builds one clickable button per character under ItemContainer and tracks which one is selected.
 * Clicks are forwarded to EventTarget as a CharacterSelect message carrying the button index, and
 * SetPage and SetItemBuy let the receiver update selection and lock state afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICharacterBar:UIBarBasic {

    List<UICharacterButton> characterButtonList = new List<UICharacterButton>();
    /// <summary>
    /// Index of the highlighted button; stays 0 if no bought character matches
    /// GameManager.CurrentCharacter.
    /// </summary>
    int selectIndex;


    public void AddItems(List<CharacterData> data) {

        for (int i = 0; i < data.Count; i++) {

            GameObject obj = (GameObject)Instantiate(ItemPrefab);
            obj.name = "CharacterButton" + i.ToString();
            obj.transform.parent = ItemContainer.transform;
            // Reset after reparenting so the button keeps its prefab size inside the container.
            obj.transform.localScale = Vector3.one;
            UICharacterButton ucb = obj.GetComponent<UICharacterButton>();
            ucb.index = i;
            ucb.SetBg(data[i].CharacterAvator);
            // Only a bought character can be selected; an unbought one shows the lock and no
            // selection.
            if (data[i].isBuy) {
                ucb.SetBuy(true);

                if (GameManager.CurrentCharacter == i) {
                    ucb.SetSelect(true);
                    selectIndex = i;
                } else {

                    ucb.SetSelect(false);
                }
            } else {
                ucb.SetBuy(false);
                ucb.SetSelect(false);
            }
            UIGrid grid = ItemContainer.GetComponent<UIGrid>();
            grid.repositionNow = true;
            UIButton b = obj.GetComponent<UIButton>();
            EventDelegate.Add(b.onClick, onCharacterClickHandler);
            characterButtonList.Add(ucb);
        }
    }

    public void onCharacterClickHandler() {
        EventTarget.SendMessage("CharacterSelect", UIButton.current.gameObject.GetComponent<UICharacterButton>().index);

    }

    public void SetPage(int p_index) {

        // p_index must be a valid button index; the old highlight is cleared before the new one is
        // set.
        characterButtonList[selectIndex].SetSelect(false);
        characterButtonList[p_index].SetSelect(true);
        selectIndex = p_index;
    }

    public void SetItemBuy(int index) {
        UICharacterButton btn = characterButtonList[index];
        btn.SetBuy(true);

    }

}
