/*
 * Loading progress bar that starts empty; SetPrecent sets its fill fraction, from 0 to 1.
 */
using UnityEngine;

public class UILoadingWindow : MonoBehaviour {

    public UISprite PrecentBar;
	// Use this for initialization
	void Start () {
        PrecentBar.fillAmount = 0;
	}
    public void SetPrecent(float value)
    {
        PrecentBar.fillAmount = value;
    }
}
