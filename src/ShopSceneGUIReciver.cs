/*
 * Runs the shop screen: it shows the player's coins, fills UIShopBar from
 * GameManager.shopManager.data and listens for the buy-status event. A purchase takes two steps:
 * onBuyShopItem stores the chosen item and asks for confirmation, then AllowBuyShopItem hands that
 * item to GameManager.BuyShopItem. The completion handler reads the same stored item, so it relies
 * on onBuyShopItem having run first.
 */
using UnityEngine;

public class ShopSceneGUIReciver : BasicSceneGUIReciver {
	
	public UIButton BackBtn;
	public UILabel GoldLabel;
	public UIShopBar UIShopBar;

    /// <summary>
    /// Item picked in onBuyShopItem, kept for the confirm action and for the completion message.
    /// </summary>
    ShopData saveShopData;

	// Use this for initialization
	void  Start () {
	
		GoldLabel.text = GameManager.StringFormatScoreString(  GameManager.TotalCoins.ToString(),7);
		
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		
        UIShopBar.EventTarget = gameObject;
        UIShopBar.AddItems(GameManager.shopManager.data);
		
		// Registered by method name as a string, so renaming onBuyShopItemComplete breaks the
		// link.
		EventManager.instance.addEventListener(Events.ON_BUY_STATUE_EVENT, gameObject, "onBuyShopItemComplete");
		
	}
	
	public void onBackClickHandler(){
		AudioController.Play("CancelSE");
		DelayLoadStandbyScene();
	}
	
	public void onBuyShopItem(int index){
        Debug.Log("onBuyShopItem:"+index);
        saveShopData = GameManager.shopManager.data[index];
           UIMsgBox box = GameManager.AddMsgBox();
        box.SetContent("资费" + saveShopData.rmbPrice + "元\n是否购买?");
          box.DoOkAction = AllowBuyShopItem;

	}
    void AllowBuyShopItem()
    {
        GameManager.BuyShopItem(saveShopData);
    }
	
	void onBuyShopItemComplete(Events evts){
		string statue = (string)evts.arguments["statue"];
		if(statue == "SUCCESS"){
			
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
            box.SetContent("成功开启[99ff00]" + saveShopData.name + "[-]\n\r" + saveShopData.Directions);
			
            GameManager.SetShopItemBouns(saveShopData);
			GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(),7);
			
		}else{
			
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("支付失败");
			
		}
	}
	

}
