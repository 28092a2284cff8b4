using UnityEngine;

/// <summary>
/// State of the run on the game scene.
/// </summary>
public class GameAttribute : MonoBehaviour
{
	public static GameAttribute gameAttribute;

	[HideInInspector]
	public bool isPlaying;

	void Awake()
	{
		gameAttribute = this;
	}

	void Start()
	{
		isPlaying = true;
	}

	/// <summary>
	/// Stops the run's clock, or starts it again.
	/// </summary>
	public void Pause(bool isPause)
	{
		Time.timeScale = isPause ? 0f : 1f;
	}
}
