// What a Unity scene or prefab file would hold for this game, built in code: one builder for each
// kind of object, setting the inspector values. The scenes, the prefabs and the tests use them.
// Art is a blank placeholder: a renderer with plain materials, an empty texture or font.
using System;
using UnityEngine;

public static class Builders
{
	/// <summary>
	/// WeaponModels and WeaponScripts are parallel: the model name at index i belongs to the weapon
	/// script at index i, for example "machete" and Machete at index 3. WeaponPickup and
	/// Scenes.Register both rely on this pairing, so a new weapon goes into both arrays at the same
	/// index.
	/// </summary>
	public static readonly string[] WeaponModels = { "unarmed", "bat", "hammer", "machete", "semiautopistol", "revolver", "magnum", "boltactionrifle" };
	public static readonly Type[] WeaponScripts = { typeof(Unarmed), typeof(BaseballBat), typeof(Sledgehammer), typeof(Machete), typeof(SemiautoPistol), typeof(Revolver), typeof(Magnum), typeof(BoltActionRifle) };
	/// <summary>
	/// Every attack script is added to the player after all the weapon scripts.
	/// </summary>
	static readonly Type[] AttackScripts = { typeof(WeakPunch), typeof(StrongPunch), typeof(RadialSwing), typeof(OverheadSwing), typeof(Impale), typeof(Slash), typeof(Shoot), typeof(Aim) };

	/// <summary>
	/// The parent is attached before the position is set, so position is a world position whatever
	/// the parent is.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// Make places the object at the world origin, and then localPosition replaces that. The result
	/// is that local is measured from the parent's position and rotation. For example, a parent at
	/// (5, 0, 0) with no rotation and a local of (0.4, 0, 0.5) puts the child at (5.4, 0, 0.5).
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 local)
	{
		GameObject g = Make(name, Vector3.zero, parent.transform);
		g.transform.localPosition = local;
		return g;
	}

	/// <summary>
	/// Each source sits on its own child object named after it, so one object can hold many
	/// separate sources.
	/// </summary>
	static AudioSource Sound(GameObject parent, string name)
	{
		return Child(parent, name, Vector3.zero).AddComponent<AudioSource>();
	}

	/// <summary>
	/// The size is in the object's local units. Without trigger the box is solid; with it, the
	/// physics step reports overlaps and the box blocks nothing.
	/// </summary>
	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Every slot gets its own blank material, so the colour of one slot can change without
	/// touching the others.
	/// </summary>
	static Renderer Paint(GameObject g, int materials = 1)
	{
		Renderer r = g.AddComponent<Renderer>();
		r.materials = new Material[materials];
		for (int i = 0; i < materials; i++) r.materials[i] = new Material();
		return r;
	}

	// Looks straight down from above the given point, so screen up is world z and screen right is x.
	public static GameObject GameCamera(Vector3 over)
	{
		GameObject g = Make("Main Camera", over + new Vector3(0, 20, 0));
		g.tag = "MainCamera";
		g.transform.rotation = Quaternion.Euler(90, 0, 0);
		g.AddComponent<Camera>();
		// Both cursor images are blank 32 by 32 textures.
		Cursor cursor = g.AddComponent<Cursor>();
		cursor.cursorImage = new Texture2D(32, 32);
		cursor.altCursorImage = new Texture2D(32, 32);
		// The ambient and music sources each get a child of the camera and loop.
		Sound(g, "Ambient").loop = true;
		Sound(g, "Music").loop = true;
		return g;
	}

	public static Camera TitleCamera()
	{
		// The MainCamera tag is what Camera.main finds, and the engine's mouse-over ray is cast
		// from that camera.
		GameObject g = Make("Main Camera", Vector3.zero);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	// A title label, with a collider ten units out where its text shows, so pointing at the text
	// hovers it.
	public static GameObject TitleLabel(Camera camera, string text, int textPosY, bool quit)
	{
		GameObject g = Make(text, Vector3.zero);
		TitleScreen label = g.AddComponent<TitleScreen>();
		label.text = text;
		label.textSize = 48;
		// This uses integer division: with a screen 1024 wide the text starts at x 262.
		label.textPosX = Screen.width / 2 - 250;
		label.textPosY = textPosY;
		label.quit = quit;
		// Screen points count up from the bottom, while textPosY counts down from the top, hence
		// the flip. For Start, with textPosY 100 on a screen 768 high, the point is (512, 418).
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height - (textPosY + 250f), 0);
		g.transform.position = camera.ScreenPointToRay(centre).GetPoint(10f);
		// At distance 10, half the visible height is 10 × tan(fov / 2) units, and dividing by half
		// the screen height gives units per pixel. With a 60-degree field of view that is 5.77 /
		// 384 ≈ 0.015.
		float unitsPerPixel = 10f * MathF.Tan(camera.fieldOfView * Mathf.Deg2Rad / 2f) / (Screen.height / 2f);
		// Each character is taken as 0.6 of the text size wide. "Start" gives 5 × 48 × 0.6 = 144
		// pixels by 48 pixels, scaled to units, one unit deep.
		Box(g, new Vector3(text.Length * label.textSize * 0.6f, label.textSize, 1f) * unitsPerPixel);
		return g;
	}

	public static GameObject Player(Vector3 position)
	{
		GameObject g = Make("Player", position);
		g.tag = "Player";
		Paint(g);
		Box(g, new Vector3(1, 2, 1));
		g.AddComponent<AudioSource>();
		g.AddComponent<ParticleSystem>();
		g.AddComponent<Injuries>();
		PlayerMovement move = g.AddComponent<PlayerMovement>();
		// currentSpeed starts equal to walkSpeed, so the player begins at walking pace.
		move.walkSpeed = move.currentSpeed = 5f;
		move.maxSpeed = 9f;
		move.runAcceleration = 4f;
		move.walkDeceleration = 8f;
		move.sneakSpeed = 1.5f;
		// The spawn point doubles as the first checkpoint.
		move.lastCheckpoint = position;
		PlayerStamina stamina = g.AddComponent<PlayerStamina>();
		stamina.bgImage = new Texture2D(200, 22);
		stamina.fgImage = new Texture2D(200, 22);
		stamina.lineImage = new Texture2D(5, 26);
		stamina.arrowImage = new Texture2D(128, 128);
		stamina.currentStam = 6000f;
		g.AddComponent<MakeNoise>();
		g.AddComponent<Targetting>();
		// The weapon scripts have to exist before the hands look up Unarmed below.
		foreach (Type weapon in WeaponScripts) g.AddComponent(weapon);
		foreach (Type attack in AttackScripts) g.AddComponent(attack);
		// The punches use the unarmed weapon's zones.
		foreach (Attack punch in new Attack[] { g.GetComponent<WeakPunch>(), g.GetComponent<StrongPunch>() })
		{
			punch.highZone = 600f;
			punch.midZone = 500f;
			punch.lowZone = 400f;
		}
		EquipmentHandler hands = g.AddComponent<EquipmentHandler>();
		// The current and the alternate slot both start as the same Unarmed component.
		hands.initCur = hands.initAlt = g.GetComponent<Unarmed>();
		g.AddComponent<InvGUI>();
		g.AddComponent<DeathEvent>();
		// There is one child per weapon model, all at the same hand offset. Each child gets a
		// renderer, an animation, a Trail child and five named sound children.
		foreach (string model in WeaponModels)
		{
			GameObject m = Child(g, model, new Vector3(0.4f, 0, 0.5f));
			Paint(m);
			m.AddComponent<Animation>();
			Child(m, "Trail", Vector3.zero).AddComponent<TrailRenderer>();
			foreach (string sound in new[] { "miss1Audio", "hit1Audio", "miss2Audio", "hit2Audio", "reloadAudio" }) Sound(m, sound);
		}
		Child(g, "Muzzle", new Vector3(0, 0, 0.7f));
		Child(g, "Flashlight", new Vector3(0, 1, 0)).AddComponent<Light>();
		foreach (string sound in new[] { "StruggleAudio", "ExhaustingAudio", "DyingAudio", "AmmoAudio", "MedAudio", "BandageAudio", "WPickupAudio" })
			Sound(g, sound);
		// Line returns the renderer, and each indicator script goes onto the same child object as
		// its line.
		Line(Child(g, "SpreadIndicator", Vector3.zero)).gameObject.AddComponent<SpreadIndicator>();
		Line(Child(g, "InvSpreadIndicator", Vector3.zero)).gameObject.AddComponent<InvSpreadIndicator>();
		return g;
	}

	// One side of the spread cone: a line ahead of the player that turns with the spread.
	static LineRenderer Line(GameObject g)
	{
		// Because the points are in local space, they turn and move with the object. Program.Point
		// converts them to world space for output.
		LineRenderer line = g.AddComponent<LineRenderer>();
		line.useWorldSpace = false;
		line.SetPosition(1, new Vector3(0, 0, 6));
		return line;
	}

	public static GameObject Hud()
	{
		GameObject g = Make("HUD", Vector3.zero);
		g.AddComponent<AlertText>();
		g.AddComponent<EventText>();
		g.AddComponent<InventoryText>();
		g.AddComponent<InjuryUI>();
		return g;
	}

	public static GameObject Zombie(Vector3 position, Zombie.ACTION state)
	{
		GameObject g = Make("Zombie", position);
		g.tag = "Enemy";
		// The state is set after the script is added. Inside a scene build, Awake waits until the
		// whole build ends, so it still sees this state.
		g.AddComponent<Zombie>().state = state;
		g.AddComponent<ZombieAttack>();
		g.AddComponent<Injuries>();
		g.AddComponent<Moot>();
		g.AddComponent<MakeNoise>();
		Rigidbody body = g.AddComponent<Rigidbody>();
		body.mass = 8f;
		body.drag = 10f;
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		Box(g, new Vector3(1, 2, 1));
		Paint(g);
		Sound(g, "MoanSound");
		Sound(g, "ScreamSound");
		Sound(g, "HitSound");
		// The root child is the only renderer built here with two material slots.
		Paint(Child(g, "root", Vector3.zero), 2);
		return g;
	}

	// Crippled from the start; it guards the locked door and leaves a reward where it dies.
	public static GameObject TutorialZombie(Vector3 position, LockedDoor door, string reward, Vector3 rewardAt)
	{
		// Inside this class, the name Zombie in an expression finds the Zombie builder method, so
		// global:: is needed to reach the type.
		GameObject g = Zombie(position, global::Zombie.ACTION.idle);
		// A 180-degree turn about y makes it face -z.
		g.transform.rotation = Quaternion.Euler(0, 180, 0);
		g.GetComponent<Injuries>().tutorialZombie = true;
		g.AddComponent<DazeTextTrigger>();
		g.AddComponent<DoorUnlockOnDeath>().door = door;
		InstantiateOnDeath drop = g.AddComponent<InstantiateOnDeath>();
		// The reward is a resource name that Scenes.Register has to register, such as
		// "machete_pickup".
		drop.objectName = reward;
		drop.location = rewardAt;
		return g;
	}

	public static GameObject Human(Vector3 position)
	{
		GameObject g = Make("Human", position);
		g.tag = "Human";
		g.AddComponent<Human>();
		g.AddComponent<Injuries>();
		g.AddComponent<Moot>();
		g.AddComponent<MakeNoise>();
		Rigidbody body = g.AddComponent<Rigidbody>();
		body.mass = 500f;
		body.drag = 10f;
		Paint(g);
		Box(g, new Vector3(1, 2, 1));
		return g;
	}

	/// <summary>
	/// All three door kinds share this body: a Door tag, a box 2 × 2 that is thin along z, a
	/// renderer and one sound source.
	/// </summary>
	static T Door<T>(string name, Vector3 position) where T : Door
	{
		GameObject g = Make(name, position);
		g.tag = "Door";
		T door = g.AddComponent<T>();
		Box(g, new Vector3(2, 2, 0.4f));
		Paint(g);
		g.AddComponent<AudioSource>();
		return door;
	}

	/// <summary>
	/// This overload differs from the generic Door by its arguments alone, and it builds the plain
	/// door kind.
	/// </summary>
	public static Door Door(Vector3 position) { return Door<Door>("Door", position); }

	public static LockedDoor LockedDoor(Vector3 position)
	{
		LockedDoor door = Door<LockedDoor>("LockedDoor", position);
		// The door's own material turns gray, and lightened holds a separate white material.
		door.lightened = new Material { color = Color.white };
		door.renderer.material.color = Color.gray;
		return door;
	}

	public static TutorialDoor TutorialDoor(Vector3 position)
	{
		TutorialDoor door = Door<TutorialDoor>("TutorialDoor", position);
		door.lightened = new Material { color = Color.white };
		door.renderer.material.color = Color.gray;
		return door;
	}

	public static GameObject Window(Vector3 position)
	{
		GameObject g = Make("Window", position);
		g.tag = "Window";
		g.AddComponent<Window>();
		Box(g, new Vector3(1.5f, 2, 0.2f));
		Paint(g);
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Pickup(string name, Vector3 position)
	{
		GameObject g = Make(name, position);
		g.layer = 9;
		// The trigger box lets things pass through while the physics step still reports the
		// overlap.
		Box(g, new Vector3(0.8f, 1, 0.8f), true);
		Paint(g);
		return g;
	}

	public static GameObject AmmoPickup(Vector3 position, int qty)
	{
		GameObject g = Pickup("Ammo", position);
		AmmoPickup ammo = g.AddComponent<AmmoPickup>();
		// Every ammo pickup gives the same ammo type, and only the quantity varies.
		ammo.ammoType = "pistolAmmo1";
		ammo.qty = qty;
		return g;
	}

	public static GameObject MedpackPickup(Vector3 position)
	{
		GameObject g = Pickup("Medpack", position);
		g.AddComponent<MedpackPickup>();
		return g;
	}

	// The ground model of a weapon: the player's weapon script of that name is what it gives.
	public static GameObject WeaponPickup(Type weapon, Vector3 position)
	{
		// weapon has to be one of WeaponScripts; otherwise IndexOf returns -1 and the indexing
		// throws. For example, typeof(Machete) gives index 3 and the name "machete_pickup".
		GameObject g = Pickup(WeaponModels[Array.IndexOf(WeaponScripts, weapon)] + "_pickup", position);
		// The pickup names the weapon by its class name, such as "Machete".
		g.AddComponent<WeaponPickup>().enterPickupType = weapon.Name;
		return g;
	}

	/// <summary>
	/// The same object is returned, so this can wrap a builder call.
	/// </summary>
	public static GameObject Spinning(GameObject pickup)
	{
		pickup.AddComponent<RotateObject>();
		return pickup;
	}

	public static GameObject Radio(Vector3 position)
	{
		GameObject g = Make("Radio", position);
		AudioSource music = g.AddComponent<AudioSource>();
		// The engine plays a source marked to play on awake once its object wakes.
		music.loop = music.playOnAwake = true;
		g.AddComponent<Radio>();
		Paint(g);
		return g;
	}

	public static GameObject Roof(Vector3 position, Vector3 size)
	{
		GameObject g = Make("Roof", position);
		g.AddComponent<RoofAlpha>();
		Box(g, size, true);
		Paint(g);
		return g;
	}

	/// <summary>
	/// A zone has no renderer, so Program.Look leaves it out.
	/// </summary>
	static GameObject Zone(string name, Vector3 position, Vector3 size)
	{
		GameObject g = Make(name, position);
		Box(g, size, true);
		return g;
	}

	public static GameObject MusicZone(Vector3 position, Vector3 size)
	{
		GameObject g = Zone("MusicZone", position, size);
		g.AddComponent<MusicTrigger>();
		return g;
	}

	public static GameObject SpawnZone(Vector3 position, Vector3 size, string resource, Vector3 location)
	{
		GameObject g = Zone("SpawnZone", position, size);
		InstantiateOnCollision spawn = g.AddComponent<InstantiateOnCollision>();
		spawn.resourceName = resource;
		spawn.location = location;
		spawn.disableOnComplete = true;
		return g;
	}

	public static GameObject WinEvent(Vector3 position)
	{
		GameObject g = Make("WinEvent", position);
		g.AddComponent<AudioSource>();
		g.AddComponent<WinEvent>();
		return g;
	}

	public static GameObject Tutorial(Vector3 position)
	{
		GameObject g = Make("Tutorial", position);
		g.AddComponent<Tutorial>();
		return g;
	}

	// A hint zone: up to three rounds of two lines; "ARROW" as the second round flashes the
	// stamina arrow instead.
	public static TutorialText TutorialZone(Vector3 position, Vector3 size, int stage, float duration, params string[] lines)
	{
		TutorialText zone = Zone("TutorialZone", position, size).AddComponent<TutorialText>();
		zone.stage = stage;
		zone.duration = duration;
		zone.oneOff = true;
		Action<string>[] setters = { zone.setL1T1, zone.setL2T1, zone.setL1T2, zone.setL2T2, zone.setL1T3, zone.setL2T3 };
		for (int i = 0; i < lines.Length; i++) setters[i](lines[i]);
		return zone;
	}

	// Splat, Spatter, Spat and Splatter: a blood mark that goes after some seconds.
	public static GameObject Effect(string name, float seconds)
	{
		GameObject g = Make(name, Vector3.zero);
		// The mark is painted red.
		Paint(g).material.color = Color.red;
		g.AddComponent<SelfDestruct>().timer = seconds;
		return g;
	}

	public static GameObject Tracer()
	{
		// Scenes.Register stores this object under the resource name "Line".
		GameObject g = Make("Line", Vector3.zero);
		g.AddComponent<LineRenderer>();
		g.AddComponent<LineFade>();
		return g;
	}
}
