/*
 * Creates one AppContext on a new GameObject the first time it is requested, keeps it across scene
 * loads, and holds the active SDK wrapper.
 */
using UnityEngine;

public class AppContext : BaseMonoBehaviour
{
    public SDKCall Sdk;

	public static GameObject		container;
	public static AppContext       _me;
	public static AppContext me {
		get {
			if (!_me) {	
				container = new GameObject ();
				container.name = "AppContext";
                _me = container.AddComponent<AppContext>();
                DontDestroyOnLoad(_me);
			}
			return _me;
		}
    }
}
