using UnityEngine;

public class MissionSceneManager : MonoBehaviour {

    public MissionSceneGUIReciver gui;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
