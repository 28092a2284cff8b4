/*
 * Shows one character card with its name, three stat labels with value bars, price, lock state and
 * a live model view, and passes button clicks to EventTarget. A filler calls the setters,
 * SetRenderTexture and SetMoudle. The render texture is shared by the container's camera and
 * CharacterImage, so the model placed under that container can appear in the card. Select and
 * unlock clicks send ChangeCharacter or BuyCharacter with index by SendMessage.
 */
using UnityEngine;

public class UICharacterInfo : MonoBehaviour
{
    /// <summary>
    /// Position of this card in its list, sent as the message argument on both clicks.
    /// </summary>
    public int index;
    public UILabel CharacterNameLabel;
    public UILabel SpeedLabel;
    public UIValueBar SpeedBar;
    public UILabel GravityLabel;
    public UIValueBar GravityBar;
    public UILabel JumpLabel;
    public UIValueBar JumpValueBar;
    public UILabel PriceLabel;
    public UISprite LockSprite;
    public UIButton SelectBtn;
    public UIButton UnLockBtn;
    /// <summary>
    /// Holds the instantiated model, not the loaded asset; it stays null until SetMoudle runs, and
    /// the select handler needs it.
    /// </summary>
    GameObject CharacterModlePrefab;
    public GameObject CharacterContainer;
    public UITexture CharacterImage;
    public bool IsSelected;
    /// <summary>
    /// False while the card is locked, because SetLock stores the inverse of its argument here.
    /// </summary>
    public bool IsBuy;
    public GameObject EventTarget;
    public void SetRenderTexture(string path)
    {
        RenderTexture CharacterImageTexture =  (RenderTexture)Resources.Load(path);
        Camera camera = CharacterContainer.GetComponent<Camera>();
        camera.targetTexture = CharacterImageTexture;
       
        CharacterImage.mainTexture = CharacterImageTexture;
    }
    public void SetMoudle(string path)
    {
        GameObject prefab = (GameObject)Resources.Load(path);
        CharacterModlePrefab = GameObject.Instantiate(prefab);
        CharacterModlePrefab.transform.parent = CharacterContainer.transform;
        CharacterModlePrefab.transform.localPosition = new Vector3(-0.6396075f, -1.2f, 1.958859f);
    }
    public void SetLock(bool value)
    {
        IsBuy = !value;
        LockSprite.gameObject.SetActive(value);
        UnLockBtn.gameObject.SetActive(value);
        SelectBtn.gameObject.SetActive(!value);
    }
    public void SetSelect(bool value)
    {
        IsSelected = value;
        SelectBtn.gameObject.SetActive(!value);
    }
    public void SetName(string value)
    {
        this.CharacterNameLabel.text = value;
    }
    public void SetSpeed(string value)
    {
        this.SpeedLabel.text = "速度：" + value;
        // The same text is parsed for the bar, so value must be a number float.Parse accepts; for
        // example "5" sets the bar to 5.
        this.SpeedBar.SetValue(float.Parse(value));
    }
    public void SetGravity(string value)
    {
        this.GravityLabel.text = "浮空：" + value;
        this.GravityBar.SetValue(float.Parse(value));
    }
    public void SetJump(string value)
    {
        this.JumpLabel.text = "跳跃：" + value;
        this.JumpValueBar.SetValue(float.Parse(value));
    }

    public void SetPrice(string value)
    {
        this.PriceLabel.text = value;
    }
    // Use this for initialization
    void Start () {
        EventDelegate.Add(SelectBtn.onClick, onChangeCharacterClickHandler);
        EventDelegate.Add(UnLockBtn.onClick, onBuyCharacterClickHandler);
    }
	public void onChangeCharacterClickHandler()
    {
        // Needs a CharacterSelecController on the model root that SetMoudle created.
        CharacterSelecController csc =CharacterModlePrefab.GetComponent<CharacterSelecController>();
        csc.SetSelect();
        this.EventTarget.SendMessage("ChangeCharacter", index);
    }
    public void onBuyCharacterClickHandler()
    {
        this.EventTarget.SendMessage("BuyCharacter", index);
    }
}
