using UnityEngine;
using Xunit;

public class PlayerTests
{
	// WASD walks toward the pointer's side, the player faces the pointer, the camera follows,
	// sprinting costs energy, sneaking is slow, and footsteps reach a zombie.
	[Fact]
	public void WalkFaceSprintSneakAndBeHeard()
	{
		GameObject player = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Builders.Zombie(new Vector3(24, 0, 0), Zombie.ACTION.idle);
		});
		Game.Point(new Vector3(10, 0, 0));
		Game.Press(KeyCode.D, 50);
		Assert.InRange(player.transform.position.x, 4.8f, 5.2f);
		Assert.True(Vector3.Dot(player.transform.forward, Vector3.right) > 0.99f);
		Vector3 camera = Camera.main.transform.position;
		Assert.InRange(camera.x - player.transform.position.x, 0f, 2.1f);
		Game.Frames(80);
		Assert.Equal(Zombie.ACTION.chasing, zombie.GetComponent<Zombie>().state);

		PlayerMovement move = player.GetComponent<PlayerMovement>();
		PlayerStamina stamina = player.GetComponent<PlayerStamina>();
		float energy = stamina.GetCurrentEnergy();
		Input.SetKey(KeyCode.LeftShift, true);
		Game.Press(KeyCode.W, 10);
		Input.SetKey(KeyCode.LeftShift, false);
		Assert.True(move.currentSpeed > move.walkSpeed);
		Assert.True(stamina.GetCurrentEnergy() < energy);

		Game.Frames(200);
		float z = player.transform.position.z;
		Input.SetKey(KeyCode.LeftControl, true);
		Game.Press(KeyCode.W, 50);
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.Equal(move.sneakSpeed, move.currentSpeed);
		Assert.InRange(player.transform.position.z - z, 0.5f, 1.6f);
	}

	// Energy goes on a punch and comes back, stamina drains faster when hurt, the HUD bar
	// shows it, and exhaustion counts down to death.
	[Fact]
	public void EnergyStaminaAndExhaustion()
	{
		GameObject player = null;
		Game.Load(() => player = Game.Player());
		PlayerStamina stamina = player.GetComponent<PlayerStamina>();
		Game.Frames(2);
		float before = stamina.GetCurrentEnergy();
		Game.Press(KeyCode.Mouse0);
		Assert.Equal(before - 400 + 16, stamina.GetCurrentEnergy(), 0.1f);
		Game.Seconds(1);
		Assert.Equal(before - 400 + 16 + 800, stamina.GetCurrentEnergy(), 0.1f);
		Assert.Contains(Engine.drawn, d => d.texture == stamina.fgImage && d.rect.width == 200 * (before + 416) / 10000);

		float stam = stamina.GetCurrentStam();
		Game.Seconds(5);
		Assert.Equal(stam - 40, stamina.GetCurrentStam(), 0.1f);
		player.GetComponent<Injuries>().Wound();
		Game.Seconds(5);
		Assert.Equal(stam - 40 - 640, stamina.GetCurrentStam(), 0.1f);

		stamina.currentStam = 12;
		string printed = Game.Seconds(1);
		Assert.Contains("audio: DyingAudio", printed);
		Assert.Contains("You are dying of", Game.Texts());
		Game.Seconds(31);
		Assert.Contains(Game.TextColour("exhaustion!"), new[] { Color.red, Color.white });
		printed = Game.Seconds(15);
		Assert.Contains("audio: Player", printed);
		Assert.True(player.GetComponent<Injuries>().DeadStatus());

		// Respawned, a punch that spends stamina under 10 after this frame's Update starts the
		// same countdown.
		Game.Seconds(3.5f);
		stamina.currentStam = 300;
		stamina.currentEnergy = 89;
		Assert.Contains("audio: DyingAudio", Game.Press(KeyCode.Mouse0) + Game.Seconds(1));
		Assert.False(player.GetComponent<Injuries>().DeadStatus());
	}

	// The weak punch staggers and pushes; a strong punch on a staggered zombie dazes it, then
	// cripples it, then kills it.
	[Fact]
	public void WeakPunchStaggersStrongPunchEscalates()
	{
		GameObject player = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Game.Dummy(new Vector3(0, 0, 1.5f));
			// As on a rigged model, its only renderer is the root's.
			Object.Destroy(zombie.renderer);
		});
		Injuries hurt = zombie.GetComponent<Injuries>();
		Game.Point(new Vector3(0, 0, 5));
		Game.Frames(2);
		Color[] steps = { Color.yellow, Color.red, Color.black };
		foreach (Color step in steps)
		{
			zombie.transform.position = new Vector3(0, 0, 1.5f);
			zombie.rigidbody.velocity = Vector3.zero;
			Assert.Contains("audio: hit2Audio", Game.Press(KeyCode.Mouse0) + Game.Frames(19));
			Assert.True(hurt.StaggeredStatus());
			Assert.True(zombie.transform.position.z > 1.8f);
			zombie.transform.position = new Vector3(0, 0, 1.5f);
			zombie.rigidbody.velocity = Vector3.zero;
			Game.Frames(2);
			Game.Press(KeyCode.Mouse1, 40);
			Assert.Equal(step, Game.Root(zombie));
			Game.Frames(20);
		}
		Assert.True(hurt.DeadStatus());
	}
}
