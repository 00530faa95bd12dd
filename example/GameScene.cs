/*
 * Builds a whole scene in code and keeps handles to its parts. After clearing the engine's static
 * scene and message listeners, the constructor creates the camera, the character with its data and
 * five equip records, the interface scripts' widget trees and two enemies. Fill gives each empty
 * supported public field a child named after it. Components are only added here: their Awake and
 * Start run on the first Scene.Frame. Grid and Item look up the knapsack grids afterwards.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scene as Unity would load it, with data of its own. Missing art is a blank
/// placeholder: only a sprite name. The example and the tests load it.
/// </summary>
public class GameScene {

	public CharacterProperty Character;
	public CharacterKnapsack Knapsack;
	public EquipFitOutUI FitOut;
	public KnapsackGoodsCreate Goods;
	public EquipPropertyPanelUI PropertyPanel;
	public CharacterPanelUI CharacterPanel;
	public InfoControl Info;
	public JoystackControlUI Joystick;
	public HPTextControl Enemy;
	public HPTextControl Boss;

	public GameScene(){
		// Must come first: it empties the static scene roots and Messenger listeners, so nothing
		// from an earlier GameScene is found or called.
		Scene.Begin();
		Screen.width = 800;
		GameObject camera = new GameObject("Main Camera");
		Camera.main = UICamera.currentCamera = camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();

		GameObject init = new GameObject("_InitCharacter");
		Character = init.AddComponent<CharacterProperty>();
		Character.CharacterType = AtCharacterTypeEnum.SJS_Woman;
		CharacterData data = Character.C_property;
		data.Level = 10;
		data.MaxHp = 500;
		data.MaxMp = 200;
		data.CurExp = 30;
		data.MaxExp = 120;
		// Indexed by BasePropertyEnum: Might 12, Wit 8, Nimbleness 10, Consituion 9, Willpower 7.
		data.BaseProperty = new float[] { 12, 8, 10, 9, 7 };
		// Indexed by SecondPropertyEnum; the test expects BJ 0.05 to show as Crit 5.00% and GJL as
		// Attack 40.
		data.SecondProperty = new float[] { 0.05f, 0.03f, 0.9f, 40, 20, 1, 1.2f, 5, 3 };
		Knapsack = init.AddComponent<CharacterKnapsack>();
		Knapsack.PropValue = new int[] { 3, 0 };
		AddEquip(1, "Iron Sword", EquipTypeEnum.Weapon, EquipQualityEnum.White, 1, 50, "A plain iron blade.", new[] { "GJL" }, new[] { 20f });
		AddEquip(2, "Dragon Blade", EquipTypeEnum.Weapon, EquipQualityEnum.PurPle, 5, 300, "Forged in dragon fire.", new[] { "GJL", "Might" }, new[] { 45f, 3 }, new[] { "BJ", "MZ" }, new[] { 0.05f, 0.02f });
		// Only the record is marked worn; the character's FitOutEquip slots stay empty.
		AddEquip(3, "Cloth Jacket", EquipTypeEnum.Jacket, EquipQualityEnum.White, 1, 20, "", new[] { "FYL" }, new[] { 10f }).IsFitOut = true;
		AddEquip(4, "Leather Jacket", EquipTypeEnum.Jacket, EquipQualityEnum.Blue, 3, 60, "", new[] { "FYL" }, new[] { 18f });
		// Needs level 30 against the character's 10; the example tries to wear it to print the
		// warning window.
		AddEquip(5, "Wind Boots", EquipTypeEnum.Shoes, EquipQualityEnum.Orange, 30, 800, "", new[] { "YDSD" }, new[] { 0.1f }, new[] { "HB" }, new[] { 0.03f });

		// Scene.Prefab takes the template out of the scene, so it neither runs nor is found.
		GameObject goods_X = Scene.Prefab(new GameObject("Goods_X"));
		goods_X.AddComponent<Equip>();
		KnapsackGoodsShowUI show = Fill(goods_X.AddComponent<KnapsackGoodsShowUI>());
		show.FixOut.gameObject.SetActive(false);

		GameObject control = new GameObject("ControlScript");
		Transform root = new GameObject("UI Root").transform;
		FitOut = control.AddComponent<EquipFitOutUI>();
		// Set before Fill, which skips non-null fields; otherwise Fill would create a child named
		// Goods_X.
		FitOut.Goods_X = goods_X;
		Fill(FitOut);
		Goods = control.AddComponent<KnapsackGoodsCreate>();
		Goods.Goods_X = goods_X;
		Transform bag = Child(root, "Knapsack").transform;
		// PropGa and PropLa are filled by PropEnum value, so both need a slot for each one.
		foreach(PropEnum prop in Enum.GetValues(typeof(PropEnum))){
			Goods.PropGa[(int)prop] = Child(bag, prop.ToString());
			Goods.PropLa[(int)prop] = Child(Goods.PropGa[(int)prop].transform, "Count").AddComponent<UILabel>();
		}
		// Fill's new children go under Knapsack, not ControlScript, so each grid's parent is the
		// knapsack object.
		Fill(Goods, bag);
		foreach(EquipTypeEnum type in Enum.GetValues(typeof(EquipTypeEnum))){
			// Grid throws unless KnapsackGoodsCreate has a public GameObject field named after
			// each equip type plus Grid.
			Grid(type).AddComponent<UIGrid>();
		}

		CharacterPanel = Fill(Child(root, "CharacterPanel").AddComponent<CharacterPanelUI>());

		WarningWindowUI warning = Fill(Child(root, "WarningWindow").AddComponent<WarningWindowUI>());
		warning.gameObject.SetActive(false);
		PropertyPanel = Child(root, "Equip_Property_Panel").AddComponent<EquipPropertyPanelUI>();
		PropertyPanel.EquipPutAudio = new AudioClip { name = "EquipPut" };
		PropertyPanel.EquipOutAudio = new AudioClip { name = "EquipOut" };
		// These three are set before Fill so it keeps them.
		PropertyPanel.myC_PanelUI = CharacterPanel;
		PropertyPanel.WarningWindow = warning;
		PropertyPanel.myUIRoot = root;
		Fill(PropertyPanel);
		// The parent setter keeps the world position, so the value stays where Fill put it.
		PropertyPanel.SecondPropertyValue.transform.parent = PropertyPanel.SecondPropertyTitle.transform;

		Info = Child(root, "InfoLog").AddComponent<InfoControl>();
		Info.textL = Info.gameObject.AddComponent<UITextList>();
		Joystick = Child(Child(root, "JoystickBack").transform, "Joystick").AddComponent<JoystackControlUI>();
		// The finger in Program, at (350, 350), is thus 200 units right of and above this back.
		Joystick.transform.parent.localPosition = new Vector3(150, 150, 0);

		GameObject bar = Scene.Prefab(new GameObject("HPBar"));
		HPBarUI barUI = Fill(bar.AddComponent<HPBarUI>());
		barUI.bar.foregroundWidget = Child(barUI.bar.transform, "Foreground").AddComponent<UISprite>();
		barUI.barBack.foregroundWidget = Child(barUI.barBack.transform, "Foreground").AddComponent<UISprite>();
		GameObject text = Scene.Prefab(new GameObject("HDText"));
		Fill(text.AddComponent<HPTextUI>());
		Enemy = AddEnemy("Wolf", 3, false, bar, text);
		Boss = AddEnemy("Dragon King", 20, true, bar, text);
	}

	/// <summary>
	/// The knapsack grid of an equip type.
	/// </summary>
	public GameObject Grid(EquipTypeEnum type){
		return (GameObject)typeof(KnapsackGoodsCreate).GetField(type + "Grid").GetValue(Goods);
	}

	/// <summary>
	/// The knapsack item of the equip of that name, or null.
	/// </summary>
	public KnapsackGoodsShowUI Item(string name){
		foreach(EquipTypeEnum type in Enum.GetValues(typeof(EquipTypeEnum))){
			foreach(Transform t in Grid(type).transform){
				// Returns the first match across grids in EquipTypeEnum order; each child must
				// carry an Equip.
				if(t.GetComponent<Equip>().EquipName == name) return t.GetComponent<KnapsackGoodsShowUI>();
			}
		}
		return null;
	}

	/// <summary>
	/// A knapsack record, kept on the character.
	/// </summary>
	Equip AddEquip(int id, string name, EquipTypeEnum type, EquipQualityEnum quality, int level, int price, string explain,
		string[] fixedName, float[] fixedValue, string[] secondName = null, float[] secondValue = null){
		// Records are components on the character's object, not objects of their own, so they
		// never appear in a grid.
		Equip e = Knapsack.gameObject.AddComponent<Equip>();
		e.EquipID = id;
		e.EquipName = name;
		e.EquipType = type;
		e.EquipQuality = quality;
		e.EquipLevel = level;
		e.SellPrice = price;
		e.Explain = explain;
		e.EquipSpriteIconName = name.Replace(" ", "");
		e.EquipFixedPropertyName = fixedName;
		e.EquipFixedPropertyValue = fixedValue;
		// Missing second properties become empty arrays, so sums over them add nothing.
		e.EquipSecondPropertyName = secondName ?? new string[0];
		e.EquipSecondPropertyValue = secondValue ?? new float[0];
		Knapsack.EquipList.Add(e);
		return e;
	}

	HPTextControl AddEnemy(string name, int level, bool boss, GameObject bar, GameObject text){
		GameObject enemy = new GameObject(name);
		EnemyProperty property = enemy.AddComponent<EnemyProperty>();
		property.Level = level;
		property.IsBoss = boss;
		enemy.transform.localPosition = new Vector3(boss ? 900 : 600, 0, 0);
		enemy.transform.localRotation = new Quaternion { y = 0.7f, w = 0.7f };
		HPTextControl control = Child(enemy.transform, "HUD").AddComponent<HPTextControl>();
		control.CreatePosi = Child(enemy.transform, "CreatePosi").transform;
		control.CreatePosi.localPosition = new Vector3(0, 80, 0);
		control.HDBarGa = bar;
		control.HDTextGa = text;
		control.nameColor = new Color(1, 0.3f, 0.3f);
		return control;
	}

	static GameObject Child(Transform parent, string name){
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// Gives each empty widget, object, transform or collider field of a script a child named
	/// after the field (under parent, if given), as the scene's hierarchy holds them.
	/// </summary>
	static T Fill<T>(T script, Transform parent = null) where T : Component {
		foreach(FieldInfo f in typeof(T).GetFields()){
			Type t = f.FieldType;
			// Skips fields already set and any type but GameObject, Transform, BoxCollider,
			// UIProgressBar or a UIWidget kind.
			if(f.GetValue(script) != null || t != typeof(GameObject) && !typeof(UIWidget).IsAssignableFrom(t)
				&& t != typeof(UIProgressBar) && t != typeof(Transform) && t != typeof(BoxCollider)){
				continue;
			}
			GameObject g = Child(parent ?? script.transform, f.Name);
			// A component type known only at run time needs AddComponent made generic by
			// reflection; a UILabel field TitleLabel gets a child TitleLabel with a UILabel.
			f.SetValue(script, t == typeof(GameObject) ? g : t == typeof(Transform) ? g.transform
				: typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(g, null));
		}
		return script;
	}
}
