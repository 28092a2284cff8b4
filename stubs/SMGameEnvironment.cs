// Stand-in for the SM scene manager (SMGameEnvironment and its SceneManager): screens and levels
// load through Application, which records them.
using UnityEngine;

public class SMGameEnvironment
{
    public static SMGameEnvironment Instance { get; } = new SMGameEnvironment();

    public SMSceneManager SceneManager { get; } = new SMSceneManager();
}

public class SMSceneManager
{
    public void LoadScreen(string screenName) => Application.LoadLevel(screenName);

    public void LoadLevel(string levelName) => Application.LoadLevel(levelName);
}
