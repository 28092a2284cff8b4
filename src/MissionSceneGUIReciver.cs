/*
 * Mission screen handler. It lists the current missions and passes reward claims to GameManager.
 * On GET_PRIDE_COMPLETE_EVENT it refreshes the coin label and replaces the claimed mission with a
 * later one.
 */
using CatLib;
using UnityEngine;

public class MissionSceneGUIReciver : BasicSceneGUIReciver
{
	public UIButton BackBtn;

	public UILabel GoldLabel;

	public UIMissionBar missionBar;

	private void OnDestroy()
	{
		EventManager.instance.removeAllEventListeners(gameObject);
	}

	private void Start()
	{
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		missionBar.EventTarget = gameObject;
		missionBar.AddItems(GameManager.missionManager.CurrentMissionList);
		EventManager.instance.addEventListener(Events.GET_PRIDE_COMPLETE_EVENT, gameObject, "onGetPrideCompleteHandler");
	}

	public void onGetPrideHandler(int index)
	{
		GameManager.GetCurrentMisssionPride(index);
	}

	public void onBackClickHandler()
	{
		AudioController.Play("CancelSE");
		DelayLoadStandbyScene();
	}

	public void onGetPrideCompleteHandler(Events evt)
	{
		AudioController.Play("BuySuccessSE");
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
		int index = (int)evt.arguments["Index"];
		// The replacement is 4 ids further on, so mission 2 is followed by 6. If that id is past
		// the end of CollectMissionList, the claimed slot is left unchanged.
		int nextMissionID = (int)evt.arguments["MissionID"] + 4;
		if (nextMissionID < GameManager.missionManager.CollectMissionList.Count)
		{
			// The old item is removed before the new one is inserted at the same index, so the
			// list length stays the same.
			missionBar.RemoveItemAt(index, true);
			missionBar.AddItemAt(index, GameManager.AddCollectMissionAt(index, nextMissionID), false);
		}
	}
}
