/*
 * Tests the heads-up display of the same GameScene: the enemy HP bar with its trailing back bar,
 * the boss that gets none, floating damage text, the info log fed by Messenger broadcasts, and the
 * touch joystick. Each test gets a fresh scene and one frame, then drives it by calling enemy
 * methods, broadcasting, or setting Input.touches and running Scene.Frame, whose argument the bar
 * test treats as elapsed seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests {

	GameScene scene = new GameScene();

	public HudTests(){
		Scene.Frame(0.02f);
	}

	/// <summary>
	/// Compares within 1e-3 because clamped and normalized knob values come from float division.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual){
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " ≠ " + actual);
	}

	[Fact]
	public void EnemyBarShowsNameAndValueAndTrails(){
		HPBarUI bar = scene.Enemy.CreatePosi.Cast<Transform>().Single().GetComponent<HPBarUI>();
		Assert.Equal("Bar", bar.name);
		Assert.Equal("3.Wolf", bar.LaName.text);
		Assert.Equal(scene.Enemy.nameColor, bar.LaName.color);
		Assert.Equal(UIProgressBar.FillDirection.LeftToRight, bar.bar.fillDirection);
		Assert.Equal(UIProgressBar.FillDirection.LeftToRight, bar.barBack.fillDirection);
		Assert.Equal(Vector3.zero, bar.LaName.transform.localEulerAngles);

		// The front bar jumps straight to 0.4 while the back bar trails: 0.95 after half a second,
		// 0.35 after twenty more one-second frames.
		scene.Enemy.UpdateBar(40, 100);
		Assert.Equal(0.4f, bar.bar.value);
		Scene.Frame(0.5f);
		Assert.Equal(0.95f, bar.barBack.value, 5);
		for(int i = 0; i < 20; i++) Scene.Frame(1f);
		Assert.Equal(0.35f, bar.barBack.value, 5);

		scene.Enemy.UpdateBar(0, 100);
		// Turning the enemy's parent about y flips both bars to fill right to left and turns the
		// name label 180 degrees.
		scene.Enemy.transform.parent.localRotation = new Quaternion { y = -0.7f, w = 0.7f };
		Scene.Frame(0.02f);
		// At zero the front fill is hidden while the back fill stays shown.
		Assert.False(bar.bar.foregroundWidget.gameObject.activeSelf);
		Assert.True(bar.barBack.foregroundWidget.gameObject.activeSelf);
		Assert.Equal(UIProgressBar.FillDirection.RightToLeft, bar.bar.fillDirection);
		Assert.Equal(UIProgressBar.FillDirection.RightToLeft, bar.barBack.fillDirection);
		Assert.Equal(new Vector3(0, 180, 0), bar.LaName.transform.localEulerAngles);
	}

	[Fact]
	public void BossGetsNoBar(){
		scene.Boss.UpdateBar(10, 100);
		Scene.Frame(0.02f);
		Assert.Empty(scene.Boss.CreatePosi.Cast<Transform>());
	}

	[Fact]
	public void DamageTextStaysWhereItSpawned(){
		scene.Enemy.InstanceText("-60", new Color(1, 0, 0));
		GameObject text = GameObject.Find("HDText");
		// The text is left unparented at its spawn point (600, 80, 0) rather than following the
		// enemy.
		Assert.Null(text.transform.parent);
		Assert.Equal(new Vector3(600, 80, 0), text.transform.position);
		Assert.Equal("-60", text.GetComponent<HPTextUI>().label.text);
		Assert.Equal(new Color(1, 0, 0), text.GetComponent<HPTextUI>().label.color);
	}

	[Fact]
	public void InfoLogKeepsEachMessage(){
		// Each AddInfo broadcast appends one line, in arrival order.
		Messenger.Broadcast<string>("AddInfo", "You found 12 gold.");
		Messenger.Broadcast<string>("AddInfo", "Wolf defeated.");
		Assert.Equal(new[] { "You found 12 gold.", "Wolf defeated." }, scene.Info.textL.lines);
	}

	/// <summary>
	/// Replaces every touch with this single one and runs a frame so the joystick reads it.
	/// </summary>
	JoystackControlUI Touch(TouchPhase phase, float x, float y){
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Scene.Frame(0.02f);
		return scene.Joystick;
	}

	[Fact]
	public void KnobFollowsALeftFingerClampedAndSnapped(){
		// Touch (350,160) is offset (200,10) from a center at screen (150,150); its length, about
		// 200.25, exceeds 150, so the knob is scaled onto that rim while MovePosiNorm keeps the
		// raw direction and FiexdMovePosiNorm snaps to (1,0).
		JoystackControlUI knob = Touch(TouchPhase.Moved, 350, 160);
		Near(new Vector3(200, 10, 0) * (150 / Vector3.Distance(new Vector3(200, 10, 0), Vector3.zero)), knob.transform.localPosition);
		Near(new Vector3(200, 10, 0).normalized, knob.MovePosiNorm);
		Assert.Equal(new Vector3(1, 0, 0), knob.FiexdMovePosiNorm);

		// A stationary finger keeps the last directions.
		Touch(TouchPhase.Stationary, 350, 160);
		Assert.Equal(new Vector3(1, 0, 0), knob.FiexdMovePosiNorm);
		Near(new Vector3(200, 10, 0).normalized, knob.MovePosiNorm);

		// (50,250) gives (-100,100), length about 141, inside 150 so unclamped; the fixed
		// direction snaps to the diagonal (-0.65,0.65).
		Touch(TouchPhase.Moved, 50, 250);
		Near(new Vector3(-100, 100, 0), knob.transform.localPosition);
		Assert.Equal(new Vector3(-0.65f, 0.65f, 0), knob.FiexdMovePosiNorm);
	}

	static void AtOrigin(JoystackControlUI knob){
		Assert.Equal(Vector3.zero, knob.transform.localPosition);
		Assert.Equal(Vector3.zero, knob.MovePosiNorm);
		Assert.Equal(Vector3.zero, knob.FiexdMovePosiNorm);
	}

	[Fact]
	public void KnobGoesHomeWithoutALeftFinger(){
		// A touch at x 600, an ended touch and an empty touch list each send the knob home with
		// zero directions.
		Touch(TouchPhase.Moved, 50, 250);
		AtOrigin(Touch(TouchPhase.Moved, 600, 250));
		Touch(TouchPhase.Moved, 50, 250);
		AtOrigin(Touch(TouchPhase.Ended, 50, 250));
		Touch(TouchPhase.Moved, 50, 250);
		Input.touches = new Touch[0];
		Scene.Frame(0.02f);
		AtOrigin(scene.Joystick);

		// A finger half a unit from the center still leaves both directions zero.
		JoystackControlUI knob = Touch(TouchPhase.Moved, 150.5f, 150);
		Assert.Equal(Vector3.zero, knob.MovePosiNorm);
		Assert.Equal(Vector3.zero, knob.FiexdMovePosiNorm);
	}
}
