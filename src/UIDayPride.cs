/*
 * Daily reward panel that hides itself on Awake and builds a fixed table of seven gold and life
 * rewards. Start wires the claim button and activates the marker buttons up to
 * GameManager.PrevDayPrideIndex. Claiming advances that index and grants the reward at the new
 * index. It then records the claim time, invokes the optional callback, saves, and destroys the
 * panel two seconds later. Show makes the panel visible again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIDayPride : MonoBehaviour {
    public delegate void OnGetDayPrideCallback();
    public OnGetDayPrideCallback GetDayPridecallback;
    public UIButton GetPrideButton;
    public List<GameObject> Btns = new List<GameObject>();
    public List<DayPrideData> DayPrideDatas = new List<DayPrideData>();
	// Use this for initialization
	void Awake () {
        gameObject.SetActive(false);
        init();
	}
    /// <summary>
    /// List position is the day index used by getPrideHandler, so order matters; e.g. index 1
    /// grants 5 lives.
    /// </summary>
    void init()
    {
        DayPrideData data = new DayPrideData();
        data.prideGold = 1000;
        data.prideLife = 0;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 5;
        data.prideGold = 0;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 0;
        data.prideGold = 2000;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 10;
        data.prideGold = 0;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 0;
        data.prideGold = 3000;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 15;
        data.prideGold = 0;
        DayPrideDatas.Add(data);

        data = new DayPrideData();
        data.prideLife = 10;
        data.prideGold = 1000;
        DayPrideDatas.Add(data);
    }


	// Use this for initialization
	void Start () {
        EventDelegate.Add(GetPrideButton.onClick, getPrideHandler);
        for(int i=0;i<Btns.Count;i++){
            if (i <= GameManager.PrevDayPrideIndex)
            {
                Btns[i].SetActive(true);
            }
            else
            {
                Btns[i].SetActive(false);
            }
        }
	}
    void getPrideHandler()
    {
        // Incremented before the lookup, so the reward granted is the one after the last claimed
        // index; e.g. going from 2 to 3 grants 10 lives.
        GameManager.PrevDayPrideIndex ++;
        DayPrideData data = DayPrideDatas[GameManager.PrevDayPrideIndex];
        GameManager.SetTotalCoins(data.prideGold);
        GameManager.SetPlayLife(GameManager.PlayLife + data.prideLife);
        Btns[GameManager.PrevDayPrideIndex].SetActive(true);
        GameManager.PrevGetPrideDate = DateTime.Now;
        if (GetDayPridecallback != null)
        {
            GetDayPridecallback();//回调
        }
        GameManager.saveManager.SaveData();
        // Removing the handler stops a second claim during the two seconds before the panel is
        // destroyed.
        EventDelegate.Remove(GetPrideButton.onClick, getPrideHandler);
        GameObject.Destroy(gameObject, 2);
    }
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
