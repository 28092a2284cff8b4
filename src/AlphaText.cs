using UnityEngine;

public class AlphaText : MonoBehaviour {

	public float speedFade;
	float count = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		count += speedFade * Time.deltaTime;
		// Alpha swings between -0.5 and 0.5. With speedFade 1, one cycle takes about 6.28 seconds.
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, Mathf.Sin(count)* 0.5f);
	}
}
