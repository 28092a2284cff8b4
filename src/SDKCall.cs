/*
 * Base class for the payment SDK wrappers. Subclasses reach the platform through callSdkApi, which
 * calls a named static method on one fixed Java class.
 */
using UnityEngine;

public abstract class SDKCall {

	private const string UCSDK_JAVA_CLASS = "com.gamedev.ghostparty.GameSdk"; 

    internal abstract void initSDK();

	internal abstract void Pay(string name, int count);

	internal abstract void Pay(string paycode);



    public string payItemName = string.Empty;

	public void callSdkApi(string apiName, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass (UCSDK_JAVA_CLASS))
		{
            jc.CallStatic(apiName, args);
		}
	}
}
