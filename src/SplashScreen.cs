/*
 * Waits two seconds after Start, then loads the scene named in NextScene through the
 * SMGameEnvironment scene manager.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

    public string NextScene;

    void Start()
    {
        StartCoroutine("LoadNext");
    }

    IEnumerator LoadNext()
    {
        yield return new WaitForSeconds(2);
        SMGameEnvironment.Instance.SceneManager.LoadLevel(NextScene);

    }

	// Update is called once per frame
	void Update () {
	
	}
}
