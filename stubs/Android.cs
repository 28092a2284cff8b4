// Stand-in for Android and the billing SDK's Java side, reached through Unity's AndroidJavaClass
// and AndroidJavaObject. The payment service is not rebuilt: AndroidBilling answers every call on
// the next frame, by a message to the named GameObject, and answers every payment unpaid.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className) { }

        public void Call(string methodName, params object[] args) => AndroidBilling.Service.Receive(methodName, args);

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public void CallStatic(string methodName, params object[] args) => AndroidBilling.Service.Receive(methodName, args);

        // The Unity player class's currentActivity.
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
    }
}

public class AndroidBilling
{
    public static AndroidBilling Service = new AndroidBilling();

    public readonly List<string> Requests = new List<string>();
    int orders;

    internal void Receive(string method, object[] args)
    {
        Requests.Add(method + "(" + string.Join(", ", args) + ")");
        switch (method)
        {
            case "initSDK": Reply("SDKCallBack", "InitReturn", "{}"); break;
            case "pay": Reply("SDKCallBack", "PayReturn", Answer((string)args[0])); break;
            case "doBillingForUnity": Reply((string)args[1], (string)args[2], Answer((string)args[0])); break;
            default: Debug.LogError("The SDK has no method " + method); break;
        }
    }

    string Answer(string itemid)
    {
        int status = Status(itemid);
        return JsonSerializer.Serialize(new { orderid = (++orders).ToString(), itemid, status, msg = status == 1 ? "paid" : "not paid" });
    }

    // 1 paid, -1 cancelled, -2 failed: this stand-in never takes a payment.
    protected virtual int Status(string itemid) => -1;

    static void Reply(string objectName, string method, string message) => Engine.NextFrame(() =>
    {
        var target = GameObject.Find(objectName);
        if (target == null) Debug.LogError("No GameObject " + objectName + " for " + method);
        else target.SendMessage(method, message);
    });
}
