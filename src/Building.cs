/*
 * Tracks an active flag and build index; Reset clears the flag and detaches the object from its
 * parent.
 */
using UnityEngine;

public class Building : MonoBehaviour {

	[HideInInspector]
	public bool buildingActive;
	[HideInInspector]
	public int buildIndex;

    public static Building instance;

	// Use this for initialization
	void Start () {
        instance = this;
	}
	public void Reset(){
		buildingActive = false;
		transform.parent = null;
	}

}
