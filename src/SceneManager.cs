/*
 * Routes scene changes through one lazily created shared instance: LoadSceneWithName compares the
 * requested name with the public name fields, starts or stops the standby music to match, then
 * passes the name to the environment's scene manager to load.
 */
using UnityEngine;

public class SceneManager
{

	private static SceneManager _instance;

	public string SCREEN_SCENE_NAME = "ScreenScene";
	public string TITLE_SCENE_NAME = "TitleScene";
	public string STANDBY_SCENE_NAME = "StandByScene";
	public string GAME_SCENE_NAME = "GameScene";
	public string CHARACTER_SCENE_NAME = "CharacterScene";
	public string UPGRADE_SCENE_NAME = "UpGradeScene";
	public string MISSION_SCENE_NAME = "MissionScene";
	public string SELECT_STAGE_SCENE_NAME = "SelectStageScene";
	public string SHOP_SCENE_NAME = "ShopScene";

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static SceneManager Instance
	{
		get{ 
			// Created on first access; later calls return the same object.
			if(_instance == null)
			{
				_instance = new SceneManager();		
			}
			return _instance;
		}
	}

	public void LoadSceneWithName(string name)
	{
		// Only the title and standby names affect the music; any other scene leaves it as it is.
		if(name == TITLE_SCENE_NAME) {
			if(AudioController.IsPlaying("StandbyScene")){
				AudioController.Stop("StandbyScene");
			}
		} else {
			if(name == STANDBY_SCENE_NAME) {
				// Play is called only when the track is not already playing.
				if(!AudioController.IsPlaying("StandbyScene")){
					AudioController.Play("StandbyScene");
				}
			}
		}
		SMSceneManager scene = SMGameEnvironment.Instance.SceneManager;
		scene.LoadScreen(name);
	}
}
