// The scenes that Unity would load for this game, and the prefabs that its scripts load by name.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// The size is set before anything is built, because TitleLabel reads it.
		Screen.width = 1024;
		Screen.height = 768;
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Remember_Stage1", Stage1);
		// RegisterResource runs each builder at once in prefab mode, so these objects stay out of
		// the scene; only copies made by Instantiate enter it.
		foreach (string effect in new[] { "Splat", "Spatter", "Spat", "Splatter" })
			Engine.RegisterResource(effect, () => Builders.Effect(effect, 10f));
		Engine.RegisterResource("Line", Builders.Tracer);
		// The loop starts at 1, so unarmed gets no pickup prefab. The others register as names
		// such as "bat_pickup".
		for (int i = 1; i < Builders.WeaponScripts.Length; i++)
		{
			Type weapon = Builders.WeaponScripts[i];
			Engine.RegisterResource(Builders.WeaponModels[i] + "_pickup", () => Builders.WeaponPickup(weapon, Vector3.zero));
		}
		Engine.RegisterResource("Medpack_tutorial", () => Builders.MedpackPickup(Vector3.zero));
		// The sphere and box triggers are both built as box zones, differing only in size, and
		// have no text.
		Engine.RegisterResource("TutorialTrigger_sphere", () => Builders.TutorialZone(Vector3.zero, new Vector3(3, 2, 3), 0, 3f).gameObject);
		Engine.RegisterResource("TutorialTrigger_box", () => Builders.TutorialZone(Vector3.zero, new Vector3(2, 2, 2), 0, 3f).gameObject);
		Engine.RegisterResource("TorontoSubwayBold", () => new Font());
	}

	static void Title()
	{
		Camera camera = Builders.TitleCamera();
		Builders.TitleLabel(camera, "Start", 100, false);
		Builders.TitleLabel(camera, "Quit", 200, true);
	}

	static void Stage1()
	{
		// The player spawns at the origin, inside the first tutorial zone, so that zone's hint
		// starts at the first frame's physics step.
		Builders.Player(Vector3.zero);
		Builders.GameCamera(Vector3.zero);
		Builders.Hud();

		// The tutorial, north of the spawn, and the room of its zombie behind the tutorial door.
		Builders.TutorialZone(new Vector3(0, 0, 0), new Vector3(4, 2, 4), 0, 3f,
			"Use W A S D to move", "and the mouse to look around", "Hold Left Shift to sprint", "and Left Control to sneak");
		Builders.TutorialZone(new Vector3(0, 0, 8), new Vector3(4, 2, 4), 1, 3f,
			"Sprinting and fighting use energy", "and wear down your stamina", "ARROW");
		Builders.Tutorial(new Vector3(0, 0, 14));
		Builders.TutorialDoor(new Vector3(0, 0, 24));
		LockedDoor locked = Builders.LockedDoor(new Vector3(0, 0, 56));
		// The reward name has to match a resource registered above.
		Builders.TutorialZombie(new Vector3(0, 0, 50), locked, "machete_pickup", new Vector3(3, 0, 50));

		// Pickups, south-east of the spawn.
		Builders.MedpackPickup(new Vector3(2, 0, -4));
		Builders.AmmoPickup(new Vector3(4, 0, -4), 20);
		Builders.WeaponPickup(typeof(SemiautoPistol), new Vector3(6, 0, -4));
		Builders.WeaponPickup(typeof(BaseballBat), new Vector3(2, 0, -8));
		Builders.WeaponPickup(typeof(Sledgehammer), new Vector3(4, 0, -8));
		// The machete is the only pickup that spins.
		Builders.Spinning(Builders.WeaponPickup(typeof(Machete), new Vector3(6, 0, -8)));
		Builders.WeaponPickup(typeof(Revolver), new Vector3(8, 0, -8));
		Builders.WeaponPickup(typeof(Magnum), new Vector3(10, 0, -8));
		Builders.WeaponPickup(typeof(BoltActionRifle), new Vector3(12, 0, -8));

		// The town, west of the spawn.
		Builders.Door(new Vector3(-6, 0, 0));
		Builders.Window(new Vector3(-6, 0, 5));
		Builders.Radio(new Vector3(-6, 0, -5));
		Builders.Roof(new Vector3(-14, 0, 0), new Vector3(6, 4, 6));
		Builders.MusicZone(new Vector3(-10, 0, -10), new Vector3(3, 2, 3));
		Builders.SpawnZone(new Vector3(-14, 0, -10), new Vector3(2, 2, 2), "Medpack_tutorial", new Vector3(-14, 0, -13));
		Builders.WinEvent(new Vector3(-20, 0, -10));

		// The dead zone, far east: a zombie that roams, and a human.
		Builders.Zombie(new Vector3(60, 0, 0), Zombie.ACTION.asleep);
		Builders.Human(new Vector3(64, 0, 4));
	}
}
