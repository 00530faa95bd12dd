/*
 * Tests the knapsack and equipment flow on a GameScene built per test: items are reached by name
 * through scene.Item, ShowProperty opens the shared property panel on one, and the panel's
 * FitOutIsPutEquip, SaleEquip or HideEquipPropertyPanel acts on it. Each outcome is checked from
 * several sides: grid and fit-out slot children, each item's FixOut marker, the Equip record's
 * IsFitOut flag, and character panel labels whose totals move as gear is worn or removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EquipmentTests {

	/// <summary>
	/// xUnit creates a new class instance for every test, so each test starts from its own scene
	/// and nothing carries over between tests.
	/// </summary>
	GameScene scene = new GameScene();

	public EquipmentTests(){
		// Runs one 0.02 frame before each test; the first test expects the grids already filled
		// and the saved jacket already worn after it.
		Scene.Frame(0.02f);
	}

	/// <summary>
	/// Opens the named item's panel and returns the scene's single property panel, which each call
	/// repositions and refills.
	/// </summary>
	EquipPropertyPanelUI Show(string name){
		scene.Item(name).ShowProperty();
		return scene.PropertyPanel;
	}

	/// <summary>
	/// Enumerating a Transform yields only its direct children in sibling order, which the tests
	/// use for grid order and slot contents.
	/// </summary>
	static Transform[] Children(Transform t){
		return t.Cast<Transform>().ToArray();
	}

	/// <summary>
	/// Returns null once the record has been removed, as after a sale.
	/// </summary>
	Equip Record(string name){
		return scene.Knapsack.EquipList.Find(e => e.EquipName == name);
	}

	[Fact]
	public void KnapsackHoldsTheItemsAndWearsTheSavedOne(){
		Assert.Equal(new[] { "Iron Sword", "Dragon Blade" }, Children(scene.Grid(EquipTypeEnum.Weapon).transform).Select(t => t.GetComponent<Equip>().EquipName));
		// The second weapon sits at x 200 in its grid, after the first.
		Assert.Equal(200, scene.Item("Dragon Blade").transform.localPosition.x);
		Assert.Equal(scene.Grid(EquipTypeEnum.Shoes).transform, scene.Item("Wind Boots").transform.parent);
		Assert.Equal("3", scene.Goods.PropLa[(int)PropEnum.HPPotion].text);
		Assert.True(scene.Goods.PropGa[(int)PropEnum.HPPotion].activeSelf);
		Assert.False(scene.Goods.PropGa[(int)PropEnum.MPPotion].activeSelf);

		Assert.True(scene.Item("Cloth Jacket").FixOut.gameObject.activeSelf);
		Assert.Equal("Cloth Jacket", Children(scene.FitOut.JacketPosi).Single().GetComponent<Equip>().EquipName);
		// Defense 30 with only the cloth jacket worn: its panel shows 10, and with no jacket worn
		// the label later reads 20.
		Assert.Equal("Defense：30", scene.CharacterPanel.FYLLabel.text);
	}

	[Fact]
	public void ItemShowsItsEquipAndOpensThePanelOnIt(){
		KnapsackGoodsShowUI item = scene.Item("Wind Boots");
		Assert.Equal("WindBoots", item.Icon.spriteName);
		Assert.Equal(new Color(1.00f, 0.62f, 0.00f), item.Back.color);
		// An item without an Equip opens nothing, so the panel stays at x 10000, the same spot
		// HideEquipPropertyPanel moves it to.
		KnapsackGoodsShowUI noEquip = new GameObject("NoEquip").AddComponent<KnapsackGoodsShowUI>();
		Scene.Frame(0.02f);
		noEquip.ShowProperty();
		Assert.Equal(10000, scene.PropertyPanel.transform.localPosition.x);
		item.ShowProperty();
		Assert.Equal("Wind Boots", scene.PropertyPanel.EquipName.text);
		// The panel opens 170 units right of the item in world space and is reparented under
		// myUIRoot.
		Assert.Equal(item.transform.position + new Vector3(170, 0, 0), scene.PropertyPanel.transform.position);
		Assert.Equal(scene.PropertyPanel.myUIRoot, scene.PropertyPanel.transform.parent);
	}

	[Fact]
	public void PanelOfAWornWhiteJacket(){
		EquipPropertyPanelUI panel = Show("Cloth Jacket");
		Assert.Equal("Equipment Type：Jacket", panel.EquipType.text);
		Assert.Equal("Required Level：1", panel.NeedLevel.text);
		Assert.Equal("Defense：10", panel.FixedPropertyValue.text);
		Assert.False(panel.SecondPropertyTitle.gameObject.activeSelf);
		Assert.False(panel.Explain.gameObject.activeSelf);
		Assert.False(panel.SellGa.activeSelf);
		Assert.Equal("Remove", panel.FitOutLabel.text);
		// With no secondary block and no explanation, the back stays 240 tall and the hide area is
		// 280 by 240.
		Assert.Equal(240, panel.Back.localSize.y);
		Assert.Equal(new Vector3(280, 240, 0), panel.HideBack.size);
	}

	[Fact]
	public void PanelOfAPurpleWeapon(){
		EquipPropertyPanelUI panel = Show("Dragon Blade");
		Color purple = new Color(0.58f, 0.24f, 1.00f);
		Assert.Equal(purple, panel.EquipName.color);
		Assert.Equal("Selling price：300", panel.SellPriceUI.text);
		Assert.Equal("Attack：45\nPower：3", panel.FixedPropertyValue.text);
		Assert.True(panel.SecondPropertyTitle.gameObject.activeSelf);
		Assert.Equal("Crit：5.00%\nHit：2.00%\n\n\n", panel.SecondPropertyValue.text);
		Assert.True(panel.Explain.gameObject.activeSelf);
		Assert.Equal("Forged in dragon fire.", panel.Explain.text);
		Assert.True(panel.SellGa.activeSelf);
		Assert.Equal("Equipment", panel.FitOutLabel.text);
		// The secondary block and explanation grow the back to 428, against 240 for the plain
		// jacket.
		Assert.Equal(500 - 72, panel.Back.localSize.y);
		panel.HideEquipPropertyPanel();
		Assert.Equal(10000, panel.transform.localPosition.x);
	}

	[Fact]
	public void TooLowALevelWarnsAndWearsNothing(){
		Show("Wind Boots").FitOutIsPutEquip();
		WarningWindowUI warning = scene.PropertyPanel.WarningWindow;
		Assert.True(warning.gameObject.activeSelf);
		Assert.Equal("insufficient Character level", warning.TextLabel.text);
		Assert.Empty(Children(scene.FitOut.ShoesPosi));
		Assert.False(scene.Item("Wind Boots").FixOut.gameObject.activeSelf);
		Assert.False(Record("Wind Boots").IsFitOut);
		// A refused wear changes no stats; movement speed stays at 120.00%.
		Assert.Equal("Movement speed：120.00%", scene.CharacterPanel.YDSDLabel.text);
	}

	[Fact]
	public void EquipWearsReplacesAndRemoves(){
		Show("Dragon Blade").FitOutIsPutEquip();
		Assert.Equal("Dragon Blade", Children(scene.FitOut.WeaponPosi).Single().GetComponent<Equip>().EquipName);
		Assert.True(scene.Item("Dragon Blade").FixOut.gameObject.activeSelf);
		Assert.True(Record("Dragon Blade").IsFitOut);
		// Attack 85 includes the blade's 45 and Crit 10.00% its 5.00%; wearing also sends the
		// panel back to x 10000.
		Assert.Equal("Attack：85", scene.CharacterPanel.GJLLabel.text);
		Assert.Equal("Crit：10.00%", scene.CharacterPanel.BJLabel.text);
		Assert.Equal(10000, scene.PropertyPanel.transform.localPosition.x);

		// Wearing into a taken slot swaps: the cloth jacket is unmarked and Defense goes from 30
		// to 38, its 10 replaced by the leather jacket's 18.
		Show("Leather Jacket").FitOutIsPutEquip();
		Assert.Equal("Leather Jacket", Children(scene.FitOut.JacketPosi).Single().GetComponent<Equip>().EquipName);
		Assert.False(scene.Item("Cloth Jacket").FixOut.gameObject.activeSelf);
		Assert.False(Record("Cloth Jacket").IsFitOut);
		Assert.True(Record("Leather Jacket").IsFitOut);
		Assert.Equal("Defense：38", scene.CharacterPanel.FYLLabel.text);

		// The same button on a worn item removes it, emptying the slot and dropping Defense to 20.
		Show("Leather Jacket").FitOutIsPutEquip();
		Assert.Empty(Children(scene.FitOut.JacketPosi));
		Assert.False(scene.Item("Leather Jacket").FixOut.gameObject.activeSelf);
		Assert.False(Record("Leather Jacket").IsFitOut);
		Assert.Equal("Defense：20", scene.CharacterPanel.FYLLabel.text);
	}

	[Fact]
	public void SaleAddsTheGoldAndDropsTheItem(){
		KnapsackGoodsShowUI item = scene.Item("Iron Sword");
		Show("Iron Sword").SaleEquip();
		Assert.Equal(50, scene.Knapsack.Gold);
		Assert.Null(Record("Iron Sword"));
		// The sale destroys the item's object; Unity's overloaded == makes the destroyed component
		// compare equal to null.
		Assert.True(item == null);
		Assert.Equal(new[] { "Dragon Blade" }, Children(scene.Grid(EquipTypeEnum.Weapon).transform).Select(t => t.GetComponent<Equip>().EquipName));
		Assert.Equal(10000, scene.PropertyPanel.transform.localPosition.x);
	}
}
