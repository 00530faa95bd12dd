using UnityEngine;

/// <summary>
/// The character's type and data; it keeps the equip worn in each slot.
/// </summary>
public class CharacterProperty : MonoBehaviour {

	public AtCharacterTypeEnum CharacterType;
	public CharacterData C_property = new CharacterData();

	void Awake(){
		Messenger.AddListener<Equip>("OutEquip",this.OutEquip);
		Messenger.AddListener<Equip>("UnfixEquip",this.UnfixEquip);
	}

	/// <summary>
	/// Wears the equip in its type's slot, in place of what was there.
	/// </summary>
	public void OutEquip(Equip myEquip){
		C_property.FitOutEquip[(int)myEquip.EquipType] = myEquip;
	}

	/// <summary>
	/// Empties the equip's slot.
	/// </summary>
	public void UnfixEquip(Equip myEquip){
		C_property.FitOutEquip[(int)myEquip.EquipType] = null;
	}
}

/// <summary>
/// 人物数据
/// </summary>
[System.Serializable]
public class CharacterData {

	public int Level;
	public int MaxHp;
	public int MaxMp;
	public int CurExp;
	public int MaxExp;
	/// <summary>
	/// Own values, indexed by BasePropertyEnum.
	/// </summary>
	public float[] BaseProperty = new float[System.Enum.GetValues(typeof(BasePropertyEnum)).Length];
	/// <summary>
	/// Own values, indexed by SecondPropertyEnum.
	/// </summary>
	public float[] SecondProperty = new float[System.Enum.GetValues(typeof(SecondPropertyEnum)).Length];
	/// <summary>
	/// The worn equip of each slot, indexed by EquipTypeEnum.
	/// </summary>
	public Equip[] FitOutEquip = new Equip[System.Enum.GetValues(typeof(EquipTypeEnum)).Length];

	/// <summary>
	/// Own value plus what the worn equips give.
	/// </summary>
	public float GetBasePropertyValue(BasePropertyEnum P_name){
		return BaseProperty[(int)P_name] + EquipValue(P_name.ToString());
	}

	/// <summary>
	/// Own value plus what the worn equips give.
	/// </summary>
	public float GetSecondPropertyValue(SecondPropertyEnum P_name){
		return SecondProperty[(int)P_name] + EquipValue(P_name.ToString());
	}

	/// <summary>
	/// What the worn equips list under that property name, fixed and secondary properties alike.
	/// </summary>
	private float EquipValue(string P_name){
		float sum = 0;
		foreach(Equip myEquip in FitOutEquip){
			if(myEquip != null){
				sum += Sum(myEquip.EquipFixedPropertyName,myEquip.EquipFixedPropertyValue,P_name);
				sum += Sum(myEquip.EquipSecondPropertyName,myEquip.EquipSecondPropertyValue,P_name);
			}
		}
		return sum;
	}

	private static float Sum(string[] names,float[] values,string P_name){
		float sum = 0;
		for(int i = 0; i < names.Length; i++){
			if(names[i] == P_name){
				sum += values[i];
			}
		}
		return sum;
	}
}
