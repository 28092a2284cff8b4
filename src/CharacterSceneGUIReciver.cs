/*
 * Drives the character screen. It fills a scroller bar and an info bar from the same character
 * list and passes taps between them: flipping changes the info page, and choosing sets the current
 * character and scrolls the bar. Purchases go to GameManager.BuyCharacter. Start registers the
 * name onBuyCharacterComplete for ON_BUY_STATUE_EVENT, and there are two overloads of it: one
 * takes the result Hashtable and the other takes an Events object.
 */
using System.Collections;
using CatLib;
using UnityEngine;

public class CharacterSceneGUIReciver : BasicSceneGUIReciver
{
	public UIButton BackBtn;

	public UILabel GoldLabel;

	public UICharacterBar characterBar;

	public UICharacterInfoBar characterInfoBar;

	/// <summary>
	/// Set only when a purchase fails for lack of coins. The Events-based handler reads it, so that
	/// handler needs a failed purchase to have happened first.
	/// </summary>
	private CharacterData saveCharacterData;

	/// <summary>
	/// Stored on every purchase result, success or not.
	/// </summary>
	private int saveIndex;

	private void Start()
	{
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
		characterBar.EventTarget = gameObject;
		characterBar.AddItems(GameManager.characterManager.data);
		characterInfoBar.EventTarget = gameObject;
		characterInfoBar.AddItems(GameManager.characterManager.data);
		// Opens the info bar on the page of the character currently in use.
		characterInfoBar.SetPage(GameManager.CurrentCharacter);
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		EventManager.instance.addEventListener(Events.ON_BUY_STATUE_EVENT, gameObject, "onBuyCharacterComplete");
	}

	public void CharacterSelect(int index)
	{
		AudioController.Play("FlipSE");
		characterInfoBar.SetPage(index);
	}

	public void ChangeCharacter(int index)
	{
		AudioController.Play("SelectSE");
		GameManager.SetCurrentCharacter(index);
		characterInfoBar.SetItemSelect(GameManager.CurrentCharacter);
		characterBar.SetPage(index);
	}

	public void BuyCharacter(int index)
	{
		GameManager.BuyCharacter(index, gameObject);
	}

	public void onBuyCharacterComplete(Hashtable data)
	{
		BillingType billingType = (BillingType)data["statue"];
		BillingFailReason billingFailReason = (BillingFailReason)data["reason"];
		CharacterData characterData = (CharacterData)data["characterData"];
		saveIndex = (int)data["index"];
		// A successful status is checked first. A failure shows a message only when the reason is
		// lack of coins, and any other failure reason is ignored.
		if (billingType == BillingType.Success)
		{
			AudioController.Play("BuySuccessSE");
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			// The [99ff00]…[-] pair is NGUI colour markup that tints the character name green.
			box.SetContent("成功开启[99ff00]" + characterData.name + "[-]");
			GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
			// Both bars are marked as bought so the scroller and the info page agree.
			characterInfoBar.SetItemBuy((int)data["index"]);
			characterBar.SetItemBuy((int)data["index"]);
		}
		else if (billingFailReason == BillingFailReason.NoEnoughtMoney)
		{
			saveCharacterData = characterData;
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("金币不够");
		}
	}

	private void onBackClickHandler()
	{
		AudioController.Play("CancelSE");
		DelayLoadStandbyScene();
	}

	private void BuyCharacterBilling()
	{
	}

	private void onBuyCharacterComplete(Events evt)
	{
		// Only the exact string SUCCESS counts as success; any other status shows the failure box.
		string statue = (string)evt.arguments["statue"];
		if (statue == "SUCCESS")
		{
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("成功开启[99ff00]" + saveCharacterData.name + "[-]");
			characterInfoBar.SetItemBuy(saveIndex);
			characterBar.SetItemBuy(saveIndex);
			// The flag is set before the ownership array is saved.
			saveCharacterData.isBuy = true;
			GameManager.saveManager.SaveCharacterBuyArray(GameManager.SetCharacterBuy());
		}
		else
		{
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
			box.SetContent("开启失败");
		}
	}
}
