/*
 * In Awake, installs the SDK wrapper chosen by sdkType into the shared AppContext and initializes
 * it. The liantong choice installs none. Awake runs before any Start method, so the wrapper is in
 * place by then.
 */
using UnityEngine;

public class SDKEnter : BaseMonoBehaviour {
    public SDKType sdkType = SDKType.ydmm;
	// Use this for initialization
    public override void Awake()
    {
        base.Awake();
        switch (sdkType)
        {
            case SDKType.ydmm:
                AppContext.me.Sdk = new yidongmmCall();
                AppContext.me.Sdk.initSDK();
                break;
            case SDKType.dianxin:
                AppContext.me.Sdk = new EgameCall();
                AppContext.me.Sdk.initSDK();

                break;
            case SDKType.liantong:
                break;
        }
    }
    public override void Start()
	{
	}
	
}
