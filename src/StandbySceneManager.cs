/*
 * On Start, loads the current character's standby prefab from Resources/Prefabs/Character. It
 * places the prefab under CharacterContainer at a fixed local position, turned 180 degrees about
 * the vertical axis.
 */
using UnityEngine;
public class StandbySceneManager : MonoBehaviour {
	public GameObject CharacterContainer;
	// Use this for initialization
	void Start () {
        addCharacter();
    
	}
    void addCharacter() { 
        GameObject character = (GameObject)Resources.Load("Prefabs/Character/" + GameManager.GetCurrentCharacterData().standByPrefab);
        GameObject go = (GameObject)GameObject.Instantiate(character);
        go.transform.parent = CharacterContainer.transform;
        go.transform.localPosition = new Vector3(0, -0.6f, 2.6f);
        go.transform.eulerAngles = new Vector3(0, 180, 0);
    }
}
