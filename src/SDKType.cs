/*
 * Two payment SDK wrappers, each mapping shop item names to pay codes and sending pay requests
 * through callSdkApi. Before a request is sent, the item name is kept in payItemName for the
 * callback. The enum chooses which wrapper SDKEnter installs.
 */
using UnityEngine;

public class EgameCall :SDKCall {

    System.Collections.Generic.Dictionary<string,string> shopdict = new System.Collections.Generic.Dictionary<string, string>();

    public EgameCall() { 
        shopdict.Add("正版激活", "5012534");
        shopdict.Add("超级大礼包", "5012535");
        shopdict.Add("贺岁大礼包", "5012536");
    }
    /// <summary>
    /// Calls the current Unity Android activity directly instead of using callSdkApi. It passes the
    /// index, the string SDKCallBack and the given method name.
    /// </summary>
    public void DoBilling(string index, string  runtimeScriptMethod)
    {
        AndroidJavaClass juc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = juc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("doBillingForUnity", new object[] { index, "SDKCallBack", runtimeScriptMethod });
        
    }

    internal override void initSDK()
    {
        callSdkApi("initSDK", new object[] { string.Empty, string.Empty });
    }

    internal override void Pay(string paycode)
    {
        
    }
    /// <summary>
    /// payItemName is set only for a known name. An unknown name sends nothing and leaves the
    /// previous item name in place.
    /// </summary>
    internal override void Pay(string name, int count) {
        if (shopdict.ContainsKey(name))
        {
            payItemName = name;
            callSdkApi("pay", new object[] { shopdict[name], count });
        }
        else {
            Debug.LogError("找不到需要购买的商品");
            return;
        }
        
    }

    public class BillingResult
    {
        public const string NONE = "0";
        public const string SUCCESS = "1";
        public const string FAILED = "2";
        public const string CANCELLED = "3";
        
    }
}



public class yidongmmCall : SDKCall
{
    public string appid = "YOUR_APP_ID";
    public string appkey = "YOUR_APP_KEY";

    public yidongmmCall() {
        shopdict.Add("正版激活", "30000827634804");
        shopdict.Add("超级大礼包", "30000827634805");
        shopdict.Add("贺岁大礼包", "30000827634806");
    }

    /// <summary>
    /// Field initializers run before the constructor body, so this dictionary exists when the
    /// constructor above fills it, even though it is declared later.
    /// </summary>
    System.Collections.Generic.Dictionary<string,string> shopdict = new System.Collections.Generic.Dictionary<string,string>();
    internal override void initSDK()
    {
        callSdkApi("initSDK", new object[] {appid, appkey});
    }

    internal override void Pay(string paycode)
    {
        // Sends the caller's pay code directly with a count of one and leaves payItemName
        // unchanged.
        callSdkApi("pay", new object[] { paycode, 1 });
    }

    internal override void Pay(string name, int count) {
        if (shopdict.ContainsKey(name))
        {
            payItemName = name;
            callSdkApi("pay", new object[] { shopdict[name], count });
        }
        else {
            Debug.LogError("找不到需要购买的商品");
            return;
        }
        
    }
}

public enum SDKType
{
    ydmm,
    dianxin,
    liantong
}
