/*
 * Checks single rules in isolation: each test loads the player rig plus what its builder makes,
 * then calls component methods directly and reads counts, statuses and the root colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game rests on.
public class RuleTests
{
	/// <summary>
	/// Set by WithPlayer and shared by the tests; Game.cs turns off parallel runs, so one test at a
	/// time writes it.
	/// </summary>
	static GameObject player;

	/// <summary>
	/// Loads the scene, runs one frame before the test acts, and returns what build made, or null
	/// without a builder.
	/// </summary>
	static GameObject WithPlayer(System.Func<GameObject> build = null)
	{
		GameObject made = null;
		Game.Load(() =>
		{
			player = Game.Player();
			if (build != null) made = build();
		});
		Game.Frames(1);
		return made;
	}

	[Fact]
	public void InjuriesCountDazesAndCripplesAndHealStepByStep()
	{
		GameObject zombie = WithPlayer(() => Game.Dummy(new Vector3(0, 0, 10)));
		Injuries hurt = zombie.GetComponent<Injuries>();
		// Four dazes leave dazedHP at 1 and the root yellow; the fifth turns it red, sets dazedHP
		// back to 5 and crippledHP to 2.
		for (int i = 0; i < 4; i++) hurt.Daze();
		Assert.Equal(Color.yellow, Game.Root(zombie));
		Assert.Equal(1, hurt.getDazedHP());
		Assert.False(hurt.CrippledStatus());
		hurt.Daze();
		Assert.Equal(Color.red, Game.Root(zombie));
		Assert.Equal(5, hurt.getDazedHP());
		Assert.Equal(2, hurt.getCrippledHP());
		hurt.Daze();
		Assert.Equal(Color.red, Game.Root(zombie));
		// From 2, one cripple leaves the zombie alive and the second kills it.
		hurt.Cripple();
		Assert.False(hurt.DeadStatus());
		hurt.Cripple();
		Assert.True(hurt.DeadStatus());
		Assert.Equal(Color.black, Game.Root(zombie));
		Assert.False(zombie.GetComponent<Zombie>().enabled);
		Game.Frames(1);
		Assert.Contains(Engine.ActiveObjects(), g => g.name == "Splatter(Clone)");

		Injuries mine = player.GetComponent<Injuries>();
		mine.Daze();
		mine.Cripple();
		mine.Bleeding();
		mine.Wound();
		// Each heal lifts one layer: the first clears the cripple and the bleeding, the second the
		// daze and the wound.
		mine.heal();
		Assert.True(mine.DazedStatus() && !mine.CrippledStatus());
		Assert.True(mine.WoundStatus() && !mine.BleedingStatus());
		mine.heal();
		Assert.False(mine.DazedStatus() || mine.WoundStatus());
		Assert.False(player.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void UseEnergyDrawsOnStaminaWhenEnergyRunsShort()
	{
		WithPlayer();
		PlayerStamina stamina = player.GetComponent<PlayerStamina>();
		// Worked: 300 from 500 energy leaves 200; 700 spends those 200 and takes the other 500
		// from stamina, 1000 to 500; 600 against no energy and 500 stamina is refused.
		stamina.currentEnergy = 500;
		stamina.currentStam = 1000;
		Assert.True(stamina.UseEnergy(300));
		Assert.Equal(200, stamina.GetCurrentEnergy());
		Assert.True(stamina.UseEnergy(700));
		Assert.Equal(0, stamina.GetCurrentEnergy());
		Assert.Equal(500, stamina.GetCurrentStam());
		Assert.False(stamina.UseEnergy(600));
		Assert.Equal(500, stamina.GetCurrentStam());
	}

	[Fact]
	public void ReloadMovesRoundsFromTheBagAndAnEmptyBagClicks()
	{
		WithPlayer();
		InvGUI bag = player.GetComponent<InvGUI>();
		EquipmentHandler hands = player.GetComponent<EquipmentHandler>();
		Weapon pistol = player.GetComponent<SemiautoPistol>();
		hands.weaponSwap(pistol);
		// With 20 in the bag a reload fills the 13-round clip and leaves 7.
		bag.changeQty("pistolAmmo1", 20);
		Assert.True(pistol.reload());
		Assert.Equal(13, pistol.getClipLeft());
		Assert.Equal(7, bag.getQty("pistolAmmo1"));
		pistol.dumpClip();
		// Ten loaded and 7 - 4 = 3 in the bag: the reload tops up to 13 and empties the bag.
		pistol.reload(10);
		bag.changeQty("pistolAmmo1", -4);
		Assert.True(pistol.reload());
		Assert.Equal(13, pistol.getClipLeft());
		Assert.Equal(0, bag.getQty("pistolAmmo1"));
		pistol.dumpClip();
		Assert.False(pistol.reload());
		// After a wait, a click with an empty clip and an empty bag gives the miss sound only.
		Game.Seconds(3);
		string printed = Game.Press(KeyCode.Mouse0);
		Assert.Contains("audio: miss1Audio", printed);
		Assert.DoesNotContain("audio: reloadAudio", printed);

		bag.changeQty("pistolAmmo1", 5);
		Assert.Contains("audio: reloadAudio", Game.Press(KeyCode.Mouse0));
		Assert.Equal(5, pistol.getClipLeft());
		Game.Seconds(3);
		// Q drops the pistol, and the 5 rounds in its clip go back to the bag.
		Game.Press(KeyCode.Q);
		Assert.Equal(5, bag.getQty("pistolAmmo1"));
		Assert.Equal(0, pistol.getClipLeft());
	}

	[Fact]
	public void InventoryCountsNeverGoBelowZeroMedpacks()
	{
		WithPlayer();
		InvGUI bag = player.GetComponent<InvGUI>();
		bag.changeQty("medpacks", -1);
		Assert.Equal(0, bag.getQty("medpacks"));
		bag.changeQty("medpacks", 2);

		player.GetComponent<Injuries>().Daze();
		bag.changeQty("medpacks", -2);
		Game.Press(KeyCode.G);
		Assert.True(player.GetComponent<Injuries>().DazedStatus());
		bag.changeQty("medpacks", 1);
		// Healed, the player keeps the medpack: G neither plays the bandage sound nor spends it.
		player.GetComponent<Injuries>().heal();
		Assert.DoesNotContain("audio: BandageAudio", Game.Press(KeyCode.G));
		Assert.Equal(1, bag.getQty("medpacks"));
	}

	[Fact]
	public void NoiseReachesListenersByLoudnessAndRange()
	{
		GameObject near = null, quiet = null, far = null;
		WithPlayer(() =>
		{
			near = Builders.Zombie(new Vector3(0, 0, 20), Zombie.ACTION.idle);
			quiet = Builders.Zombie(new Vector3(0, 0, -26), Zombie.ACTION.idle);
			quiet.transform.rotation = Quaternion.Euler(0, 180, 0);
			far = Builders.Zombie(new Vector3(30, 0, 0), Zombie.ACTION.idle);
			far.transform.rotation = Quaternion.Euler(0, 90, 0);
			return null;
		});
		MakeNoise noise = player.GetComponent<MakeNoise>();
		// Loudness 750 reaches the zombie 20 away but not the one 26 away; 5000 reaches 26 but not
		// the one 30 away.
		noise.Noise(player.transform, 750);
		Game.Frames(70);
		Assert.Equal(Zombie.ACTION.chasing, near.GetComponent<Zombie>().state);
		Assert.Equal(Zombie.ACTION.idle, quiet.GetComponent<Zombie>().state);
		noise.Noise(player.transform, 5000);
		Game.Frames(70);
		Assert.Equal(Zombie.ACTION.chasing, quiet.GetComponent<Zombie>().state);
		Assert.Equal(Zombie.ACTION.idle, far.GetComponent<Zombie>().state);
		// A sense whose source is gone is weighed without it.
		far.GetComponent<Zombie>().addSense(new Zombie.Attention());
		Game.Frames(70);
	}

	[Fact]
	public void DoorsAndWindowsBreakAtZeroAndLockedOnesTakeNoDamage()
	{
		Door door = null;
		LockedDoor locked = null;
		TutorialDoor gate = null;
		GameObject window = null;
		WithPlayer(() =>
		{
			Builders.Tutorial(new Vector3(50, 0, 0));
			door = Builders.Door(new Vector3(0, 0, 1.5f));
			locked = Builders.LockedDoor(new Vector3(10, 0, 0));
			gate = Builders.TutorialDoor(new Vector3(20, 0, 0));
			window = Builders.Window(new Vector3(30, 0, 0));
			return null;
		});
		// A door has ten points: 9 leaves it standing and one more breaks it.
		door.damageDoor(9);
		Assert.False(door.isBroken());
		door.damageDoor(1);
		Assert.True(door.isBroken());
		Assert.False(door.renderer.enabled || door.collider.enabled);
		Game.Seconds(6);
		Game.Press(KeyCode.E);
		Assert.False(door.renderer.enabled);

		locked.damageDoor(10);
		gate.damageDoor(10);
		Assert.False(locked.isBroken() || gate.isBroken());
		// Setting tutorial stage 3 and running a frame makes the tutorial door breakable.
		Tutorial.sequence[3] = true;
		Game.Frames(1);
		gate.damageDoor(10);
		Assert.True(gate.isBroken());

		Window pane = window.GetComponent<Window>();
		pane.damageWindow(2);
		Assert.True(window.renderer.enabled);
		pane.damageWindow(1);
		Assert.False(window.renderer.enabled || window.collider.enabled);
	}

	[Fact]
	public void ZombieGrabsCloseClawsFurtherAndMissesBehind()
	{
		// The dummy 1.5 away, facing the player, grabs: the first grab cripples without dazing,
		// the second kills.
		GameObject zombie = WithPlayer(() => Game.Dummy(new Vector3(0, 0, 1.5f)));
		zombie.transform.rotation = Quaternion.Euler(0, 180, 0);
		ZombieAttack attack = zombie.GetComponent<ZombieAttack>();
		attack.enabled = true;
		Game.Frames(1);
		Injuries hurt = player.GetComponent<Injuries>();
		attack.AttackBegin(player.transform);
		Game.Seconds(1.5f);
		Assert.True(hurt.CrippledStatus() && !hurt.DazedStatus());
		Game.Seconds(1);
		attack.AttackBegin(player.transform);
		Game.Seconds(1.5f);
		Assert.True(hurt.DeadStatus());
		Assert.Equal(Color.black, player.renderer.material.color);

		// 3.5 s after death the player is alive; from 2.5 away the attack claws, dazing and
		// bleeding, then crippling and wounding.
		Game.Seconds(3.5f);
		Assert.False(hurt.DeadStatus());
		zombie.transform.position = new Vector3(0, 0, 2.5f);
		attack.AttackBegin(player.transform);
		Game.Seconds(1.5f);
		Assert.True(hurt.DazedStatus() && hurt.BleedingStatus() && !hurt.CrippledStatus());
		Game.Seconds(1);
		attack.AttackBegin(player.transform);
		Game.Seconds(1.5f);
		Assert.True(hurt.CrippledStatus() && hurt.WoundStatus());

		hurt.ResetAll();
		zombie.transform.rotation = Quaternion.identity;
		Game.Seconds(1);
		attack.AttackBegin(player.transform);
		Game.Seconds(1.5f);
		Assert.False(hurt.DazedStatus() || hurt.CrippledStatus());

		Door door = Builders.Door(new Vector3(0, 0, 5));
		Game.Seconds(1);
		attack.AttackBegin(door.transform);
		Game.Seconds(1.5f);
		// The swing took two of the door's ten points: 7 more leaves it standing, 8 breaks it.
		door.damageDoor(7);
		Assert.False(door.isBroken());
		door.damageDoor(1);
		Assert.True(door.isBroken());
	}

	[Fact]
	public void ShotsCrippleOrDazeByWhereTheyHitAndMissesNag()
	{
		GameObject zombie = WithPlayer(() => Game.Dummy(new Vector3(0, 0, 2.1f)));
		EquipmentHandler hands = player.GetComponent<EquipmentHandler>();
		Weapon rifle = player.GetComponent<BoltActionRifle>();
		hands.weaponSwap(rifle);
		player.GetComponent<InvGUI>().changeQty("pistolAmmo1", 50);
		Game.Point(new Vector3(0, 0, 10));
		Game.Press(KeyCode.R);
		Game.Seconds(6);
		Injuries hurt = zombie.GetComponent<Injuries>();
		// At 0.47 to the side the shot dazes (yellow), at 0.35 it cripples (red); the root is
		// reset to white so the mark is this shot's.
		foreach ((float offset, Color mark) in new[] { (0.47f, Color.yellow), (0.35f, Color.red) })
		{
			hurt.ResetAll();
			zombie.transform.FindChild("root").renderer.materials[1].color = Color.white;
			zombie.transform.position = new Vector3(offset, 0, 2.1f);
			zombie.rigidbody.velocity = Vector3.zero;
			Input.SetKey(KeyCode.Mouse1, true);
			Game.Seconds(5);
			Game.Press(KeyCode.Mouse0);
			Game.Frames(5);
			Input.SetKey(KeyCode.Mouse1, false);
			Game.Seconds(2);
			Assert.Equal(mark, Game.Root(zombie));
		}

		// With the zombie gone and a door in the line of fire, the hint stays away for three
		// misses and shows after the fourth.
		zombie.transform.position = new Vector3(40, 0, 0);
		Builders.Door(new Vector3(0, 0, 3));
		Game.Press(KeyCode.R);
		Game.Seconds(6);
		for (int i = 0; i < 4; i++)
		{
			Assert.DoesNotContain("narrow your aim", Game.Texts());
			Input.SetKey(KeyCode.Mouse1, true);
			Game.Seconds(1);
			Game.Press(KeyCode.Mouse0);
			Game.Seconds(1);
			Input.SetKey(KeyCode.Mouse1, false);
		}
		Assert.Contains("narrow your aim", Game.Texts());
	}
}
