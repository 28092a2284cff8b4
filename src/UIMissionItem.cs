/*
 * Shows one mission row with a title, reward text, progress label and bar, and a reward button
 * whose state follows success. Awake caches the TweenPosition, so the slide methods work right
 * after instantiation. Start hides the claimed sprite and hooks the button, and a click sends
 * onGetPrideHandler with index to EventTarget.
 */
using UnityEngine;

public class UIMissionItem : MonoBehaviour
{
    public int index;
    public GameObject EventTarget;
    public UILabel TitleLabel;
    public UILabel PrideLabel;
    public UILabel ProgerssLabel;
    public UIValueBar ProgressValueBar;
    public UIButton GetPrideBtn;
    public UISprite DisableBtn;
    public UISprite HadPrideBtn;
    public UIToggle PrideToggle;
    TweenPosition tween;
    void Awake()
    {
        tween = GetComponent<TweenPosition>();
    }
    // Use this for initialization
    void Start () {
        HadPrideBtn.gameObject.SetActive(false);
        EventDelegate.Add(GetPrideBtn.onClick, onGetPrideHandler);
    }

    void onGetPrideHandler()
    {
        // Switches the row to the claimed state: the other two buttons are hidden, the claimed
        // sprite is shown and the toggle is turned on.
        GetPrideBtn.gameObject.SetActive(false);
        DisableBtn.gameObject.SetActive(false);
        HadPrideBtn.gameObject.SetActive(true);
        PrideToggle.value = true;
        this.EventTarget.SendMessage("onGetPrideHandler", index);
    }

    public void SetTitle(string value)
    {
        this.TitleLabel.text = value;
    }

    public void SetPride(string value)
    {
        this.PrideLabel.text = value;
    }

    public void SetProgress(int progress,int max)
    {
        // For example, progress 3 and max 10 show 3/10; the bar's maximum is set before its value.
        this.ProgerssLabel.text = progress + "/" + max;
        this.ProgressValueBar.MaxValue = max;
        this.ProgressValueBar.SetValue(progress);
    }
    public void SetSuccess(bool success)
    {
        // Exactly one of the get and disabled buttons is shown, and the claimed sprite stays as
        // Start set it.
        if (success)
        {
            GetPrideBtn.gameObject.SetActive(true);
            DisableBtn.gameObject.SetActive(false);
            PrideToggle.value = true;
        }
        else
        {
            GetPrideBtn.gameObject.SetActive(false);
            DisableBtn.gameObject.SetActive(true);
            PrideToggle.value = false;
        }
    }

    /// <summary>
    /// 移除动画
    /// </summary>
    public void RemoveMotion()
    {
        // Slides from x = 0 to x = -768 at the row's current height.
        tween.from = new Vector3(0, gameObject.transform.localPosition.y, 0);
        tween.to = new Vector3(-768, gameObject.transform.localPosition.y, 0);
        tween.enabled = true;
        tween.Play();
    }

    public void OpenMotion()
    {
        tween.from = new Vector3(768, gameObject.transform.localPosition.y, 0);
        tween.to = new Vector3(0, gameObject.transform.localPosition.y, 0);
        tween.enabled = true;
        tween.Play();
    }
}
