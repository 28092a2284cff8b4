/*
 * Drives the hub screen between the title and gameplay: it shows the current character's speed,
 * float and jump stats, coins and hearts, and routes each button to a scene load. Hearts are spent
 * to play: starting a game costs one, and the recovery timer runs only while fewer than five
 * remain. A daily reward panel opens once a full day has passed since the last claim, and its
 * callback refreshes coins and hearts.
 */
using UnityEngine;
using System.Collections;

public class StandbySceneGUIReciver : BasicSceneGUIReciver {
	
	public UIButton BackBtn;
	public UIButton PlayBtn;
	public UIButton CharacterBtn;
	public UIButton MissionBtn;
	public UIButton UpGradeBtn;
	
	public UIButton ShopBtn;
    public UIButton SelectStageBtn;
	
	public UIHeartBar heartBar;
	
	public UILabel GoldLabel;
	
	public UILabel CharacterNameLabel;
	
	public UILabel SpeedLabel;
	public UIValueBar SpeedUIValueBar;
	
	public UILabel JumpLoopLabel;
	public UIValueBar JumpLoopUIValueBar;
	
	public UILabel JumpValueLabel;
	public UIValueBar JumpValueUIValueBar;
	
	public UIButton AddButton1;
	public UIButton AddButton2;

    public UIDayPride uiDayPride;
	
	// Use this for initialization
	void  Start () {
	
		SpeedLabel.text = "速度：" + GameManager.GetCurrentCharacterData().MoveSpeed.ToString();
		SpeedUIValueBar.SetValue( GameManager.GetCurrentCharacterData().MoveSpeed );
		
		JumpLoopLabel.text = "浮空：" + GameManager.GetCurrentCharacterData().Gravity.ToString();
		JumpLoopUIValueBar.SetValue( GameManager.GetCurrentCharacterData().Gravity );
		
		JumpValueLabel.text = "跳跃：" + GameManager.GetCurrentCharacterData().JumpSpeed.ToString();
		JumpValueUIValueBar.SetValue( GameManager.GetCurrentCharacterData().JumpSpeed );
		
		CharacterNameLabel.text = GameManager.GetCurrentCharacterData().name;
		
		GoldLabel.text = GameManager.StringFormatScoreString(  GameManager.TotalCoins.ToString(),7);
		heartBar.SetHeart(GameManager.PlayLife);
		
		// Five hearts is the cap used here: below it the timer is started, and at or above it the
		// timer is stopped.
		if(GameManager.PlayLife < 5)
			GameManager.StartCountTime();
		else
			GameManager.StopCountTime();


		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		EventDelegate.Add(PlayBtn.onClick, onPlayGameClickHandler);
		EventDelegate.Add(CharacterBtn.onClick, onCharacterClickHandler);
		EventDelegate.Add(UpGradeBtn.onClick, onUpGradeClickHandler);
		EventDelegate.Add(MissionBtn.onClick, onMissionClickHandler);
        EventDelegate.Add(SelectStageBtn.onClick, onSelectStageClickHandler);
		
		EventDelegate.Add(ShopBtn.onClick, onShopClickHandler);
		// AddButton1 and AddButton2 share the shop handler with ShopBtn.
		EventDelegate.Add(AddButton1.onClick, onShopClickHandler);
		EventDelegate.Add(AddButton2.onClick, onShopClickHandler);

        // TimeSpan.Days counts whole days, so 23 hours 59 minutes gives 0 and no panel, while 24
        // hours or more gives at least 1.
        if ((System.DateTime.Now - GameManager.PrevGetPrideDate).Days > 0)
        {
            this.uiDayPride.Show();
        }
        // The callback repaints coins and hearts after a claim, because those labels were already
        // set above.
        this.uiDayPride.GetDayPridecallback += onGetDayPridecallback;

	}

    private void onGetDayPridecallback()
    {
        GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
        heartBar.SetHeart(GameManager.PlayLife);
    }
	
	/// <summary>
	/// Detaches every click handler added in Start, so no button can fire while the game scene is
	/// loading.
	/// </summary>
	void  RemoveAllEventDelegate () {
		EventDelegate.Remove(BackBtn.onClick, onBackClickHandler);
		EventDelegate.Remove(PlayBtn.onClick, onPlayGameClickHandler);
		EventDelegate.Remove(CharacterBtn.onClick, onCharacterClickHandler);
		EventDelegate.Remove(UpGradeBtn.onClick, onUpGradeClickHandler);
		EventDelegate.Remove(MissionBtn.onClick, onMissionClickHandler);
        EventDelegate.Remove(SelectStageBtn.onClick, onSelectStageClickHandler);
		
		EventDelegate.Remove(ShopBtn.onClick, onShopClickHandler);
		EventDelegate.Remove(AddButton1.onClick, onShopClickHandler);
		EventDelegate.Remove(AddButton2.onClick, onShopClickHandler);
	}
	
	public void onBackClickHandler(){
		AudioController.Play("CancelSE");
		DelayLoadGameTitle();
	}
    public void onSelectStageClickHandler()
    {
        AudioController.Play("ButtonClickSE");
        DelayLoadSelectStageScene();
    }
	
	public void onCharacterClickHandler(){
		AudioController.Play("ButtonClickSE");
		DelayLoadCharacterScene();
	}
	
	public void onUpGradeClickHandler(){
		AudioController.Play("ButtonClickSE");
		DelayLoadUpGradeScene();
	}
	
	public void onMissionClickHandler(){
		AudioController.Play("ButtonClickSE");
		DelayLoadMissionScene();
	}
	
	public void onShopClickHandler(){
		AudioController.Play("ButtonClickSE");
		DelayLoadShopScene();
	}
	
	public void onPlayGameClickHandler(){
		
        // Example: with 3 hearts the game starts and 2 are saved; with 0 only the message box
        // appears and no scene loads.
        if (GameManager.PlayLife > 0) {
			AudioController.Play("PlayButtonSE");
			int playLife = GameManager.PlayLife - 1;
			changePlayLife(playLife);
			
			// Disabling the button and removing all handlers keeps a second tap from spending
			// another heart during the 0.5 second wait.
			PlayBtn.isEnabled = false;
			
			RemoveAllEventDelegate();
			// Started by name, so the string must match the DelayLoadGame method.
			StartCoroutine("DelayLoadGame");
		
        } else {
		
			UIMsgBox box = GameManager.AddMsgBox();
			box.SetButtonType(MsgBoxType.Single);
            box.SetContent("红心不够");
			
		}
		
	}
	
	IEnumerator  DelayLoadGame () {
		yield return new WaitForSeconds(0.5f);
		DelayLoadGameScene();

	}
	
	private void BuyHeartAction(){
		DelayLoadShopScene();
	}

	/// <summary>
	/// Saves the new count and redraws the hearts; the timer stops only at five or more, which
	/// after spending one needs six or more beforehand.
	/// </summary>
	void  changePlayLife (int life) {
		GameManager.SetPlayLife(life);
		heartBar.SetHeart(life);
		if(life>=5) GameManager.StopCountTime();
	}
	
}
