/*
 * In-game HUD controller. It shows the coin and distance counters, the mission text, and the
 * pause, result, pro and loading windows, and it copies coins and distance into the result window.
 * Start hides the HUD until Init is called and listens for GET_COIN_EVENT; OnDestroy removes every
 * listener registered for this object. Pausing and resuming go through
 * GameAttribute.gameAttribute.Pause. The menu button unpauses, dispatches EXIT_PLAY_GAME_EVENT and
 * then loads the standby scene.
 */
using CatLib;
using UnityEngine;

public class GameSceneGUIReciver : MonoBehaviour
{
	public UILabel GoldLabel;

	public UILabel StepLabel;

	public UILabel MissionLabel;

	public UIButton PauseBtn;

	public GameObject pauseWindow;

	public GameObject ResultWindow;

	public GameObject ProWindow;

	public UILoadingWindow LoadingWindow;

	public UIButton ResumeBtn;

	public UIButton MenuBtn;

	public UIButton ExitBtn;

	private string missionName = string.Empty;

	private void OnDestroy()
	{
		EventManager.instance.removeAllEventListeners(gameObject);
	}

	public void HideAndShowLoadingWindow(bool show)
	{
		LoadingWindow.gameObject.SetActive(show);
	}

	public void HideAndShowProWindow(bool show)
	{
		ProWindow.gameObject.SetActive(show);
	}

	public void SetLoadingPrecent(float pre)
	{
		LoadingWindow.SetPrecent(pre);
	}

	private void Start()
	{
		MissionLabel.text = string.Empty;
		// The labels' parent objects are hidden so the whole counter panels stay off until Init
		// shows them.
		StepLabel.gameObject.transform.parent.gameObject.SetActive(false);
		GoldLabel.gameObject.transform.parent.gameObject.SetActive(false);
		PauseBtn.gameObject.SetActive(false);
		pauseWindow.SetActive(false);
		ResultWindow.SetActive(false);
		EventDelegate.Add(PauseBtn.onClick, onPauseHandler);
		EventDelegate.Add(ResumeBtn.onClick, onResumeHandler);
		EventDelegate.Add(MenuBtn.onClick, onMenuHandler);
		EventDelegate.Add(ExitBtn.onClick, onExitHandler);
		EventManager.instance.addEventListener(Events.GET_COIN_EVENT, gameObject, "onGetCoinHandler");
	}

	public void Init()
	{
		PauseBtn.gameObject.SetActive(true);
		StepLabel.gameObject.transform.parent.gameObject.SetActive(true);
		GoldLabel.gameObject.transform.parent.gameObject.SetActive(true);
	}

	public void ShowResultWindow(bool show)
	{
		ResultWindow.SetActive(show);
		// Showing or hiding the result window always hides the pause button.
		PauseBtn.gameObject.SetActive(false);
	}

	public void SetMissionName(string name)
	{
		missionName = name;
		MissionLabel.text = name;
	}

	public void SetMissionInfo(string info)
	{
		// Builds on the name saved by SetMissionName. A name "Collect" with info "3/10" gives
		// "Collect", then "\n\r", then "3/10". Before any name is set, the text starts with the
		// line break.
		MissionLabel.text = missionName + "\n\r" + info;
	}

	public void SetGold(float value)
	{
		// Updates the HUD counter and the result window together, so both show the same total.
		GoldLabel.text = GameManager.StringFormatScoreString(value.ToString(), 7);
		UIGameResultWindow resultWindow = ResultWindow.GetComponent<UIGameResultWindow>();
		resultWindow.SetStageGetCoin(value);
	}

	public void SetDistance(int value)
	{
		StepLabel.text = GameManager.StringFormatScoreString(value.ToString(), 7);
		UIGameResultWindow resultWindow = ResultWindow.GetComponent<UIGameResultWindow>();
		resultWindow.SetStageRun(value);
	}

	public void onPauseHandler()
	{
		PauseGame();
	}

	public void PauseGame()
	{
		// Pausing does nothing unless a run is in progress.
		if (GameAttribute.gameAttribute.isPlaying)
		{
			GameAttribute.gameAttribute.Pause(true);
			pauseWindow.SetActive(true);
		}
	}

	public void onResumeHandler()
	{
		GameAttribute.gameAttribute.Pause(false);
		pauseWindow.SetActive(false);
	}

	public void onMenuHandler()
	{
		// Unpauses first, then tells listeners the run is ending before the scene changes.
		GameAttribute.gameAttribute.Pause(false);
		Events evt = new Events(Events.EXIT_PLAY_GAME_EVENT);
		EventManager.instance.dispatchEvent(evt);
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.STANDBY_SCENE_NAME);
		pauseWindow.SetActive(false);
	}

	public void onExitHandler()
	{
		GameManager.ExitGame();
	}

	public void onGetCoinHandler(Events evt)
	{
		// The coin argument is unboxed as a float, so it has to be dispatched as a boxed float.
		SetGold((float)evt.arguments["coin"]);
	}

	public void SetResult(MissionData md)
	{
		UIGameResultWindow resultWindow = ResultWindow.GetComponent<UIGameResultWindow>();
		resultWindow.SetMissionInfo(md);
	}

	public void ShowProWindow()
	{
		// Hides the pause button while the window is up, then pauses play.
		PauseBtn.gameObject.SetActive(false);
		GameAttribute.gameAttribute.Pause(true);
		ProWindow.gameObject.SetActive(true);
	}
}
