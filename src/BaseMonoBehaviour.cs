using UnityEngine;

/// <summary>
/// Base of the game's own behaviours; the engine's messages are virtual so subclasses override them.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnApplicationQuit()
	{
	}
}
