/*
 * Base window whose close button, wired on Start, simply deactivates the window's GameObject.
 */
using UnityEngine;

public class UIWindow : MonoBehaviour {

    public UIButton CloseBtn;

    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(CloseBtn.onClick, onCloseClickHandler);
    }
    public void onCloseClickHandler()
    {
        gameObject.SetActive(false);
    }
}
