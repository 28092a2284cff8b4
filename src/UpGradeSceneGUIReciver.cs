/*
 * Runs the upgrade screen: it fills the skill bar, sends upgrade requests to GameManager together
 * with this object, and handles the Hashtable result in onUpgradeSkillComplete.
 */
using UnityEngine;
using System.Collections;

public class UpGradeSceneGUIReciver : BasicSceneGUIReciver {

	public UIButton BackBtn;
	public UILabel GoldLabel;

    public UISkillItemBar skillItemBar;

	// Use this for initialization
	void  Start () {
	
		GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(),7);
		EventDelegate.Add(BackBtn.onClick, onBackClickHandler);
		
        skillItemBar.EventTarget = gameObject ;
        skillItemBar.AddItems(GameManager.skillManager.data);

	}
	
	public void onBackClickHandler(){
		AudioController.Play("CancelSE");
		DelayLoadStandbyScene();
	}
	
	public void  onUpgrade(int index){
        GameManager.UpgradeSkill(index, gameObject);
	}

    /// <summary>
    /// Expects the keys statue, reason, skillData and index. Success plays a sound, refreshes coins
    /// and redraws that skill item; only the not-enough-money failure shows a message, and other
    /// failures show nothing.
    /// </summary>
    public void onUpgradeSkillComplete(Hashtable data)
    {
        BillingType statue = (BillingType) data["statue"];
        BillingFailReason reason = (BillingFailReason)data["reason"];
        SkillData skillData = (SkillData)data["skillData"];
        if (statue == BillingType.Success)
        {
            AudioController.Play("LevelUpSE");
            GoldLabel.text = GameManager.StringFormatScoreString(GameManager.TotalCoins.ToString(), 7);
            skillItemBar.ResetSkillItemData((int)data["index"], skillData);
           
        }
        else if (reason == BillingFailReason.NoEnoughtMoney)
        {
            UIMsgBox box = GameManager.AddMsgBox();
            box.SetContent("金币不够");
        }
    }
}
