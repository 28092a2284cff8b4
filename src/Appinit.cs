/*
 * A click handler that tells the shared AppContext's SDK wrapper to initialize.
 */
using UnityEngine;
using LitJson;

public class Appinit :BaseMonoBehaviour{

    public void Click()
    {
        AppContext.me.Sdk.initSDK();
	}
	
}
