/*
 * Drives the scene as a host would. It builds a GameScene, runs frames, calls button methods on
 * knapsack items and the property panel, sets touches and broadcasts messages. After each step it
 * prints the hierarchy of the parts concerned. Print walks an object's active subtree, one line
 * per object.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part, as Unity and NGUI would: loads the scene, runs frames and clicks the
/// buttons, printing after each step what the interface shows.
/// </summary>
static class Program {

	static void Main(){
		GameScene scene = new GameScene();
		// The first frame runs every script's Awake and Start, so message listeners exist only
		// after it.
		Scene.Frame(0.02f);
		Step("First frame: character panel, knapsack and worn slots", scene.CharacterPanel, scene.Goods.WeaponGrid.transform.parent, scene.FitOut);

		scene.Item("Dragon Blade").ShowProperty();
		Step("Click on the Dragon Blade", scene.PropertyPanel);

		scene.Item("Wind Boots").ShowProperty();
		scene.PropertyPanel.FitOutIsPutEquip();
		Step("Equip the Wind Boots (level 30)", scene.PropertyPanel.WarningWindow, scene.FitOut.ShoesPosi);

		scene.Item("Dragon Blade").ShowProperty();
		scene.PropertyPanel.FitOutIsPutEquip();
		Scene.Frame(0.02f);
		Step("Equip the Dragon Blade", scene.FitOut.WeaponPosi, scene.Item("Dragon Blade"), scene.CharacterPanel);

		// The same two calls as for equipping, now with the blade worn.
		scene.Item("Dragon Blade").ShowProperty();
		scene.PropertyPanel.FitOutIsPutEquip();
		Step("Remove the Dragon Blade", scene.FitOut.WeaponPosi, scene.Item("Dragon Blade"), scene.CharacterPanel);

		scene.Item("Iron Sword").ShowProperty();
		scene.PropertyPanel.SaleEquip();
		// Gold is read after SaleEquip, when the title is built.
		Step("Sell the Iron Sword: gold " + scene.Knapsack.Gold, scene.Goods.WeaponGrid.transform, scene.PropertyPanel);

		scene.Enemy.UpdateBar(40, 100);
		scene.Boss.UpdateBar(40, 100);
		scene.Enemy.InstanceText("-60", new Color(1, 0, 0));
		// Ten frames of 0.5 seconds: the 5 seconds of the title.
		for(int i = 0; i < 10; i++) Scene.Frame(0.5f);
		Step("Enemies hit for 60 of 100, then 5 seconds", scene.Enemy.CreatePosi, scene.Boss.CreatePosi, GameObject.Find("HDText").transform);

		// Broadcast does nothing if no script listens under AddInfo.
		Messenger.Broadcast<string>("AddInfo", "You found 12 gold.");
		Messenger.Broadcast<string>("AddInfo", "Wolf defeated.");
		Console.WriteLine("== Info log: " + string.Join(" | ", scene.Info.textL.lines));

		Touch(scene, TouchPhase.Moved, 350, 350);
		Touch(scene, TouchPhase.Stationary, 350, 350);
		Touch(scene, TouchPhase.Ended, 350, 350);
	}

	static void Touch(GameScene scene, TouchPhase phase, float x, float y){
		// Replaces the touches with one finger, which scripts read during the frame's Update
		// calls.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Scene.Frame(0.02f);
		JoystackControlUI knob = scene.Joystick;
		Console.WriteLine("== Finger " + phase + " at (" + x + ", " + y + "): knob " + knob.transform.localPosition
			+ ", MovePosiNorm " + knob.MovePosiNorm + ", FiexdMovePosiNorm " + knob.FiexdMovePosiNorm);
	}

	static void Step(string title, params Component[] parts){
		Console.WriteLine("== " + title);
		foreach(Component part in parts) Print(part.transform, "  ");
	}

	/// <summary>
	/// Prints an object and its children: labels' texts and colours, sprite names, bar values,
	/// hidden objects and the property panel's place.
	/// </summary>
	static void Print(Transform t, string indent){
		GameObject g = t.gameObject;
		string line = indent + g.name;
		UILabel label = g.GetComponent<UILabel>();
		UISprite sprite = g.GetComponent<UISprite>();
		UIProgressBar bar = g.GetComponent<UIProgressBar>();
		UIWidget widget = g.GetComponent<UIWidget>();
		if(!g.activeSelf) line += " (hidden)";
		// Newlines become slashes to keep each object on one line.
		if(label != null && label.text != null) line += ": \"" + label.text.Replace("\n", " / ") + "\"";
		if(sprite != null && sprite.spriteName != null) line += ": sprite " + sprite.spriteName;
		// White is the widget default, so only other colours are printed.
		if(widget != null && !widget.color.Equals(Color.white)) line += " " + widget.color;
		if(bar != null) line += ": " + bar.value.ToString("f2") + " " + bar.fillDirection;
		// An x of 10000 counts as moved away.
		if(g.GetComponent<EquipPropertyPanelUI>() != null) line += t.localPosition.x == 10000 ? " (moved away)" : " (shown)";
		Console.WriteLine(line);
		// Children of hidden objects are not printed.
		if(g.activeSelf) foreach(Transform child in t) Print(child, indent + "  ");
	}
}
