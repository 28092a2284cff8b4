/*
 * Shows one skill row with its name, description, icon, level bar and upgrade price, and sends
 * onUpgrade with its index to EventTarget on click.
 */
using UnityEngine;

public class UISkillItem : MonoBehaviour {
	public UILabel SkillNameLabel;
	public UILabel DirectionsLabel;
	public UILabel GoldLabel;
	public UIButton UpGradeBtn;
	public UISkillLevelBar LVBar;
	public UISprite Ico;

	public UISprite MaxLevelIco;

	[HideInInspector]
	public int index;
	[HideInInspector]
	public GameObject EventTarget;
	// Use this for initialization
	void Awake () {
		// Awake runs when an active instance is created, so a SetNotAllowUpgrade call made
		// afterwards is not undone.
		MaxLevelIco.gameObject.SetActive (false);

	
	}
	void Start()
	{
		EventDelegate.Add (UpGradeBtn.onClick, onUpgradeClickHandler);
	}

    public void SetIco(string value)
    {
        Ico.spriteName = value;
    }

	public void SetSkillName(string value)
	{
		SkillNameLabel.text = value;
	}
	public void SetSkillDirections(string value)
	{
		DirectionsLabel.text = value;
	}
	public void SetSkillPrice(int value)
	{
		GoldLabel.text = value.ToString ();
	}
	public void SetSkillPrice(string value)
	{
		GoldLabel.text = value;
	}

	public void onUpgradeClickHandler()
	{
		EventTarget.SendMessage ("onUpgrade", index);
	}
	public void SetLevel(int level)
	{
		LVBar.SetLevel (level);
	}

	public void SetNotAllowUpgrade()
	{
		UpGradeBtn.gameObject.SetActive (false);
		// Hides the label's parent, which takes the whole price group with it, not just the text.
		GoldLabel.gameObject.transform.parent.gameObject.SetActive (false);
		MaxLevelIco.gameObject.SetActive (true);

	}
}
