/*
 * Shows a level as a fill of six steps; level 3 fills half the bar.
 */
using UnityEngine;

public class UISkillLevelBar : MonoBehaviour {

    public UISprite LevelBarSprite;
    int levelNum = 6;
    public void SetLevel(int level)
    {
        LevelBarSprite.fillAmount = (float)level/levelNum;
    }
}
