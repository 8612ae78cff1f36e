using UnityEngine;
using Xunit;

public class CharacterTests
{
	// Job 9: a zombie's claw dazes the player and makes it bleed, the Condition HUD says so, and a
	// medpack heals it.
	[Fact]
	public void ClawInjuresHudShowsAndMedpackHeals()
	{
		GameObject player = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Game.Dummy(new Vector3(0, 0, 2.2f));
			zombie.transform.rotation = Quaternion.Euler(0, 180, 0);
		});
		Game.Frames(2);
		Assert.Contains("Healthy", Game.Texts());
		zombie.GetComponent<ZombieAttack>().enabled = true;
		Game.Frames(1);
		zombie.GetComponent<ZombieAttack>().AttackBegin(player.transform);
		Assert.Contains("audio: HitSound", Game.Seconds(1.5f));
		Injuries hurt = player.GetComponent<Injuries>();
		Assert.True(hurt.DazedStatus() && hurt.BleedingStatus());
		Assert.True(player.GetComponent<ParticleSystem>().isPlaying);
		Assert.Contains("Fractures", Game.Texts());
		Assert.Contains("Bleeding", Game.Texts());
		Assert.Equal(Color.yellow, Game.TextColour("Condition"));

		player.GetComponent<InvGUI>().changeQty("medpacks", 1);
		Game.Press(KeyCode.G);
		Game.Frames(1);
		Assert.Contains("Healthy", Game.Texts());
		Assert.False(player.GetComponent<ParticleSystem>().isPlaying);
	}

	// Job 10: a zombie that sees the player screams, closes in and attacks; killed, it sinks and
	// stops blocking.
	[Fact]
	public void ZombieSeesChasesAttacksDiesAndSinks()
	{
		GameObject player = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			zombie = Builders.Zombie(new Vector3(0, 0, 8), Zombie.ACTION.idle);
			zombie.transform.rotation = Quaternion.Euler(0, 180, 0);
		});
		Assert.Contains("audio: ScreamSound", Game.Seconds(1.5f));
		Injuries hurt = player.GetComponent<Injuries>();
		for (int i = 0; i < 20 && !hurt.DazedStatus() && !hurt.CrippledStatus(); i++) Game.Seconds(1);
		Assert.True(hurt.DazedStatus() || hurt.CrippledStatus());

		zombie.GetComponent<Injuries>().Kill();
		Assert.True(zombie.GetComponent<AudioSource>().isPlaying);
		Assert.True(zombie.animation.IsPlaying("die"));
		Game.Seconds(2);
		Assert.True(zombie.transform.position.y < -0.1f);
		Assert.False(zombie.collider.enabled);
		Assert.False(zombie.GetComponent<Zombie>().enabled);
	}

	// Job 10: a zombie that roams moans now and then, and one that hears a noise heads for it.
	[Fact]
	public void ZombieRoamsMoansAndHears()
	{
		GameObject player = null, roamer = null, listener = null;
		Game.Load(() =>
		{
			player = Game.Player();
			roamer = Builders.Zombie(new Vector3(40, 0, 0), Zombie.ACTION.asleep);
			listener = Builders.Zombie(new Vector3(0, 0, -20), Zombie.ACTION.idle);
		});
		Assert.Contains("audio: MoanSound", Game.Seconds(20));
		Assert.NotEqual(new Vector3(40, 0, 0), roamer.transform.position);
		player.GetComponent<MakeNoise>().Noise(player.transform, 1000);
		Game.Seconds(3);
		Assert.Equal(Zombie.ACTION.chasing, listener.GetComponent<Zombie>().state);
		Assert.True(listener.transform.position.z > -19);
	}

	// Job 10: a zombie that meets a door on its way to the player breaks it down.
	[Fact]
	public void ZombieBreaksDoor()
	{
		GameObject door = null;
		Game.Load(() =>
		{
			Game.Player();
			door = Builders.Door(new Vector3(0, 0, 4)).gameObject;
			Builders.Zombie(new Vector3(0, 0, 7), Zombie.ACTION.idle).transform.rotation = Quaternion.Euler(0, 180, 0);
		});
		string printed = "";
		for (int i = 0; i < 30 && door.renderer.enabled; i++) printed += Game.Seconds(1);
		Assert.False(door.renderer.enabled);
		Assert.Contains("audio: Door", printed);
	}

	// Job 11: a human that sees the player flees, and a zombie that grabs a crippled human kills it
	// and makes it one of its own.
	[Fact]
	public void HumanFleesAndIsZombified()
	{
		GameObject player = null, human = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			human = Builders.Human(new Vector3(0, 0, 5));
			human.transform.rotation = Quaternion.Euler(0, 180, 0);
			zombie = Game.Dummy(new Vector3(30, 0, 0));
		});
		Game.Seconds(5);
		Assert.Equal(Human.ACTION.fleeing, human.GetComponent<Human>().state);
		Assert.True(human.transform.position.z > 6);

		human.transform.position = new Vector3(30, 0, 1.5f);
		human.rigidbody.velocity = Vector3.zero;
		human.GetComponent<Injuries>().Cripple();
		zombie.GetComponent<ZombieAttack>().enabled = true;
		Game.Frames(1);
		zombie.GetComponent<ZombieAttack>().AttackBegin(human.transform);
		Game.Seconds(1.5f);
		Assert.True(human.GetComponent<Injuries>().DeadStatus());
		Assert.Equal("Enemy", human.tag);
		Assert.False(human.GetComponent<Human>().enabled);
		Assert.Equal(Color.black, human.renderer.material.color);
	}
}
