/*
 * Plays one walk-through on the player rig: walking over three pickups fills the bag, then G, the
 * scroll wheel and Q are pressed in turn, each checked through EquipmentHandler, Injuries and the
 * HUD texts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	// Walking over ammo and a medpack fills the bag, G spends a medpack to heal, Q takes a
	// weapon and drops it, and the scroll wheel swaps to the backup weapon.
	[Fact]
	public void PickUpHealSwapAndDrop()
	{
		GameObject player = null;
		Game.Load(() =>
		{
			player = Game.Player();
			Builders.AmmoPickup(new Vector3(0, 0, 2), 20);
			Builders.MedpackPickup(new Vector3(0, 0, 3));
			Builders.WeaponPickup(typeof(SemiautoPistol), new Vector3(0, 0, 4));
		});
		EquipmentHandler hands = player.GetComponent<EquipmentHandler>();
		Game.Point(new Vector3(0, 0, 9));
		// Forty frames of W toward the pointer carry the player over the pickups; twenty idle
		// frames follow so the prompt and sounds are in.
		string printed = Game.Press(KeyCode.W, 40) + Game.Frames(20);
		Assert.Contains("audio: AmmoAudio", printed);
		Assert.Contains("audio: MedAudio", printed);
		Assert.Contains("Q to pick up Pistol", Game.Texts());
		Game.Press(KeyCode.Q);
		Assert.IsType<SemiautoPistol>(hands.getCurrentWeapon());
		// HUD checks read Engine.drawn, so a frame is run after a change before reading it.
		Game.Frames(1);
		Assert.Contains("0/20", Game.Texts());
		// The count is the text drawn right after its label.
		Assert.Equal("1", Game.Texts()[Game.Texts().IndexOf("Medpacks (G)") + 1]);

		Injuries hurt = player.GetComponent<Injuries>();
		hurt.Daze();
		Assert.Contains("audio: BandageAudio", Game.Press(KeyCode.G));
		Assert.False(hurt.DazedStatus());
		Game.Frames(1);
		Assert.Equal("0", Game.Texts()[Game.Texts().IndexOf("Medpacks (G)") + 1]);

		Input.scroll = 1;
		Game.Frames(1);
		Assert.IsType<Unarmed>(hands.getCurrentWeapon());
		Assert.True(player.transform.FindChild("unarmed").gameObject.activeSelf);
		Input.scroll = -1;
		Game.Frames(1);
		Assert.IsType<SemiautoPistol>(hands.getCurrentWeapon());

		Game.Press(KeyCode.Q);
		Game.Frames(1);
		Assert.IsType<Unarmed>(hands.getCurrentWeapon());
		GameObject dropped = Engine.ActiveObjects().Single(g => g.name == "semiautopistol_pickup(Clone)");
		Assert.Equal(1f, Vector3.Distance(dropped.transform.position, player.transform.position), 0.01f);
	}
}
