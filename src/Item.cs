using UnityEngine;

/// <summary>
/// A coin or obstacle on the track; moving ones advance toward the player once used.
/// </summary>
public class Item : MonoBehaviour
{
	public enum TypeItem
	{
		None,
		Moving_Obstacle,
		MovingAndRoll
	}

	public TypeItem typeItem;

	public ItemRotate itemRotate;

	private float speedMove = 5f;

	private bool isMoving;

	private Vector3 startPosition;

	public void UseMovingItem()
	{
		startPosition = transform.localPosition;
		isMoving = true;
	}

	void Update()
	{
		if (isMoving)
		{
			transform.localPosition = transform.localPosition - new Vector3(0, 0, speedMove * Time.deltaTime);
		}
	}

	public void Reset()
	{
		if (isMoving)
		{
			transform.localPosition = startPosition;
		}
		isMoving = false;
	}
}
