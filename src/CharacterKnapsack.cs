using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 人物背包: the owned equips (records), the prop counts and the gold.
/// </summary>
public class CharacterKnapsack : MonoBehaviour {

	public List<Equip> EquipList = new List<Equip>();
	/// <summary>
	/// Counts, indexed by PropEnum.
	/// </summary>
	public int[] PropValue = new int[System.Enum.GetValues(typeof(PropEnum)).Length];
	public int Gold;

	void Awake(){
		Messenger.AddListener<int>("AddGold",this.AddGold);
		Messenger.AddListener<Equip>("UpdateEquipDate",this.UpdateEquipDate);
	}

	public void AddGold(int gold){
		Gold += gold;
	}

	/// <summary>
	/// The record of the same type and ID takes the equip's worn state.
	/// </summary>
	public void UpdateEquipDate(Equip myEquip){
		GetEquipItem(myEquip.EquipType,myEquip.EquipID).IsFitOut = myEquip.IsFitOut;
	}

	public int GetPropValue(PropEnum myProp){
		return PropValue[(int)myProp];
	}

	public List<Equip> GetEquipList(EquipTypeEnum myType){
		return EquipList.FindAll(e => e.EquipType == myType);
	}

	public Equip GetEquipItem(EquipTypeEnum myType,int id){
		return EquipList.Find(e => e.EquipType == myType && e.EquipID == id);
	}

	public void DelEquip(EquipTypeEnum myType,int id){
		EquipList.Remove(GetEquipItem(myType,id));
	}
}
