/*
 * Heart display with a life-regeneration countdown, driven by GameManager events. COUNT_TIME_EVENT
 * updates the timer text on each tick. COUNT_TIME_COMPLETE_EVENT re-applies the life count and
 * redraws the hearts. Once lives reach TotalHearts, it also hides the timer and slides the bar
 * back to x = -230. SetHeart fills one icon per life and slides the bar to x = -345 to show the
 * timer when lives are below or above the cap.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeartBar : MonoBehaviour {

    public UILabel TimeLabel;
    public int TotalHearts = 5;
    public List<UISprite> HeartIcoList = new List<UISprite>();
	// Use this for initialization
	void Awake () {
        TimeLabel.text = GameManager.FormatTime(GameManager.GetCurrentCountTime());
        TimeLabel.gameObject.SetActive(false);
	}
    void Start()
    {
        EventManager.instance.addEventListener(Events.COUNT_TIME_EVENT, gameObject, "onPlayLifeCountTimeEvent");
        EventManager.instance.addEventListener(Events.COUNT_TIME_COMPLETE_EVENT, gameObject, "onPlayLifeCountTimeCompleteEvent");
    }
    public void onPlayLifeCountTimeEvent(Events evt)
    {
        int second = (int)evt.arguments["countTime"];
        TimeLabel.text = GameManager.FormatTime(second);
    }
    public void onPlayLifeCountTimeCompleteEvent(Events evt)
    {
        GameManager.SetPlayLife(GameManager.PlayLife);
        SetHeart(GameManager.PlayLife);
        int second = (int)evt.arguments["countTime"];
        TimeLabel.text = GameManager.FormatTime(second);
        if (GameManager.PlayLife >= TotalHearts)
        {
            TimeLabel.gameObject.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash("x", -230f, "time", 0.55f, "islocal", true));
        }
    }
   public void SetHeart(int hearts)
    {
        // HeartIcoList must hold at least TotalHearts sprites; lives beyond the cap fill no extra
        // icons.
        for (int i = 0; i < TotalHearts; i++)
        {
            UISprite heart = HeartIcoList[i];
            if (i < hearts)
            {
                heart.fillAmount = 1f; 
            }
            else
            {
                heart.fillAmount = 0f;
            }
        }
        if (hearts < TotalHearts)
        {
            TimeLabel.gameObject.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("x", -345f, "time", 0.55f, "islocal", true));
        }
        else if (hearts > TotalHearts)
        {
            TimeLabel.gameObject.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("x", -345f, "time", 0.55f, "islocal", true));
            // Above the cap the timer label shows the surplus instead, e.g. 7 lives with 5 hearts
            // gives "+2".
            TimeLabel.text = "+" + (GameManager.PlayLife - TotalHearts).ToString();
        }
    }
}
