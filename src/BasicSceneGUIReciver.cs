/*
 * Base MonoBehaviour for scene GUI handlers. It gives subclasses protected helpers, and each
 * helper switches to one named scene through the SceneManager singleton. The helpers load straight
 * away and do no waiting of their own, so any delay is up to the caller.
 */
using CatLib;
using UnityEngine;

public class BasicSceneGUIReciver : MonoBehaviour
{
	protected void DelayLoadGameTitle()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.TITLE_SCENE_NAME);
	}

	protected void DelayLoadGameScene()
	{
		// Stops the standby music before entering play, so it does not keep running into the
		// stage.
		if (AudioController.IsPlaying("StandbyScene"))
		{
			AudioController.Stop("StandbyScene");
		}
		// The scene name is the base game scene name followed by the stage number; for stage 2 it
		// is GAME_SCENE_NAME with "2" appended.
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.GAME_SCENE_NAME + GameManager.StageIndex);
	}

	protected void DelayLoadStandbyScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.STANDBY_SCENE_NAME);
	}

	protected void DelayLoadCharacterScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.CHARACTER_SCENE_NAME);
	}

	protected void DelayLoadUpGradeScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.UPGRADE_SCENE_NAME);
	}

	protected void DelayLoadMissionScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.MISSION_SCENE_NAME);
	}

	protected void DelayLoadSelectStageScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.SELECT_STAGE_SCENE_NAME);
	}

	protected void DelayLoadShopScene()
	{
		SceneManager.Instance.LoadSceneWithName(SceneManager.Instance.SHOP_SCENE_NAME);
	}
}
