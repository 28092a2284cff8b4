using CatLib;
using UnityEngine;

public class MissionSceneGUIReciver : BasicSceneGUIReciver
{
	public UIButton BackBtn;

	public UILabel GoldLabel;

	public UIMissionBar missionBar;

	private void OnDestroy()
	{
		EventManager.instance.removeAllEventListeners(base.gameObject);
	}

	private void Start()
	{
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		missionBar.EventTarget = base.gameObject;
		missionBar.AddItems(GameManager.missionManager.CurrentMissionList);
		EventManager.instance.addEventListener(Events.GET_PRIDE_COMPLETE_EVENT, base.gameObject, "onGetPrideCompleteHandler");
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
		int num = (int)evt.arguments["Index"];
		// The replacement comes from four entries further along the collect list; MissionID 3
		// gives entry 7.
		int num2 = (int)evt.arguments["MissionID"] + 4;
		// Past the end of the collect list the item stays as it is.
		if (num2 < GameManager.missionManager.CollectMissionList.Count)
		{
			missionBar.RemoveItemAt(num, true);
			missionBar.AddItemAt(num, GameManager.AddCollectMissionAt(num, num2), false);
		}
	}
}
