/*
 * Keeps the static scene that every job runs in. World empties the host, reseeds Random and
 * rebuilds the controllers, camera, wall and a six-part boss. The prefab builders attach a weapon
 * script with its designer fields, and Spawn creates an instance through MessageCreateWeapon. Say
 * compares the current object tree and AudioSource.played with what it recorded last time, then
 * records them again. Lookups go by name throughout, so the names given to Obj and Prefab are also
 * the keys that Spawn, FindChild and GameObject.Find rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Builds in code what the engine would load: the play scene's controllers, the camera, the boss and the
// weapon prefabs with the fields a designer sets. Say prints what the game did since the last call.
public static class Scenes
{
	/// <summary>
	/// Every object in the tree at the last World or Say; objects not in it are reported as made,
	/// and members no longer present as gone.
	/// </summary>
	static readonly HashSet<GameObject> seen = new HashSet<GameObject>();
	/// <summary>
	/// How many AudioSource.played entries have been printed already.
	/// </summary>
	static int heard;

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Prefab(string name) { return Host.Prefab(Obj(name)); }

	/// <summary>
	/// One clip per name, in order; a single name gives a one-element array, hence the
	/// Clips(...)[0] calls.
	/// </summary>
	public static AudioClip[] Clips(params string[] names) { return Array.ConvertAll(names, n => new AudioClip(n)); }

	/// <summary>
	/// The collection holds just these names, so spriteId indexes this list, as the jobs'
	/// spriteNames[spriteId] lookups expect.
	/// </summary>
	public static tk2dSprite Sprite(GameObject go, params string[] names)
	{
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.Collection = new tk2dSpriteCollectionData { spriteNames = names };
		return sprite;
	}

	/// <summary>
	/// A child of the boss at local (x, y), tagged BodyPart, with a mass-5 rigidbody and a sphere
	/// collider.
	/// </summary>
	static BodyPart Part(GameObject boss, string name, BodyPart.TYPES type, float x, float y)
	{
		GameObject go = Obj(name, boss, x, y);
		go.tag = "BodyPart";
		go.AddComponent<Rigidbody>().mass = 5;
		go.AddComponent<SphereCollider>();
		BodyPart part = go.AddComponent<BodyPart>();
		part.bodyPartType = type;
		return part;
	}

	// The play scene: controllers, camera, a wall and the boss.
	public static Boss World(int seed = 1)
	{
		// The host is emptied before anything is built and the seed is set right after, so a job's
		// random draws depend on its seed alone: Watermelon passes 2, the rest use 1.
		Host.Clear();
		UnityEngine.Random.seed = seed;
		seen.Clear();
		heard = 0;
		GameObject controllers = Obj("Controllers");
		GameObject scene = Obj("PlaySceneController", controllers);
		GameController gc = scene.AddComponent<GameController>();
		gc.ghTool = scene.AddComponent<GHUtility>();
		// Enum.GetNames lists names in value order, so with Sound numbered from 0, each clip's
		// index equals its Sound value and its name is the enum name.
		gc.ghTool.sounds = Clips(Enum.GetNames(typeof(Sound)));
		gc.coinPrefab = Prefab("Coin");
		GameObject light = Obj("BrightLight", controllers);
		Sprite(light, "brightLight").color = new Color(1, 1, 1, 0);
		scene.AddComponent<ForegroundController>().brightLight = light;
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		// The collider's tag setter writes its GameObject's tag, so the wall object itself is
		// tagged Wall.
		Obj("Wall", null, 0, -8).AddComponent<Collider>().tag = "Wall";

		GameObject bossObject = Obj("Boss");
		Boss boss = bossObject.AddComponent<Boss>();
		boss.head = Part(bossObject, "head", BodyPart.TYPES.HEAD, 0, 2);
		boss.body = Part(bossObject, "body", BodyPart.TYPES.BODY, 0, 0);
		boss.leftHand = Part(bossObject, "leftHand", BodyPart.TYPES.HAND, -1.5f, 0.5f);
		boss.rightHand = Part(bossObject, "rightHand", BodyPart.TYPES.HAND, 1.5f, 0.5f);
		boss.leftFoot = Part(bossObject, "leftFoot", BodyPart.TYPES.FOOT, -0.6f, -2);
		boss.rightFoot = Part(bossObject, "rightFoot", BodyPart.TYPES.FOOT, 0.6f, -2);
		boss.head.gameObject.AddComponent<GHDraggableObject>();
		boss.body.gameObject.AddComponent<GHDraggableObject>();
		Sprite(boss.head.gameObject, "head");
		gc.currentBossRef = boss;
		// seen was emptied above and is filled here with the whole fresh scene, so a job's first
		// Say reports only what the job itself adds.
		seen.UnionWith(All());
		return boss;
	}

	// A weapon prefab (or a part of one, under parent) with a rigidbody, a collider and its sounds.
	public static T Weapon<T>(string name, WeaponType type, GameObject parent = null) where T : WeaponScript
	{
		// Without a parent the weapon is its own prefab; with one it is a plain child object, like
		// the truck's bin, and not a separate prefab.
		GameObject go = parent == null ? Prefab(name) : Obj(name, parent);
		go.AddComponent<Rigidbody>();
		go.AddComponent<SphereCollider>();
		T weapon = go.AddComponent<T>();
		weapon.weaponType = type;
		// Clip names are the weapon name plus the event, so a LandmineExplodes clip played at
		// (0.5, -2.5) shows in Say as LandmineExplodes@(0.5,-2.5).
		weapon.creationSounds = Clips(name + "Created");
		weapon.collideWallSounds = Clips(name + "HitsWall");
		weapon.collideBossSounds = Clips(name + "HitsBoss");
		weapon.explosionSounds = Clips(name + "Explodes");
		weapon.explosionPrefabs = new[] { Prefab("Explosion"), Prefab("Explosion"), Prefab("Explosion") };
		return weapon;
	}

	// Creates the weapon through the game's message, as the boss or the store would, and returns it.
	public static GameObject Spawn(WeaponScript prefab, float x, float y, int level = 0)
	{
		// The slot for this weapon type is overwritten first, since the message builds from
		// weaponPrefabs; the last prefab spawned for a type stays registered.
		GameController.instance.weaponPrefabs[(int)prefab.weaponType] = prefab.gameObject;
		new MessageCreateWeapon(prefab.weaponType, level, new Vector3(x, y, 0), 0);
		// The last root carrying the prefab's name is taken as the new weapon, so a second spawn
		// of one prefab returns the second copy; with no match, Last throws
		// InvalidOperationException.
		return Host.Roots.Last(g => g.name == prefab.name);
	}

	// The weapons' prefabs, with the fields a designer sets.
	public static KissWeaponScript KissPrefab()
	{
		KissWeaponScript kiss = Weapon<KissWeaponScript>("Kiss", WeaponType.Kiss);
		kiss.kissRemainsPrefab = Prefab("KissMark");
		kiss.explosionRadius = 1.5f;
		kiss.explosionForce = 200;
		kiss.torqueToOthers = 5;
		return kiss;
	}

	public static LandmineWeaponScript LandminePrefab()
	{
		LandmineWeaponScript mine = Weapon<LandmineWeaponScript>("Landmine", WeaponType.Landmine);
		mine.velocityToExplode = 25;
		mine.beebeepSound = Clips("beebeep")[0];
		mine.explosionRadius = 3;
		mine.explosionForce = 500;
		mine.willDetonateOtherObjects = true;
		return mine;
	}

	// A launcher in the scene, with its gun-fire particles; it starts on the next frame.
	public static LauncherScript Launcher()
	{
		GameObject gun = Obj("Launcher", null, -3, -2);
		LauncherScript launcher = gun.AddComponent<LauncherScript>();
		// Every entry is 3 rounds and 1 s of reload, which the job's three shots and its 1.3 s
		// wait are measured against.
		launcher.AMMO = new[] { 3, 3, 3 };
		launcher.AMMO_RELOAD_TIME = new[] { 1f, 1f, 1f };
		launcher.reloadSound = Clips("reload")[0];
		launcher.bulletShellPrefab = Prefab("BulletShell");
		// The job reads the thrown shell's rigidbody velocity, so the prefab needs this component;
		// the chocolate and heart prefabs get one for the same reason.
		launcher.bulletShellPrefab.AddComponent<Rigidbody>();
		Obj("GunFirePS1", gun).AddComponent<ParticleEmitter>();
		return launcher;
	}

	// A magnum in the scene facing right (1) or left (-1), with its moving parts; it starts on the next frame.
	public static MagnumLauncherScript Magnum(float facing)
	{
		GameObject gun = Obj("Magnum", null, 3, -2);
		gun.transform.localScale = new Vector3(facing, 1, 1);
		Obj("magnumCylinder", gun);
		Obj("magnumTrigger", gun);
		Obj("magnumHammer", gun);
		return gun.AddComponent<MagnumLauncherScript>();
	}

	public static LightningWeaponScript LightningPrefab()
	{
		LightningWeaponScript lightning = Weapon<LightningWeaponScript>("Lightning", WeaponType.Lightning);
		lightning.LightningPrefab = Prefab("Strike");
		lightning.BulletPrefab = Weapon<ArrowWeaponScript>("Bullet", WeaponType.Lightning).gameObject;
		lightning.animationCoolDown = new[] { 0.5f, 0.4f, 0.3f };
		lightning.showBrightLight = true;
		return lightning;
	}

	public static MacheteWeaponScript MachetePrefab()
	{
		MacheteWeaponScript machete = Weapon<MacheteWeaponScript>("Machete", WeaponType.Machete);
		machete.velocityToExplode = 25;
		machete.bloodPrefab = Prefab("Blood");
		machete.gameObject.AddComponent<GHDraggableObject>();
		Obj("NoCut", machete.gameObject, 0, -0.5f).AddComponent<SphereCollider>();
		return machete;
	}

	// Treads run in the prefab, as it first drives in.
	public static TankWeaponScript TankPrefab()
	{
		TankWeaponScript tank = Weapon<TankWeaponScript>("Tank", WeaponType.Tank);
		tank.lastForever = true;
		tank.initialPosition = new Vector3(-9, -3, 0);
		tank.driveToPosition = new Vector3(-5, -3, 0);
		tank.shotsUntilRelaod = new[] { 3, 3, 3 };
		tank.timeBetweenShots = new[] { 0.5f, 0.5f, 0.5f };
		tank.prefabToShoot = Weapon<ArrowWeaponScript>("Arrow", WeaponType.Tank).gameObject;
		tank.GetComponent<SphereCollider>().center = new Vector3(0.2f, 0, 0);
		GameObject body = Obj("TankBody", tank.gameObject);
		Sprite(body, "tankTreads0", "tankTreads1").gameObject.AddComponent<GHSpriteAnimationScript>().isAnimating = true;
		Obj("TurretPosition", body, 0.3f, 0.5f);
		AutoRotate wheel = Obj("Wheel", body, -0.5f, -0.4f).AddComponent<AutoRotate>();
		wheel.RotateFlag = true;
		wheel.rotateSpeedZ = 90;
		// GunRotationPointTransform/TankGun is the path the job reads the gun's angle from.
		GameObject gun = Obj("TankGun", Obj("GunRotationPointTransform", tank.gameObject, 0.3f, 0.5f));
		Obj("EndOfBarrelTransform", Obj("TankGunBarrel", gun, 0, 0.5f), 0, 0.5f);
		return tank;
	}

	// A torture wheel with its four ropes and its bracket.
	public static TortureWheelWeaponScript WheelPrefab()
	{
		TortureWheelWeaponScript wheel = Weapon<TortureWheelWeaponScript>("TortureWheel", WeaponType.TortureWheel);
		wheel.lastForever = true;
		wheel.releaseTimeByLevel = new[] { 3f, 3f, 3f };
		wheel.GetComponent<SphereCollider>().radius = 2;
		string[] ropes = { "RopeLeftHand", "RopeRightHand", "RopeLeftFoot", "RopeRightFoot" };
		for (int i = 0; i < 4; i++)
		{
			// Even indices go left (x -1.2) and odd ones right (1.2); the first two sit high (y
			// 0.8) and the last two low (-1.6), so RopeLeftFoot, at i = 2, lands at (-1.2, -1.6).
			GameObject rope = Obj(ropes[i], wheel.gameObject, i % 2 == 0 ? -1.2f : 1.2f, i < 2 ? 0.8f : -1.6f);
			// Three whole rope sprites at ids 0 to 2, then their broken forms at ids 3 to 5 in the
			// same order.
			Sprite(rope, "tortureWheelRope0", "tortureWheelRope1", "tortureWheelRope2", "tortureWheelRope0Broken", "tortureWheelRope1Broken", "tortureWheelRope2Broken");
			rope.AddComponent<Rigidbody>().isKinematic = true;
			rope.AddComponent<FixedJoint>();
		}
		Sprite(Obj("Bracket", wheel.gameObject, 0, 1.6f), "bracket");
		return wheel;
	}

	// The truck with its bin.
	public static SpawnedTruckWeaponScirpt TruckPrefab()
	{
		SpawnedTruckWeaponScirpt truck = Weapon<SpawnedTruckWeaponScirpt>("Truck", WeaponType.TruckBin);
		truck.doesTruckStop = true;
		truck.lastForever = true;
		// The bin is a child weapon whose truckGO points back at the truck; Jobs.TruckBin finds it
		// by name and hits it.
		Weapon<TruckBinWeaponScript>("TruckBin", WeaponType.TruckBin, truck.gameObject).truckGO = truck.gameObject;
		return truck;
	}

	public static ValentineCrapBearWeaponScript BearPrefab()
	{
		ValentineCrapBearWeaponScript bear = Weapon<ValentineCrapBearWeaponScript>("ValentineCrapBear", WeaponType.ValentineCrapBear);
		bear.velocityToExplode = 25;
		bear.maximumExplosionTimes = 2;
		bear.squeekSound = Clips("squeek")[0];
		return bear;
	}

	public static ValentineCrapBoxWeaponScript BoxPrefab()
	{
		ValentineCrapBoxWeaponScript box = Weapon<ValentineCrapBoxWeaponScript>("ValentineCrapBox", WeaponType.ValentineCrapBox);
		box.velocityToExplode = 25;
		box.maximumExplosionTimes = 3;
		box.chocolatePrefab = Prefab("Chocolate");
		box.chocolatePrefab.AddComponent<Rigidbody>();
		box.heartPrefab = Prefab("Heart");
		box.heartPrefab.AddComponent<Rigidbody>();
		return box;
	}

	// The watermelon, with the pieces it breaks into registered as their weapon type.
	public static WatermelonWeaponScript MelonPrefab()
	{
		WatermelonWeaponScript melon = Weapon<WatermelonWeaponScript>("Watermelon", WeaponType.Watermelon);
		melon.velocityToExplode = 25;
		Sprite(melon.gameObject, "watermelon0", "watermelon1");
		WeaponScript piece = Weapon<WeaponScript>("WatermelonPiece", WeaponType.WatermelonPiece);
		Sprite(piece.gameObject, "watermelonPiece0", "watermelonPiece1", "watermelonPiece2");
		// Pieces come at the melon's level + 3, so levels 0 to 5.
		piece.damage = new[] { 1f, 2f, 3f, 4f, 5f, 6f };
		piece.coinsPerHit = new[] { 1f, 2f, 3f, 4f, 5f, 6f };
		GameController.instance.weaponPrefabs[(int)WeaponType.WatermelonPiece] = piece.gameObject;
		return melon;
	}

	// A light loose object.
	public static GameObject Crate()
	{
		GameObject crate = Obj("Crate", null, 3, -2);
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<SphereCollider>();
		return crate;
	}

	// Where a touch on this world point lands on the screen.
	public static Vector3 Screen(float x, float y)
	{
		Camera camera = Camera.main;
		// unit is world units per pixel for an orthographic camera, and x and y are taken as
		// offsets from the screen centre, so the camera is assumed to sit over the origin, as
		// World places it. With orthographicSize 5 on a 1024 by 768 screen, unit is 10/768, and
		// (3, 1) maps to (512 + 230.4, 384 + 76.8) = (742.4, 460.8).
		float unit = 2 * camera.orthographicSize / UnityEngine.Screen.height;
		return new Vector3(UnityEngine.Screen.width / 2f + x / unit, UnityEngine.Screen.height / 2f + y / unit, 0);
	}

	/// <summary>
	/// Each root and all its descendants, the root included, since GetComponentsInChildren starts
	/// with the object's own Transform.
	/// </summary>
	static List<GameObject> All() { return Host.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).ToList(); }

	public static void Say(string what)
	{
		Boss boss = GameController.instance.currentBossRef;
		List<GameObject> now = All();
		// Only the top of each new subtree counts as made: a new child of a new parent is skipped,
		// so a spawned tank shows as Tank and not also as TankBody and its parts.
		IEnumerable<string> made = now.Where(g => !seen.Contains(g) && (g.transform.parent == null || seen.Contains(g.transform.parent.gameObject))).Select(g => g.name).ToList();
		List<GameObject> goneList = seen.Where(g => !now.Contains(g)).ToList();
		// The same holds for gone: an object whose parent also vanished is left out, so destroying
		// the wheel prints TortureWheel but not its ropes.
		IEnumerable<string> gone = goneList.Where(g => !goneList.Exists(p => ReferenceEquals(p.transform, g.transform.parent))).Select(g => g.name).ToList();
		IEnumerable<string> sounds = AudioSource.played.Skip(heard).Select(s => string.Format("{0}@({1:0.#},{2:0.#})", s.clip.name, s.position.x, s.position.y));
		// made and gone were turned into lists above because their filters read seen, which
		// changes here; sounds stays lazy, but Skip already holds heard's old value.
		seen.Clear();
		seen.UnionWith(now);
		heard = AudioSource.played.Count;
		Console.WriteLine("[{0:0.00}s] {1}\n   sounds: {2}\n   boss: health {3} {4}, coins {5}; made: {6}; gone: {7}", Time.time, what, string.Join(" ", sounds),
			boss.health, boss.bossState, GameController.instance.coins, string.Join(" ", made), string.Join(" ", gone));
	}
}
