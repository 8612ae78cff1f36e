using UnityEngine;
using Xunit;

public class CharacterTests
{
	// A dazed, bleeding player sheds blood, and the Condition HUD lists both, in yellow.
	[Fact]
	public void InjuriesShowOnTheConditionHud()
	{
		GameObject player = null;
		Game.Load(() => player = Game.Player());
		Game.Frames(2);
		Assert.Contains("Healthy", Game.Texts());
		Injuries hurt = player.GetComponent<Injuries>();
		hurt.Daze();
		hurt.Bleeding();
		Game.Frames(2);
		Assert.True(player.GetComponent<ParticleSystem>().isPlaying);
		Assert.Contains("Fractures", Game.Texts());
		Assert.Contains("Bleeding", Game.Texts());
		Assert.Equal(Color.yellow, Game.TextColour("Condition"));
	}

	// A zombie that sees the player screams, closes in and attacks; killed, it sinks and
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

	// A zombie that roams moves and moans now and then.
	[Fact]
	public void ZombieRoamsAndMoans()
	{
		GameObject roamer = null;
		Game.Load(() =>
		{
			Game.Player();
			roamer = Builders.Zombie(new Vector3(40, 0, 0), Zombie.ACTION.asleep);
		});
		Assert.Contains("audio: MoanSound", Game.Seconds(20));
		Assert.NotEqual(new Vector3(40, 0, 0), roamer.transform.position);
	}

	// A zombie that meets a door on its way to the player breaks it down.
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

	// A human that sees the player flees, and a zombie that grabs a crippled human kills it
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
