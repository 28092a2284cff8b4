/*
 * Stage select screen handler. It fills the stage bar from the stage list with the current stage
 * marked, and sends stage selection and purchases to GameManager. onBuyStageComplete takes a
 * result Hashtable with reason and index entries.
 */
using System.Collections;
using CatLib;
using UnityEngine;

public class SelectStageSceneGUIReciver : BasicSceneGUIReciver
{
	public UIButton BackBtn;

	public UILabel GoldLabel;

	public UIStageBar StageBar;

	private void Start()
	{
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		StageBar.EventTarget = gameObject;
		// The selected index is set on the bar before the items are added.
		StageBar.SelectStageIndex = GameManager.StageIndex;
		StageBar.AddItems(GameManager.stageManager.data);
	}

	public void onSelectHandler(int index)
	{
		AudioController.Play("SelectSE");
		StageBar.SetSelect(index);
		// The bar highlight is updated before the choice is stored in GameManager.
		GameManager.SetSelectStage(index);
	}

	public void onBuyStageHandler(int index)
	{
		GameManager.BuyStage(index, gameObject);
	}

	public void onBuyStageComplete(Hashtable data)
	{
		BillingFailReason billingFailReason = (BillingFailReason)data["reason"];
		// Only NoEnoughtMoney counts as failure. Every other reason takes the success path, and
		// only that path reads the index entry.
		if (billingFailReason == BillingFailReason.NoEnoughtMoney)
		{
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("金币不够");
		}
		else
		{
			AudioController.Play("BuySuccessSE");
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("成功开启!");
			// The coin label is refreshed after the purchase.
			GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
			StageBar.SetStageBuy((int)data["index"]);
		}
	}

	private void BuyHeartAction()
	{
		DelayLoadShopScene();
	}

	public void onBackClickHandler()
	{
		AudioController.Play("CancelSE");
		DelayLoadStandbyScene();
	}
}
