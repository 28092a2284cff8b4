/*
 * Runs the title screen: it plays the title music, keeps the help and about panels hidden until
 * their buttons open them, and wires the start, close, more and sound controls. Start removes all
 * handlers and loads the standby scene after one second, while the sound toggle sets the global
 * volume and stores the choice in GameManager.IsSoundOn.
 */
using UnityEngine;

public class TitleSceneGUIReciver : BasicSceneGUIReciver {
	
	public UIButton StartBtn;
	public UIButton AboutBtn;
	public UIButton HelpBtn;
	
	public UIButton CloseBtn;
	public UIButton MoreBtn;
	
	public UIToggle SoundBtn;
	
	public GameObject UIHelp;
	public GameObject UIAbout;

	void Start () {

		AudioController.Play("TitleScene");
		
		UIHelp.SetActive(false);
		UIAbout.SetActive(false);
		
		EventDelegate.Add(StartBtn.onClick, onStartClickHandler);
		EventDelegate.Add(AboutBtn.onClick, onAboutClickHandler);
		EventDelegate.Add(HelpBtn.onClick, onHelpClickHandler);
		
		EventDelegate.Add(CloseBtn.onClick, onCloseClickHandler);
		EventDelegate.Add(MoreBtn.onClick, onMoreClickHandler);

		EventDelegate.Add(SoundBtn.onChange, onChangeSoundHandler);
		SoundBtn.value = GameManager.IsSoundOn;

	}
	
	void  RemoveAllEventDelegate (){
		EventDelegate.Remove(StartBtn.onClick, onStartClickHandler);
		EventDelegate.Remove(AboutBtn.onClick, onAboutClickHandler);
		EventDelegate.Remove(HelpBtn.onClick, onHelpClickHandler);
		
		EventDelegate.Remove(CloseBtn.onClick, onCloseClickHandler);
		EventDelegate.Remove(MoreBtn.onClick, onMoreClickHandler);
		
		EventDelegate.Remove(SoundBtn.onChange, onChangeSoundHandler);
	}

	public void onMoreClickHandler(){
		AudioController.Play("ButtonClickSE");
		GameManager.MoreGames();
	}

	public void onStartClickHandler(){
		AudioController.Play("StartButtonSE");
		// Handlers are removed first so no button reacts during the one-second delay; Invoke finds
		// DelayLoadStandbyScene by name.
		RemoveAllEventDelegate();
		
		Invoke("DelayLoadStandbyScene",1);
	}
	
	public void onAboutClickHandler(){
		AudioController.Play("ButtonClickSE");
		UIAbout.SetActive(true);
	}
	
	public void onHelpClickHandler(){
		AudioController.Play("ButtonClickSE");
		UIHelp.SetActive(true);
	}
	
	
	public void onCloseClickHandler(){
		AudioController.Play("ButtonClickSE");
		GameManager.ExitGame();
	}
	
	public void onChangeSoundHandler() {
		// Off sets the volume to 0.01 rather than 0, and on restores full volume 1.
		if (!UIToggle.current.value) {
			AudioController.SetGlobalVolume(0.01f);
		} else {
			AudioController.SetGlobalVolume(1f);
		}
		GameManager.IsSoundOn = UIToggle.current.value;
	}

}
