using UnityEngine;

/// <summary>
/// Shows worn gear in six slot anchors and keeps, per equip type, the worn copy and the "FixOut"
/// marker of the knapsack item it came from.
/// </summary>
public class EquipFitOutUI : MonoBehaviour {
	
	/// <summary>
	/// The weapon posi.
	/// </summary>
	public Transform WeaponPosi;
	/// <summary>
	/// The jacket posi.
	/// </summary>
	public Transform JacketPosi;
	/// <summary>
	/// The pants posi.
	/// </summary>
	public Transform PantsPosi;
	/// <summary>
	/// The shoes posi.
	/// </summary>
	public Transform ShoesPosi;
	/// <summary>
	/// The wristband posi.
	/// </summary>
	public Transform WristbandPosi;
	/// <summary>
	/// The necklace posi.
	/// </summary>
	public Transform NecklacePosi;
	/// <summary>
	/// The goods_ x.
	/// </summary>
	public GameObject Goods_X;
	/// <summary>
	/// The out equip UI.
	/// </summary>
	public GameObject[] OutEquipUI = new GameObject[System.Enum.GetValues(typeof(EquipTypeEnum)).Length];
	/// <summary>
	/// The out equip fix out UI.
	/// </summary>
	public GameObject[] OutEquipFixOutUI = new GameObject[System.Enum.GetValues(typeof(EquipTypeEnum)).Length];
	
	private GameObject ga;
	private CharacterKnapsack myKnapsack;
	void Start(){
		myKnapsack = GameObject.Find ("_InitCharacter").GetComponent<CharacterKnapsack>();
	}
	
	/// <summary>
	/// Equips the fit out.
	/// </summary>
	/// <param name="myEquip">My equip.</param>
	public void EquipFitOut(Equip myEquip){
		//MySetPosi
		switch (myEquip.EquipType) {
		case EquipTypeEnum.Weapon:
			SetPosi (WeaponPosi);
			break;
		case EquipTypeEnum.Jacket:
			SetPosi (JacketPosi);
			break;
		case EquipTypeEnum.Pants:
			SetPosi (PantsPosi);
			break;
		case EquipTypeEnum.Shoes:
			SetPosi (ShoesPosi);
			break;
		case EquipTypeEnum.Wristband:
			SetPosi (WristbandPosi);
			break;
		case EquipTypeEnum.Necklace:
			SetPosi (NecklacePosi);
			break;
		}
		ga.GetComponent<Equip> ().AssignEquip (myEquip);
		ga.GetComponent<Equip> ().IsFitOut = true;
		//DestoryOutEquipUI
		myEquip.IsFitOut = true;
		// A slot already in use is emptied first: the old knapsack item is marked not worn and its
		// marker is hidden before the new one is stored.
		if(OutEquipUI[(int)myEquip.EquipType] != null){
			OutEquipFixOutUI[(int)myEquip.EquipType].transform.parent.GetComponent<Equip>().IsFitOut = false;
			Messenger.Broadcast<Equip>("UpdateEquipDate",OutEquipFixOutUI[(int)myEquip.EquipType].transform.parent.GetComponent<Equip>());
			OutEquipFixOutUI[(int)myEquip.EquipType].SetActive(false);
			Destroy (OutEquipUI[(int)myEquip.EquipType]);
		}
		//SetOutEquipFixOutUI
		foreach(Transform tempTf in myEquip.gameObject.transform){
			if(tempTf.gameObject.name == "FixOut"){
				OutEquipFixOutUI[(int)myEquip.EquipType] = tempTf.gameObject;
			}
		}
		//InitOut
		OutEquipUI[(int)myEquip.EquipType] = ga;
		Messenger.Broadcast<Equip>("OutEquip",myEquip);
		myEquip.GetComponent<KnapsackGoodsShowUI>().FixOut.gameObject.SetActive(true);
		Messenger.Broadcast<Equip>("UpdateEquipDate",myEquip);
	}
	
	/// <summary>
	/// Equips the unload out.
	/// </summary>
	/// <param name="myEquip">My equip.</param>
	public void EquipUnloadOut(Equip myEquip){
		// Expects the slot to hold a marker from an earlier EquipFitOut; if it was never set, the
		// marker lines below throw.
		Destroy (OutEquipUI[(int)myEquip.EquipType]);
		Messenger.Broadcast<Equip>("UnfixEquip",myEquip);
		OutEquipFixOutUI[(int)myEquip.EquipType].transform.parent.GetComponent<Equip>().IsFitOut = false;
		OutEquipFixOutUI[(int)myEquip.EquipType].transform.parent.GetComponent<KnapsackGoodsShowUI>().FixOut.gameObject.SetActive(false);
		myEquip.IsFitOut = false;
		Messenger.Broadcast<Equip>("UpdateEquipDate",myEquip);
	}
	
	/// <summary>
	/// 设置装备穿戴UI生成位置
	/// </summary>
	/// <param name="myParent">My parent.</param>
	private void SetPosi(Transform myParent){
		// The parent is set before scale and position, so both apply in the slot's local space.
		ga = Instantiate (Goods_X, Vector3.zero, Quaternion.identity) as GameObject;
		ga.transform.parent = myParent;
		// Depth 10 draws the worn icon over the slot background.
		ga.GetComponent<KnapsackGoodsShowUI> ().Icon.depth = 10;
		ga.transform.localScale = Vector3.one;
		ga.transform.localPosition = Vector3.zero;

	}
	
}
