using UnityEngine;

/// <summary>
/// One equip's data: a knapsack record, a knapsack item or a worn copy.
/// </summary>
public class Equip : MonoBehaviour {

	public int EquipID;
	public string EquipName;
	public EquipTypeEnum EquipType;
	public EquipQualityEnum EquipQuality;
	/// <summary>
	/// 需要等级
	/// </summary>
	public int EquipLevel;
	public string EquipSpriteIconName;
	public int SellPrice;
	/// <summary>
	/// 固定属性: BasePropertyEnum or SecondPropertyEnum names, each with its value
	/// </summary>
	public string[] EquipFixedPropertyName = new string[0];
	public float[] EquipFixedPropertyValue = new float[0];
	/// <summary>
	/// 第二属性, listed for purple, orange and red equips
	/// </summary>
	public string[] EquipSecondPropertyName = new string[0];
	public float[] EquipSecondPropertyValue = new float[0];
	public string Explain;
	public bool IsFitOut;

	/// <summary>
	/// Copies all of another equip's data.
	/// </summary>
	public void AssignEquip(Equip other){
		EquipID = other.EquipID;
		EquipName = other.EquipName;
		EquipType = other.EquipType;
		EquipQuality = other.EquipQuality;
		EquipLevel = other.EquipLevel;
		EquipSpriteIconName = other.EquipSpriteIconName;
		SellPrice = other.SellPrice;
		EquipFixedPropertyName = other.EquipFixedPropertyName;
		EquipFixedPropertyValue = other.EquipFixedPropertyValue;
		EquipSecondPropertyName = other.EquipSecondPropertyName;
		EquipSecondPropertyValue = other.EquipSecondPropertyValue;
		Explain = other.Explain;
		IsFitOut = other.IsFitOut;
	}

	/// <summary>
	/// The name that the character panel shows for a property.
	/// </summary>
	public string ConvertPropertyName(string P_name){
		switch(P_name){
		case "Might":
			return "Power";
		case "Wit":
			return "IQ";
		case "Nimbleness":
			return "Agility";
		case "Consituion":
			return "physique";
		case "Willpower":
			return "Spirit";
		case "BJ":
			return "Crit";
		case "HB":
			return "Avoid";
		case "MZ":
			return "Hit";
		case "GJL":
			return "Attack";
		case "FYL":
			return "Defense";
		case "PTGJSD":
			return "Normal Attack Speed";
		case "YDSD":
			return "Movement speed";
		case "HPHFSD":
			return "HP recovery speed";
		case "MPHFSD":
			return "MP recovery speed";
		}
		return P_name;
	}
}
