/*
 * Crossfades a character between an idle and a select animation. SetSelect switches to the select
 * clip and returns to idle 0.1 s before that clip ends. ani is fetched in Start, so SetSelect must
 * not run before Start.
 */
using UnityEngine;

public class CharacterSelecController : MonoBehaviour
{
	public string Idle;

	public string Select;

	private Animation ani;

	private CharacterSelect characterSelectStatue;

	private void Start()
	{
		ani = GetComponent<Animation>();
	}

	private void Update()
	{
		if (characterSelectStatue == CharacterSelect.Idle)
		{
			// The crossfade is applied again every frame for the current state.
			ani.CrossFade(Idle);
		}
		else if (characterSelectStatue == CharacterSelect.Select)
		{
			ani.CrossFade(Select);
		}
	}

	public void SetSelect()
	{
		characterSelectStatue = CharacterSelect.Select;
		Invoke("SetSelectEnd", ani[Select].length - 0.1f);
	}

	private void SetSelectEnd()
	{
		characterSelectStatue = CharacterSelect.Idle;
	}
}
