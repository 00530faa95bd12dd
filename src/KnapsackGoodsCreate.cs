using UnityEngine;

/// <summary>
/// Builds one knapsack item per owned equip in its slot grid, and re-wears items saved as worn.
/// </summary>
public class KnapsackGoodsCreate : MonoBehaviour {
	/// <summary>
	/// 模板物体
	/// </summary>
	public GameObject Goods_X;
	/// <summary>
	/// The weapon grid.
	/// </summary>
	public GameObject WeaponGrid;
	/// <summary>
	/// The jacket grid.
	/// </summary>
	public GameObject JacketGrid;
	/// <summary>
	/// The pants grid.
	/// </summary>
	public GameObject PantsGrid;
	/// <summary>
	/// The shoes grid.
	/// </summary>
	public GameObject ShoesGrid;
	/// <summary>
	/// The wristband grid.
	/// </summary>
	public GameObject WristbandGrid;
	/// <summary>
	/// The necklace grid.
	/// </summary>
	public GameObject NecklaceGrid;
	/// <summary>
	/// The fit out UI.
	/// </summary>
	private EquipFitOutUI myFitOutUI;
	/// <summary>
	/// The prop ga.
	/// </summary>
	public GameObject[] PropGa = new GameObject[System.Enum.GetValues(typeof(PropEnum)).Length];
	/// <summary>
	/// The prop la.
	/// </summary>
	public UILabel[] PropLa = new UILabel[System.Enum.GetValues(typeof(PropEnum)).Length];
	/// <summary>
	/// 主角背包
	/// </summary>
	private CharacterKnapsack myKnapsack;

	void Start(){
		myKnapsack = GameObject.Find ("_InitCharacter").GetComponent<CharacterKnapsack>();
		myFitOutUI = GameObject.Find ("ControlScript").GetComponent<EquipFitOutUI>();
		UpdatePropUI();
		UpdateKnapsackEquipUI ();
	}
	
	/// <summary>
	/// Creates the knapsack equip item.
	/// </summary>
	/// <param name="myEquip">My equip.</param>
	public GameObject CreateKnapsackEquipItem(Equip myEquip){
		// An equip type with no grid returns null, and the parent assignment below then throws.
		GameObject parentGrid = EquipParentGrid(myEquip.EquipType);
		GameObject instanceEquip = Instantiate (Goods_X,Vector3.zero,Quaternion.identity)as GameObject;
		instanceEquip.GetComponent<Equip>().AssignEquip(myEquip);
		instanceEquip.transform.parent = parentGrid.transform;
		instanceEquip.transform.localPosition = Vector3.zero;
		instanceEquip.transform.localScale = parentGrid.transform.localScale;
		// UIGrid lays out its children again after each insertion.
		parentGrid.GetComponent<UIGrid>().Reposition();
		return instanceEquip;
	}

	/// <summary>
	/// Reposition any goods.
	/// </summary>
	public void RepositionAnyGoods(){
		WeaponGrid.GetComponent<UIGrid>().Reposition();
		JacketGrid.GetComponent<UIGrid>().Reposition();
		PantsGrid.GetComponent<UIGrid>().Reposition();
		ShoesGrid.GetComponent<UIGrid>().Reposition();
		WristbandGrid.GetComponent<UIGrid>().Reposition();
		NecklaceGrid.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// The grid that holds items of the type.
	/// </summary>
	/// <returns>The grid.</returns>
	/// <param name="myType">My type.</param>
	private GameObject EquipParentGrid(EquipTypeEnum myType){
		switch (myType) {
		case EquipTypeEnum.Weapon:
			return WeaponGrid;
		case EquipTypeEnum.Jacket:
			return JacketGrid;
		case EquipTypeEnum.Pants:
			return PantsGrid;
		case EquipTypeEnum.Shoes:
			return ShoesGrid;
		case EquipTypeEnum.Wristband:
			return WristbandGrid;
		case EquipTypeEnum.Necklace:
			return NecklaceGrid;
		}
		return null;
	}

	/// <summary>
	/// Updates the prop user interface.
	/// </summary>
	public void UpdatePropUI(){
		// PropLa and PropGa are indexed by the PropEnum value, so enum values must run 0..n−1 in
		// the same order as the arrays.
		for(int i = 0;i < System.Enum.GetValues(typeof(PropEnum)).Length;i++){
			int count = myKnapsack.GetPropValue((PropEnum)i);
			PropLa[i].text = count.ToString();
			// Items with a zero or negative count are hidden, but their labels still update.
			if(count <= 0){
				PropGa[i].SetActive(false);
			}else{
				PropGa[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Updates the knapsack equip user interface.
	/// </summary>
	private void UpdateKnapsackEquipUI(){
		// Assumes EquipTypeEnum values are 0..n−1.
		for(int i = 0;i < System.Enum.GetValues(typeof(EquipTypeEnum)).Length; i++){
			var equipList = myKnapsack.GetEquipList((EquipTypeEnum)i);
			for(int j = 0;j < equipList.Count;j++){
				GameObject tempGa = CreateKnapsackEquipItem(equipList[j]);
				if(equipList[j].IsFitOut){
					// The new UI copy is worn, not the list entry, so the marker it sets is on
					// this item.
					myFitOutUI.EquipFitOut(tempGa.GetComponent<Equip>());
				}
			}
		}
	}

}
