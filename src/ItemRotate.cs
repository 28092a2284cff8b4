using UnityEngine;

/// <summary>
/// Turns a coin about its upright axis once PlayCoin is called.
/// </summary>
public class ItemRotate : MonoBehaviour
{
	private float speedRotate = 180f;

	private bool isPlaying;

	public void PlayCoin()
	{
		isPlaying = true;
	}

	void Update()
	{
		if (isPlaying)
		{
			transform.eulerAngles = transform.eulerAngles + new Vector3(0, speedRotate * Time.deltaTime, 0);
		}
	}
}
