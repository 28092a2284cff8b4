/*
 * End-of-stage result screen. Callers fill in the coin, distance and mission labels, and the two
 * buttons either leave to the standby scene or replay the stage.
 */
using UnityEngine;

public class UIGameResultWindow : MonoBehaviour {

    public UILabel StageGetCoinLabel;
    public UILabel StageRunLabel;
    public UIButton BackBtn;
    public UIButton PlayBtn;
    public UILabel MissionNameLabel;
    public UILabel MissionPrideLabel;
    public UISprite GetPrideSprite;
	// Use this for initialization
	void Start () {
        EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
        EventDelegate.Add(PlayBtn.onClick, onPlayClickHandler);
	}
    public void SetStageGetCoin(float value)
    {
        StageGetCoinLabel.text = GameManager.StringFormatScoreString(value.ToString(),5);
    }
    public void SetStageRun(float value)
    {
        StageRunLabel.text = GameManager.StringFormatScoreString(value.ToString(),5);
    }

    /// <summary>
    /// Broadcasts EXIT_PLAY_GAME_EVENT to listeners before switching to the standby scene.
    /// </summary>
    public void onBackClickHandler()
    {
        Events evt = new Events(Events.EXIT_PLAY_GAME_EVENT);
        EventManager.instance.dispatchEvent(evt);
        SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.STANDBY_SCENE_NAME);
    }
    public void onPlayClickHandler()
    {
        // Replaying costs one life. The scene name is GAME_SCENE_NAME with the stage index
        // appended, e.g. stage 2 loads GAME_SCENE_NAME + "2". With no lives left nothing loads and
        // only a debug line is written.
        if (GameManager.PlayLife > 0)
        {
            int currentLife = GameManager.PlayLife - 1;
            GameManager.SetPlayLife(currentLife);
            SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.GAME_SCENE_NAME + GameManager.StageIndex);
        }
        else
        {
            Debug.Log("not enought heart");
        }
    }
    public void SetMissionInfo(MissionData missiondata)
    {
        MissionNameLabel.text = missiondata.name;
        if (missiondata.IsSuccess)
        {
            // Only a Gold reward gets a currency word; other price types show just the number
            // after the reward prefix.
            string priceType = string.Empty;
            if (missiondata.missionPriceType == MissionPriceType.Gold)
            {
                priceType = "金币";
            }
            MissionPrideLabel.text = "奖励" + missiondata.Pride + priceType;
            GetPrideSprite.gameObject.SetActive(true);
        }
        else
        {
            MissionPrideLabel.text = "未完成任务";
            GetPrideSprite.gameObject.SetActive(false);
        }
    }
}
