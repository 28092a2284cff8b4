/*
 * Horizontal value bar that applies its two colours on Start and scales the foreground bar's x to
 * value / MaxValue, e.g. 30 of 120 gives 0.25.
 */
using UnityEngine;

public class UIValueBar : MonoBehaviour {
    
    float currentValue;
    public float MaxValue;
    public Color BgColor;
    public Color HBgColor;
    
    public UISprite Hbar;
    public UISprite BGBar;
    // Use this for initialization
	void Start () {
        Hbar.color = HBgColor;
        BGBar.color = BgColor;
	}
    public void SetValue(float value)
    {
        currentValue = value;
        Hbar.transform.localScale = new Vector3(currentValue / MaxValue, Hbar.transform.localScale.y, Hbar.transform.localScale.z);
    }
}
