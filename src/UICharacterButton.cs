/*
 * One character button: a background sprite, a selection toggle, and a lock icon shown while the
 * character is not bought.
 */
using UnityEngine;

public class UICharacterButton : MonoBehaviour {

    public int index;
    public UISprite BgSprite;
    public UIToggle SelectToggle;
    public UISprite LockSprite;

    public void SetBg(string name) {
        BgSprite.spriteName = name;
		// Sizes the sprite to the atlas entry's own width and height.
		BgSprite.width = BgSprite.GetAtlasSprite().width;
		BgSprite.height = BgSprite.GetAtlasSprite().height;
    }

    public void SetSelect(bool active) {
        SelectToggle.value = active;
    }

    public void SetBuy(bool active) {
        LockSprite.gameObject.SetActive(!active);
    }

}
