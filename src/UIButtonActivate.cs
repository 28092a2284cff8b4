using UnityEngine;

/// <summary>
/// When clicked, activates or deactivates the target game object, enabling or disabling the visibility of this and its child objects.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Target game object to activate.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// What to set the active state to when the button is clicked.
	/// </summary>

	public bool state = true;

	/// <summary>
	/// NGUI sends OnClick. This sets active to state instead of toggling, and does nothing without
	/// a target.
	/// </summary>
	void OnClick ()
	{
		if (target != null)
			NGUITools.SetActive(target, state);
	}
}
