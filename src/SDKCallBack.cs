/*
 * Handles SDK results passed as JSON strings. A finished init loads the Splash2 scene. A pay
 * result is turned into an ON_BUY_STATUE_EVENT that carries the item name and a status word.
 */
using UnityEngine;
using LitJson;

public class SDKCallBack :BaseMonoBehaviour {
    public UILabel info;
    public static int success = 1;
    public static int cancel = -1;
    public static int error = -2;
	public void InitReturn(string jsonstr)
	{
        Application.LoadLevel("Splash2");
	}

	public void PayReturn(string jsonstr)
	{
        SDKReturnData d = JsonMapper.ToObject<SDKReturnData>(jsonstr);
        Events evt = new Events(Events.ON_BUY_STATUE_EVENT);
        evt.arguments.Add("itemName", AppContext.me.Sdk.payItemName);
        // A status other than 1, -1 or -2 still dispatches the event, but with no statue argument.
        if (d.status == success)
        {
            evt.arguments.Add("statue", "SUCCESS");
        }
        else if (d.status == cancel) {
            evt.arguments.Add("statue", "CANCELLED");
        }
        else if (d.status == error) {
            evt.arguments.Add("statue", "FAILED");
        }

        EventManager.instance.dispatchEvent(evt);

	}

}
