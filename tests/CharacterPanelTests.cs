/*
 * Builds the scene, runs one frame and checks the character panel's texts, logo and experience
 * bar.
 */
using UnityEngine;
using Xunit;

// The engine state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CharacterPanelTests {

	[Fact]
	public void PanelShowsTheCharacterOfTheScene(){
		GameScene scene = new GameScene();
		Scene.Frame(0.02f);
		CharacterPanelUI panel = scene.CharacterPanel;
		Assert.Equal("LV10 SwordWoman", panel.CharacterTypeAndLevelLabel.text);
		Assert.Equal("CharacterLogo2", panel.CharacterLogo.spriteName);
		// 0.25 is GameScene's CurExp 30 over MaxExp 120.
		Assert.Equal(0.25f, panel.ExpBar.value);
		Assert.Equal("Crit：5.00%", panel.BJLabel.text);
		Assert.Equal("Attack：40", panel.GJLLabel.text);
	}
}
