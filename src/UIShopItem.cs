/*
 * Shows one shop entry and sends onBuyShopItem with its index to EventTarget when the buy button
 * is clicked.
 */
using UnityEngine;

public class UIShopItem : MonoBehaviour
{
    public GameObject EventTarget;
    public int index;
    public UILabel TitleLabel;
    public UISprite IcoSprite;
    public UILabel DesLabel;
    public UIButton BuyBtn;
    public UILabel PriceLabel;
    // Use this for initialization
    void Start () {
        EventDelegate.Add(BuyBtn.onClick, onBuyClickHandler);
    }

    public void SetTitle(string value)
    {
        this.TitleLabel.text = value;
    }
    public void SetIco(string value)
    {
        this.IcoSprite.spriteName = value;
        // Resizes the sprite to the new sprite's native size.
        this.IcoSprite.MakePixelPerfect();
    }
    public void SetDes(string value)
    {
        this.DesLabel.text = value;
    }

    public void SetPrice(float value)
    {
        // Values of 1 or more get .00 appended, so 6 shows ￥6.00 and 0.5 shows ￥0.5.
        if (value >= 1)
        {
            this.PriceLabel.text = "￥"+value.ToString()+".00";
        }
        else
        {
            this.PriceLabel.text = "￥"+value.ToString() ;
        }
        
    }

    public void onBuyClickHandler()
    {
        this.EventTarget.SendMessage("onBuyShopItem", index);
    }
}
