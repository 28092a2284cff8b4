/*
 * Fills an NGUI popup list with the names of the localization language assets and selects the
 * current language. Later changes to the selection are written back to
 * Localization.currentLanguage.
 */
using UnityEngine;

/// <summary>
/// This script makes it possible to select the desired language.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		if (Localization.instance != null
			&& Localization.instance.languages != null
			&& Localization.instance.languages.Length > 0)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				// Null language assets are skipped, so a list position may not match the index in
				// the languages array.
				if (asset != null) mList.items.Add(asset.name);
			}
			mList.value = Localization.instance.currentLanguage;
		}
    
		EventDelegate.Add(mList.onChange, OnChange);
	}
 
	void OnChange()
	{
		if (Localization.instance != null)
			Localization.instance.currentLanguage = UIPopupList.current.value;
	}
}
