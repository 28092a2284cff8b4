/*
 * One stage card. Its select and buy buttons forward the click to EventTarget through SendMessage,
 * passing the card's index, and the setters update its labels, icon and state.
 */
using UnityEngine;

public class UIStageItem : MonoBehaviour {
    [HideInInspector]
    public int index;
    [HideInInspector]
    public GameObject EventTarget;
    public UIButton SelectBtn;
    public UIButton BuyButton;
    public UILabel NameLabel;
    public UISprite ImageSprite;
    public UISprite HadSelectSprite;
    public UILabel GoldLabel;
    public UISprite LockSprite;

    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(SelectBtn.onClick, onSelectHandler);
        EventDelegate.Add(BuyButton.onClick, onBuyStageHandler);
    }

    public void SetIco(string value)
    {
        ImageSprite.spriteName = value;
    }
    
    public void onSelectHandler()
    {
        EventTarget.SendMessage("onSelectHandler", index);
        SetSelect(true);
    }
    public void onBuyStageHandler()
    {
        EventTarget.SendMessage("onBuyStageHandler", index);
    }
    public void SetPride(int value)
    {
        GoldLabel.text = value.ToString();
    }
    public void SetTitle(string value)
    {
        NameLabel.text = value.ToString();
    }
    /// <summary>
    /// Bought stages show the select button; unbought ones show the buy button and lock icon
    /// instead.
    /// </summary>
    public void SetBuy(bool isBuy)
    {
        SelectBtn.gameObject.SetActive(isBuy);
        BuyButton.gameObject.SetActive(!isBuy);
        LockSprite.gameObject.SetActive(!isBuy);
    }

    /// <summary>
    /// Selecting hides the select button and shows the selected mark. SetBuy and SetSelect both
    /// toggle SelectBtn, so whichever is called later wins.
    /// </summary>
    public void SetSelect(bool isSelect)
    {
        SelectBtn.gameObject.SetActive(!isSelect);
        HadSelectSprite.gameObject.SetActive(isSelect);
    }
}
