/*
 * Shared fields for item bars: a message target, an item parent and the item prefab.
 */
using UnityEngine;

public class UIBarBasic : MonoBehaviour {
    [HideInInspector] public GameObject EventTarget;
    public GameObject ItemContainer;
    public GameObject ItemPrefab;

}
