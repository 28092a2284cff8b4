/*
 * On the first key press, plays the button sound once and loads the GamePlay scene half a second
 * later.
 */
using UnityEngine;

public class ControlScene : MonoBehaviour {

	public AudioClip sfxButton;
	bool oneshotSfx;

	// Update is called once per frame
	void Update () {

		if(Input.anyKeyDown && !oneshotSfx)
		{
			AudioSource.PlayClipAtPoint(sfxButton, Vector3.zero);
			Invoke("LoadScene", 0.5f);
			oneshotSfx = true;
		}
	}

	void LoadScene()
	{
		Application.LoadLevel("GamePlay");
	}
}
