using UnityEngine;

/// <summary>
/// The panel is hidden by moving it to x = 10000, not by deactivating it, so its references and
/// colliders stay live.
/// </summary>
public class EquipPropertyPanelUI : MonoBehaviour {

	private Equip AtEquip;
	/// <summary>
	/// The equip put audio.
	/// </summary>
	public AudioClip EquipPutAudio;
	/// <summary>
	/// The equip out audio.
	/// </summary>
	public AudioClip EquipOutAudio;
	/// <summary>
	/// 角色栏UI
	/// </summary>
	public CharacterPanelUI myC_PanelUI;
	/// <summary>
	/// The fit out UI.
	/// </summary>
	private EquipFitOutUI myFitOutUI;
	/// <summary>
	/// The warning window.
	/// </summary>
	public WarningWindowUI WarningWindow;
	/// <summary>
	/// The Back.
	/// </summary>
	public UISprite Back;
	/// <summary>
	/// The equip name.
	/// </summary>
	public UILabel EquipName;
	/// <summary>
	/// The equip type.
	/// </summary>
	public UILabel EquipType;
	/// <summary>
	/// The need grade.
	/// </summary>
	public UILabel NeedLevel;
	/// <summary>
	/// The icon.
	/// </summary>
	public UISprite Icon;
	/// <summary>
	/// The icon back.
	/// </summary>
	public UISprite IconBack;
	/// <summary>
	/// The sell price UI.
	/// </summary>
	public UILabel SellPriceUI;
	/// <summary>
	/// The fixed property title.
	/// </summary>
	public UILabel FixedPropertyTitle;
	/// <summary>
	/// The fixed property value.
	/// </summary>
	public UILabel FixedPropertyValue;
	/// <summary>
	/// The second property title.
	/// </summary>
	public UILabel SecondPropertyTitle;
	/// <summary>
	/// The second property value.
	/// </summary>
	public UILabel SecondPropertyValue;
	/// <summary>
	/// The explain.
	/// </summary>
	public UILabel Explain;
	/// <summary>
	/// The sell go.
	/// </summary>
	public GameObject SellGa;
	/// <summary>
	/// The fit out label.
	/// </summary>
	public UILabel FitOutLabel;
	public BoxCollider HideBack;
	public Transform myUIRoot;
	/// <summary>
	/// 人物栏属性
	/// </summary>
	private CharacterProperty myProperty;
	/// <summary>
	/// 人物栏背包
	/// </summary>
	private CharacterKnapsack myKnapsack;
	
	void Start(){
		myFitOutUI = GameObject.Find ("ControlScript").GetComponent<EquipFitOutUI>();
		myProperty = GameObject.Find ("_InitCharacter").GetComponent<CharacterProperty>();
		myKnapsack = GameObject.Find ("_InitCharacter").GetComponent<CharacterKnapsack>();
		this.gameObject.transform.localPosition = new Vector3(10000,0,0);
	}

	/// <summary>
	/// Shows the equip property panel.
	/// </summary>
	public void ShowEquipPropertyPanel(Equip myEquip){
		int addHeight = 0;
		AtEquip = myEquip;
		// The panel is parented to the item to sit 170 units beside it, then moved back under
		// myUIRoot at the end of this method.
		this.gameObject.transform.parent = myEquip.transform;
		this.gameObject.transform.localPosition = new Vector3 (170, 0, 0);
		Color tempColor = Color.white;
		switch(myEquip.EquipQuality){
		case EquipQualityEnum.White:
			tempColor = new Color(1.00f,1.00f,1.00f);
			break;
		case EquipQualityEnum.Blue:
			tempColor = new Color(0.19f,0.39f,1.00f);
			break;
		case EquipQualityEnum.PurPle:
			tempColor = new Color(0.58f,0.24f,1.00f);
			break;
		case EquipQualityEnum.Orange:
			tempColor = new Color(1.00f,0.62f,0.00f);
			break;
		case EquipQualityEnum.Red:
			tempColor = new Color(1.00f,0.00f,0.00f);
			break;
		}
		this.gameObject.transform.localPosition = new Vector3 (170, 0, 0);
		EquipName.text = myEquip.EquipName;
		EquipName.color = tempColor;
		string type = string.Empty;
		switch(myEquip.EquipType){
		case EquipTypeEnum.Weapon:
			type = "Weapon";
			break;
		case EquipTypeEnum.Jacket:
			type = "Jacket";
			break;
		case EquipTypeEnum.Pants:
			type = "Pants";
			break;
		case EquipTypeEnum.Shoes:
			type = "Shoes";
			break;
		case EquipTypeEnum.Wristband:
			type = "Wristband";
			break;
		case EquipTypeEnum.Necklace:
			type = "Necklace";
			break;
		}
		EquipType.text = "Equipment Type：" + type;
		NeedLevel.text = "Required Level：" + myEquip.EquipLevel;
		Icon.spriteName = myEquip.EquipSpriteIconName;
		IconBack.color = tempColor;
		SellPriceUI.text = "Selling price：" + myEquip.SellPrice;
		FixedPropertyTitle.color = tempColor;
		FixedPropertyValue.text = string.Empty;
		FixedPropertyValue.color = tempColor;
		// A fixed property marked as float is shown ×100 with two decimals and "%", e.g. 0.05 →
		// "5.00%".
		for(int i = 0; i < myEquip.EquipFixedPropertyName.Length; i++){
			FixedPropertyValue.text += myEquip.ConvertPropertyName(myEquip.EquipFixedPropertyName[i])+ "：";
			float tempValue = myEquip.EquipFixedPropertyValue[i];
			bool isFloat = myC_PanelUI.PropertyIsFloat(myEquip.EquipFixedPropertyName[i]);
			tempValue *= isFloat?100:1;
			FixedPropertyValue.text += tempValue.ToString(isFloat?"f2":"f0");
			if(isFloat){
				FixedPropertyValue.text += "%";
			}
			// No newline after the last line, so the label gains no blank trailing line.
			if(i != myEquip.EquipFixedPropertyName.Length - 1){
				FixedPropertyValue.text += '\n';
			}
		}
		// Only purple, orange and red items list secondary properties.
		if(myEquip.EquipQuality != EquipQualityEnum.White && myEquip.EquipQuality != EquipQualityEnum.Blue){
			SecondPropertyTitle.gameObject.SetActive(true);
			SecondPropertyTitle.color = tempColor;
			SecondPropertyValue.text = string.Empty;
			SecondPropertyValue.color = tempColor;
			int i;
			for(i = 0; i < myEquip.EquipSecondPropertyName.Length; i++){
				SecondPropertyValue.text += myEquip.ConvertPropertyName(myEquip.EquipSecondPropertyName[i])+ "：";
				float tempValue = myEquip.EquipSecondPropertyValue[i];
				bool isFloat = myC_PanelUI.PropertyIsFloat(myEquip.EquipSecondPropertyName[i]);
				tempValue *= isFloat?100:1;
				SecondPropertyValue.text += tempValue.ToString(isFloat?"f2":"f0");
				if(isFloat){
					SecondPropertyValue.text += "%";
				}
				if(i != myEquip.EquipSecondPropertyName.Length - 1){
					SecondPropertyValue.text += '\n';
				}
			}
			// Pads to five lines; each missing line adds 24 units, e.g. two properties → three
			// pads → 72.
			while(i++ < 5){
				SecondPropertyValue.text += '\n';
				addHeight += 24;
			}

		}else{
			SecondPropertyTitle.gameObject.SetActive(false);
			// Hiding the secondary block takes 150 units off the background.
			addHeight += 150;
		}
		Explain.text = myEquip.Explain;
		// Only weapons show their explanation; other types take 110 units off.
		if(myEquip.EquipType != EquipTypeEnum.Weapon){
			Explain.gameObject.SetActive(false);
			addHeight += 110;
		}else{
			Explain.gameObject.SetActive(true);
		}
		SellGa.gameObject.SetActive(!myEquip.IsFitOut);
		FitOutLabel.text = myEquip.IsFitOut?"Remove":"Equipment";
		// Height is 500 minus the space removed, e.g. a white jacket: 500 − 150 − 110 = 240.
		Back.SetDimensions (280, 500 - addHeight);
		this.gameObject.transform.parent = myUIRoot;
		// The hide collider matches the resized background.
		HideBack.size = new Vector3(Back.localSize.x,Back.localSize.y,0);
	}
	
	/// <summary>
	/// Equips or removes the shown equip.
	/// </summary>
	public void FitOutIsPutEquip(){

		// The knapsack record is reset to not worn before branching; only a successful equip sets
		// it back to true.
		myKnapsack.GetEquipItem (AtEquip.EquipType, AtEquip.EquipID).IsFitOut = false;
		if(!AtEquip.IsFitOut){
			// When the level is too low, the panel closes without equipping and the stat panel is
			// not refreshed.
			if(AtEquip.EquipLevel > myProperty.C_property.Level){
				WarningWindow.ShowWindow("Warning","insufficient Character level");
				this.gameObject.transform.localPosition = new Vector3(10000,0,0);
				return;
			}
			Camera.main.audio.PlayOneShot(EquipPutAudio);
			myFitOutUI.EquipFitOut(AtEquip);
			myKnapsack.GetEquipItem (AtEquip.EquipType, AtEquip.EquipID).IsFitOut = true;
		}else{
			Camera.main.audio.PlayOneShot(EquipOutAudio);
			myFitOutUI.EquipUnloadOut(AtEquip);
		}
		this.gameObject.transform.localPosition = new Vector3(10000,0,0);
		myC_PanelUI.UpdatePropertyUI ();
	}
	
	/// <summary>
	/// Sales the equip.
	/// </summary>
	public void SaleEquip(){
		// Gold is added before the item is deleted and destroyed; SellGa is hidden for worn items,
		// so only unworn items reach here.
		Messenger.Broadcast<int>("AddGold",AtEquip.SellPrice);
		myKnapsack.DelEquip (AtEquip.EquipType, AtEquip.EquipID);
		Destroy (AtEquip.gameObject);
		HideEquipPropertyPanel ();
	}

	/// <summary>
	/// Hides the equip property panel.
	/// </summary>
	public void HideEquipPropertyPanel(){
		this.gameObject.transform.localPosition = new Vector3(10000,0,0);
	}
}
