/*
 * Prompt to buy the full version while the game is paused. Cancel unpauses and returns to the
 * standby scene. OK starts an SDK payment whose result arrives as ON_BUY_STATUE_EVENT. A "SUCCESS"
 * status shows a congratulation box, unlocks the pro version and hides this prompt, and the game
 * unpauses only when that box's OK is pressed.
 */
using UnityEngine;

public class UIGameProWin : MonoBehaviour {

    public UIButton CancelBtn;
    public UIButton OkBtn;
	// Use this for initialization
	void Start () {
        EventDelegate.Add(CancelBtn.onClick, onCancelHandler);
        EventDelegate.Add(OkBtn.onClick, onOkHandler);
        EventManager.instance.addEventListener(Events.ON_BUY_STATUE_EVENT, gameObject, "onGetProVersionComplete");
	}
    void onCancelHandler()
    {
        GameAttribute.gameAttribute.Pause(false);
        SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.STANDBY_SCENE_NAME);
    }
    void onOkHandler()
    {
        AppContext.me.Sdk.Pay("正版激活",1);
    }
    void MsgOK()
    {
        GameAttribute.gameAttribute.Pause(false);
    }
    void onGetProVersionComplete(Events evt)
    {
        string PayStatue = (string)evt.arguments["statue"];
        if (PayStatue == "SUCCESS")
        {
            UIMsgBox MsgBox = GameManager.AddMsgBox();
            MsgBox.SetButtonType(MsgBoxType.Single);
            MsgBox.SetContent("恭喜您获得超级大礼包");
            MsgBox.DoOkAction = MsgOK;
            GameManager.SetProVersion();
            gameObject.SetActive(false);
        }
        else
        {
            // Any other status only shows a failure box, leaving the game paused and the prompt
            // open.
            UIMsgBox MsgBox = GameManager.AddMsgBox();
            MsgBox.SetButtonType(MsgBoxType.Single);
            MsgBox.SetContent("获取失败");
        }

    }
}
