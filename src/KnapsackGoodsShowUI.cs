using UnityEngine;

public class KnapsackGoodsShowUI : MonoBehaviour {

	/// <summary>
	/// The icon.
	/// </summary>
	public UISprite Icon;
	/// <summary>
	/// The fix out.
	/// </summary>
	public UISprite FixOut;
	/// <summary>
	/// The back.
	/// </summary>
	public UISprite Back;
	/// <summary>
	/// My equip.
	/// </summary>
	private Equip myEquip;
	/// <summary>
	/// The equip property panel UI.
	/// </summary>
	private EquipPropertyPanelUI myPropertyPanelUI;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		// Objects without Equip, such as the worn-slot copies, skip setup and do nothing on a
		// later ShowProperty call.
		if(GetComponent<Equip>() == null){
			return;
		}
		myEquip = GetComponent<Equip>();
		// The property panel is found by name, so the object must keep the name
		// "Equip_Property_Panel".
		myPropertyPanelUI = GameObject.Find ("Equip_Property_Panel").GetComponent<EquipPropertyPanelUI>();
		Icon.spriteName = myEquip.EquipSpriteIconName;
		Color tempColor = Color.white;
		// Quality colours match those in EquipPropertyPanelUI; change both together.
		switch(myEquip.EquipQuality){
		case EquipQualityEnum.White:
			tempColor = new Color (1.00f,1.00f,1.00f);
			break;
		case EquipQualityEnum.Blue:
			tempColor = new Color (0.19f,0.39f,1.00f);
			break;
		case EquipQualityEnum.PurPle:
			tempColor = new Color (0.58f,0.24f,1.00f);
			break;
		case EquipQualityEnum.Orange:
			tempColor = new Color (1.00f,0.62f,0.00f);
			break;
		case EquipQualityEnum.Red:
			tempColor = new Color (1.00f,0.00f,0.00f);
			break;
		}
		Back.color = tempColor;
	}

	/// <summary>
	/// 激活装备属性面板
	/// </summary>
	public void ShowProperty(){
		if(myEquip == null){
			return;
		}
		myPropertyPanelUI.ShowEquipPropertyPanel (myEquip);
	}
}
