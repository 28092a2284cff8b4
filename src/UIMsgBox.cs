/*
 * Modal message box with OK and Cancel buttons. Callers set the content, the button layout and
 * optional DoOkAction and DoCancelAction callbacks. Either button runs its action, if any, then
 * destroys the box.
 */
using UnityEngine;

public class UIMsgBox : MonoBehaviour {

    public static GameObject current;
    public UILabel ContentLabel;
    public UIButton OkButton;
    public UIButton CancelButton;
    public System.Action DoOkAction;
    public System.Action DoCancelAction;
    void Destory()
    {
        EventDelegate.Remove(OkButton.onClick, OkClickHandler);
        EventDelegate.Remove(CancelButton.onClick, CancelClickHandler);
    }
	void Start () {
        EventDelegate.Add(OkButton.onClick, OkClickHandler);
        EventDelegate.Add(CancelButton.onClick, CancelClickHandler);
	}
    public MsgBoxType msgboxType = MsgBoxType.Both;
    public void SetButtonType(MsgBoxType msgboxType)
    {
        // Single mode hides Cancel and centres OK horizontally, keeping its height; any other type
        // leaves the layout as it is.
        if(msgboxType == MsgBoxType.Single){
            CancelButton.gameObject.SetActive(false);
            OkButton.gameObject.transform.localPosition = new Vector3(0,OkButton.gameObject.transform.localPosition.y,0);
        }
    }

    public void SetContent(string value)
    {
        ContentLabel.text = value;
    }
    public void OkClickHandler()
    {
        // The action runs before the box is destroyed, so it can still read this box.
        if (DoOkAction != null)
        {
            DoOkAction();
        }
        DestroyObject(gameObject);
    }
    public void CancelClickHandler()
    {
        if (DoCancelAction != null)
        {
            DoCancelAction();
        }
        DestroyObject(gameObject);
    }
}
