/*
 * Hands the player each weapon through a real pickup and Q, then uses it on a Dummy zombie and
 * reads the result from the root's marker colour, Injuries and the sounds printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// Set in each test's Load and read by Take.
	/// </summary>
	static GameObject player;

	/// <summary>
	/// Drops a pickup of the given weapon type under the player, waits twenty frames for its
	/// prompt, and expects Q to equip it.
	/// </summary>
	static void Take(System.Type weapon)
	{
		Builders.WeaponPickup(weapon, player.transform.position);
		Game.Frames(20);
		Assert.Contains("audio: WPickupAudio", Game.Press(KeyCode.Q));
		Assert.Equal(weapon, player.GetComponent<EquipmentHandler>().getCurrentWeapon().GetType());
	}

	/// <summary>
	/// Zeroes the velocity too, so a push from an earlier hit does not carry the target off its
	/// spot.
	/// </summary>
	static void Place(GameObject target, Vector3 position)
	{
		target.transform.position = position;
		target.rigidbody.velocity = Vector3.zero;
	}

	// The bat's radial swing dazes, the sledgehammer's overhead swing kills, and swings break
	// a window.
	[Fact]
	public void BatAndSledgehammerSwings()
	{
		GameObject zombie = null, window = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Game.Dummy(new Vector3(0, 0, 1.5f));
			window = Builders.Window(new Vector3(-2, 0, 0));
		});
		Game.Point(new Vector3(0, 0, 5));
		Take(typeof(BaseballBat));
		Assert.Contains("audio: hit1Audio", Game.Press(KeyCode.Mouse0) + Game.Frames(30));
		Assert.Equal(Color.yellow, Game.Root(zombie));

		Take(typeof(Sledgehammer));
		// Taking the sledgehammer leaves the bat behind as a pickup.
		Assert.Contains(Engine.ActiveObjects(), g => g.name == "bat_pickup(Clone)");
		Place(zombie, new Vector3(0, 0, 2.5f));
		Assert.Contains("audio: hit2Audio", Game.Press(KeyCode.Mouse1) + Game.Frames(60));
		Assert.Equal(Color.black, Game.Root(zombie));

		// The zombie goes far off and the pointer turns the player toward the window 2 to the
		// left; sixty frames pass before each of three swings.
		Place(zombie, new Vector3(0, 0, 40));
		Game.Point(new Vector3(-5, 0, 0));
		string printed = Game.Frames(60);
		for (int i = 0; i < 3; i++) printed += Game.Press(KeyCode.Mouse0) + Game.Frames(60);
		Assert.Contains("audio: Window", printed);
		Assert.False(window.renderer.enabled);
	}

	// The machete's impale kills dead ahead and cripples twice a little off centre; the slash
	// cripples near the middle and dazes at the side.
	[Fact]
	public void MacheteImpaleAndSlash()
	{
		GameObject zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Game.Dummy(new Vector3(0, 0, 2));
		});
		Game.Point(new Vector3(0, 0, 5));
		Take(typeof(Machete));
		Game.Press(KeyCode.Mouse0);
		Game.Frames(30);
		Assert.True(zombie.GetComponent<Injuries>().DeadStatus());

		// A fresh scene, so the second machete test does not start from the first's kill.
		GameObject second = null;
		Game.Load(() =>
		{
			player = Game.Player();
			second = Game.Dummy(new Vector3(0, 0, 2));
		});
		Take(typeof(Machete));
		// Five degrees to the left: the pointer goes to (-sin 5°, 0, cos 5°) × 5, about (-0.44, 0,
		// 4.98).
		float off = 5 * Mathf.Deg2Rad;
		Game.Point(new Vector3(-System.MathF.Sin(off), 0, System.MathF.Cos(off)) * 5);
		Game.Frames(1);
		Game.Press(KeyCode.Mouse0);
		Game.Frames(30);
		Injuries hurt = second.GetComponent<Injuries>();
		Assert.False(hurt.DeadStatus());
		Assert.True(hurt.CrippledStatus());
		Assert.Equal(1, hurt.getCrippledHP());

		hurt.ResetAll();
		Game.Point(new Vector3(0, 0, 5));
		Game.Press(KeyCode.Mouse1);
		Game.Frames(30);
		Assert.True(hurt.CrippledStatus());
		hurt.ResetAll();
		// At (1.5, 0, 1.5) the zombie sits 45° to the side, where the slash dazes only.
		Place(second, new Vector3(1.5f, 0, 1.5f));
		Game.Press(KeyCode.Mouse1);
		Game.Frames(30);
		Assert.True(hurt.DazedStatus() && !hurt.CrippledStatus());
		Assert.Equal(Color.yellow, Game.Root(second));
	}

	// The pistol's HUD and spread lines show, R reloads from the bag, aiming narrows the
	// spread, and a shot sounds, kills, leaves a tracer to the hit and spends a round.
	[Fact]
	public void AimShootAndReload()
	{
		GameObject zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Game.Dummy(new Vector3(0, 0, 3));
			Builders.AmmoPickup(Vector3.zero, 20);
		});
		Game.Point(new Vector3(0, 0, 5));
		Take(typeof(SemiautoPistol));
		Game.Frames(1);
		Weapon pistol = player.GetComponent<SemiautoPistol>();
		Assert.Contains("Pistol", Game.Texts());
		Assert.True(GameObject.Find("SpreadIndicator").GetComponent<LineRenderer>().enabled);
		Assert.Contains("audio: reloadAudio", Game.Press(KeyCode.R));
		Game.Seconds(3);
		// The 20 rounds from the pickup underfoot fill the 13-round clip and leave 7, shown as
		// 13/7.
		Assert.Contains("13/7", Game.Texts());

		float hip = pistol.getSpread();
		Input.SetKey(KeyCode.Mouse1, true);
		Game.Seconds(2);
		Assert.True(pistol.getSpread() > hip);
		string printed = Game.Press(KeyCode.Mouse0) + Game.Frames(10);
		Input.SetKey(KeyCode.Mouse1, false);
		Assert.Contains("audio: hit1Audio", printed);
		Assert.Contains("audio: Zombie", printed);
		Assert.Equal(Color.black, Game.Root(zombie));
		LineRenderer tracer = Engine.ActiveObjects().Single(g => g.name == "Line(Clone)").GetComponent<LineRenderer>();
		// The tracer ends near z = 2.5, short of the zombie's centre at 3.
		Assert.InRange(tracer.GetPosition(1).z, 2.4f, 2.6f);
		// One shot spends one round: 12/7.
		Assert.Contains("12/7", Game.Texts());
	}
}
