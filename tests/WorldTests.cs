using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	// E opens a door for five seconds; the locked door opens once its guard dies; the
	// tutorial door from tutorial stage 3.
	[Fact]
	public void DoorsOpenCloseAndUnlock()
	{
		GameObject player = null, guard = null;
		Door door = null;
		LockedDoor locked = null;
		TutorialDoor gate = null;
		Game.Load(() =>
		{
			player = Game.Player();
			Builders.Tutorial(new Vector3(0, 0, -40));
			door = Builders.Door(new Vector3(0, 0, 1.5f));
			locked = Builders.LockedDoor(new Vector3(20, 0, 1.5f));
			gate = Builders.TutorialDoor(new Vector3(-20, 0, 1.5f));
			guard = Builders.TutorialZombie(new Vector3(20, 0, 8), locked, "Splat", Vector3.zero);
			guard.GetComponent<Zombie>().enabled = false;
		});
		Game.Frames(2);
		Assert.Contains("E to open door", Game.Texts());
		Assert.Contains("audio: Door", Game.Press(KeyCode.E));
		Assert.False(door.renderer.enabled || door.collider.enabled);
		Game.Seconds(4.9f);
		Assert.False(door.renderer.enabled);
		Game.Seconds(0.2f);
		Assert.True(door.renderer.enabled && door.collider.enabled);

		player.transform.position = new Vector3(20, 0, 0);
		Game.Press(KeyCode.E);
		Assert.True(locked.renderer.enabled);
		guard.GetComponent<Injuries>().Kill();
		Game.Frames(2);
		Assert.Same(locked.lightened, locked.renderer.material);
		Game.Press(KeyCode.E);
		Assert.False(locked.renderer.enabled);

		player.transform.position = new Vector3(-20, 0, 0);
		Game.Press(KeyCode.E);
		Assert.True(gate.renderer.enabled);
		Tutorial.sequence[3] = true;
		Game.Frames(1);
		Game.Press(KeyCode.E);
		Assert.False(gate.renderer.enabled);
	}

	// The hint zones play their rounds and advance the stages, which spawn a medpack, a bat
	// and the door zones; the tutorial zombie asks for a power attack when it is nearly dazed.
	[Fact]
	public void TutorialStagesSpawnTheirParts()
	{
		GameObject player = null, zombie = null;
		Game.Load(() =>
		{
			player = Game.Player();
			Builders.TutorialZone(new Vector3(0, 0, 10), new Vector3(4, 2, 4), 1, 1f, "Sprinting costs energy", "", "Second round");
			Game.Dummy(new Vector3(0, 0, 10));
			Builders.Tutorial(new Vector3(0, 0, 30));
			zombie = Builders.TutorialZombie(new Vector3(60, 0, 0), Builders.LockedDoor(new Vector3(60, 0, 5)), "Splat", Vector3.zero);
			zombie.GetComponent<Zombie>().enabled = false;
		});
		// Only the player starts the rounds; coming back while they play does not restart them.
		Game.Frames(2);
		Assert.DoesNotContain("Sprinting costs energy", Game.Texts());
		player.transform.position = new Vector3(0, 0, 10);
		Game.Frames(1);
		Assert.Contains("Sprinting costs energy", Game.Texts());
		player.transform.position = Vector3.zero;
		Game.Seconds(1.1f);
		player.transform.position = new Vector3(0, 0, 10);
		Game.Frames(2);
		Assert.Contains("Second round", Game.Texts());
		Assert.DoesNotContain("Sprinting costs energy", Game.Texts());
		Assert.False(Tutorial.sequence[1]);
		Game.Seconds(0.9f);
		Assert.True(Tutorial.sequence[1]);

		Game.Frames(1);
		Assert.Contains(Engine.ActiveObjects(), g => g.name == "Medpack_tutorial(Clone)");
		player.transform.position = new Vector3(0, 0, 30);
		Game.Frames(2);
		Assert.Contains("Medpacks are stored for later", Game.Texts());
		Game.Seconds(6);
		Assert.True(Tutorial.sequence[2]);
		Game.Frames(1);
		GameObject bat = Engine.ActiveObjects().Single(g => g.name == "bat_pickup(Clone)");
		Assert.Equal(new Vector3(15.5f, 0, 21.25f), bat.transform.position);
		player.transform.position = bat.transform.position;
		Game.Seconds(9.1f);
		Assert.True(Tutorial.sequence[3]);
		Game.Frames(1);
		Assert.Equal(2, Engine.ActiveObjects().Count(g => g.name == "TutorialTrigger_box(Clone)"));
		player.transform.position = new Vector3(7, 0, 21);
		Game.Frames(2);
		Assert.Contains("Press E to open doors", Game.Texts());
		Assert.Single(Engine.ActiveObjects(), g => g.name == "TutorialTrigger_box(Clone)");

		Injuries hurt = zombie.GetComponent<Injuries>();
		for (int i = 0; i < 4; i++) hurt.Daze();
		Game.Frames(1);
		Assert.Contains("Right click to power attack", Game.Texts());
	}

	// A dead player is stopped, told so, and after three seconds stands at the last
	// checkpoint, healed and rested.
	[Fact]
	public void DeathAndRespawn()
	{
		GameObject player = null;
		Game.Load(() => player = Game.Player());
		PlayerMovement move = player.GetComponent<PlayerMovement>();
		move.lastCheckpoint = new Vector3(3, 0, 3);
		player.transform.position = new Vector3(10, 0, 0);
		Injuries hurt = player.GetComponent<Injuries>();
		Game.Frames(2);
		hurt.Cripple();
		hurt.Kill();
		Game.Frames(2);
		Assert.Contains("You have died", Game.Texts());
		Assert.False(move.enabled || player.GetComponent<EquipmentHandler>().enabled);
		Assert.False(player.transform.FindChild("Flashlight").GetComponent<Light>().enabled);
		Game.Seconds(3.1f);
		Assert.Equal(new Vector3(3, 0, 3), player.transform.position);
		Assert.False(hurt.DeadStatus() || hurt.CrippledStatus());
		Assert.True(move.enabled);
		Assert.Equal(6000f, player.GetComponent<PlayerStamina>().GetCurrentStam());
	}

	// The alert flashes red and white, event and inventory texts go after their time, and
	// the drawn cursor follows the pointer in place of the system's.
	[Fact]
	public void MessagesAndCursor()
	{
		Game.Load(() => Game.Player());
		Game.Frames(1);
		Assert.False(Screen.showCursor);
		AlertText.textToDisplay("Run", 2f, true);
		EventText.textToDisplay("Picked up nothing", 1f);
		InventoryText.textToDisplay("Q to do nothing", 0.5f);
		// Each colour holds for about 0.45 s, until the next toggle.
		string flashes = "";
		for (int i = 0; i < 50; i++)
		{
			Game.Frames(1);
			Color shown = Game.TextColour("Run");
			flashes += shown == Color.red ? "r" : shown == Color.white ? "w" : "?";
		}
		Assert.Matches("^[rw]+$", flashes);
		Assert.Contains(new string('r', 20), flashes);
		Assert.Contains(new string('w', 20), flashes);
		Assert.Contains("Picked up nothing", Game.Texts());
		Assert.DoesNotContain("Q to do nothing", Game.Texts());
		Game.Seconds(1.1f);
		Assert.DoesNotContain("Run", Game.Texts());
		Assert.DoesNotContain("Picked up nothing", Game.Texts());

		Input.mousePosition = new Vector3(100, 700, 0);
		Game.Frames(1);
		Assert.Contains(Engine.drawn, d => d.texture != null && d.rect.x == 84 && d.rect.y == 52);
	}

	// The music zone starts the camera's ambient sound and music once; E turns the radio off
	// and on again.
	[Fact]
	public void MusicZoneAndRadio()
	{
		GameObject player = null, radio = null;
		Game.Load(() =>
		{
			player = Game.Player();
			Builders.MusicZone(new Vector3(0, 0, 10), new Vector3(3, 2, 3));
			radio = Builders.Radio(new Vector3(1.5f, 0, 0));
		});
		Game.Frames(1);
		Assert.Contains("E to turn off radio", Game.Texts());
		Game.Press(KeyCode.E);
		Assert.True(radio.GetComponent<AudioSource>().mute);
		Game.Frames(1);
		Assert.Contains("E to turn on radio", Game.Texts());
		Game.Press(KeyCode.E);
		Assert.False(radio.GetComponent<AudioSource>().mute);

		player.transform.position = new Vector3(0, 0, 10);
		string printed = Game.Frames(1);
		Assert.Contains("audio: Ambient", printed);
		Assert.Contains("audio: Music", printed);
		player.transform.position = Vector3.zero;
		Game.Frames(1);
		player.transform.position = new Vector3(0, 0, 10);
		Assert.DoesNotContain("audio: Music", Game.Frames(1));
	}

	// The roof fades out while the player stands under it and back when it leaves.
	[Fact]
	public void RoofFades()
	{
		GameObject player = null, roof = null;
		Game.Load(() =>
		{
			player = Game.Player();
			roof = Builders.Roof(new Vector3(10, 0, 0), new Vector3(6, 4, 6));
		});
		Game.Frames(1);
		Assert.Equal(1f, roof.renderer.material.color.a);
		player.transform.position = new Vector3(10, 0, 0);
		Game.Frames(10);
		Assert.Equal(0.6f, roof.renderer.material.color.a, 0.01f);
		Game.Frames(20);
		Assert.Equal(0f, roof.renderer.material.color.a);
		player.transform.position = Vector3.zero;
		Game.Seconds(1);
		Assert.Equal(1f, roof.renderer.material.color.a);
	}

	// A zone spawns once, a death spawns its reward, effects destroy themselves, the tracer
	// fades out, and a pickup spins.
	[Fact]
	public void SpawningAndEffects()
	{
		GameObject player = null, zombie = null, spinner = null;
		Game.Load(() =>
		{
			player = Game.Player();
			Builders.SpawnZone(new Vector3(0, 0, 10), new Vector3(2, 2, 2), "Medpack_tutorial", new Vector3(0, 0, 20));
			zombie = Builders.TutorialZombie(new Vector3(40, 0, 0), Builders.LockedDoor(new Vector3(40, 0, 5)), "machete_pickup", new Vector3(40, 0, 3));
			zombie.GetComponent<Zombie>().enabled = false;
			spinner = Builders.Spinning(Builders.WeaponPickup(typeof(Magnum), new Vector3(-10, 0, 0)));
		});
		for (int i = 0; i < 2; i++)
		{
			player.transform.position = new Vector3(0, 0, 10);
			Game.Frames(2);
			player.transform.position = Vector3.zero;
			Game.Frames(2);
		}
		Assert.Equal(new Vector3(0, 0, 20), Engine.ActiveObjects().Single(g => g.name == "Medpack_tutorial(Clone)").transform.position);

		zombie.GetComponent<Injuries>().Kill();
		Game.Frames(1);
		Assert.Equal(new Vector3(40, 0, 3), Engine.ActiveObjects().Single(g => g.name == "machete_pickup(Clone)").transform.position);
		Assert.Contains(Engine.ActiveObjects(), g => g.name == "Splatter(Clone)");
		Game.Seconds(10);
		Assert.DoesNotContain(Engine.ActiveObjects(), g => g.name == "Splatter(Clone)");

		LineRenderer line = ((GameObject)Object.Instantiate(Resources.Load("Line"))).GetComponent<LineRenderer>();
		Game.Seconds(0.75f);
		Assert.Equal(0.375f, line.startColor.a, 0.02f);
		Game.Seconds(0.8f);
		Assert.False(line);

		Quaternion before = spinner.transform.rotation;
		Game.Frames(10);
		Assert.NotEqual(before.eulerAngles, spinner.transform.rotation.eulerAngles);
	}

	// The win sound plays once, on the thirteenth collection.
	[Fact]
	public void WinEventAfterThirteen()
	{
		WinEvent win = null;
		Game.Load(() => win = Builders.WinEvent(Vector3.zero).GetComponent<WinEvent>());
		for (int i = 0; i < 12; i++) win.CollectedOne();
		Assert.DoesNotContain("audio: WinEvent", Game.Frames(2));
		win.CollectedOne();
		Assert.Contains("audio: WinEvent", Game.Frames(1));
		win.CollectedOne();
		Assert.DoesNotContain("audio: WinEvent", Game.Frames(2));
	}
}
