using UnityEngine;
using static Scenes;

// One scene a job of JOBS.md, in its order: the example plays the player and the physics, and prints what
// the scripts did.
public static class Jobs
{
	public static void AudioRepeat()
	{
		World();
		GameObject radio = Obj("Radio", null, 3, 1);
		global::AudioRepeat repeat = radio.AddComponent<global::AudioRepeat>();
		repeat.repeatSound = Clips("radioBeep")[0];
		repeat.playAtTransform = true;
		Host.Run(1f);
		Say("a radio playing every 0.4 s at itself");
		repeat.isEnabled = false;
		Host.Run(1f);
		Say("disabled for 1 s");
		repeat.isEnabled = true;
		Host.Run(0.5f);
		Say("enabled again");
	}

	public static void Kiss()
	{
		Boss boss = World();
		KissWeaponScript kiss = Weapon<KissWeaponScript>("Kiss", WeaponType.Kiss);
		kiss.kissRemainsPrefab = Prefab("KissMark");
		kiss.explosionRadius = 1.5f;
		kiss.explosionForce = 200;
		kiss.torqueToOthers = 5;
		Spawn(kiss, 0, 0.5f, 1);
		Host.Frame(0.02f);
		Say("a level-1 kiss spawned on the boss's body");
		Color head = boss.head.GetComponent<tk2dSprite>().color;
		System.Console.WriteLine("   kiss marks on the body: {0}; head tint ({1:0.00}, {2:0.00}, {3:0.00}); hand spin {4}", boss.body.transform.FindChild("KissMark") != null,
			head.r, head.g, head.b, boss.leftHand.rigidbody.angularVelocity);
	}

	public static void Landmine()
	{
		Boss boss = World();
		LandmineWeaponScript prefab = Weapon<LandmineWeaponScript>("Landmine", WeaponType.Landmine);
		prefab.velocityToExplode = 25;
		prefab.beebeepSound = Clips("beebeep")[0];
		prefab.explosionRadius = 3;
		prefab.explosionForce = 500;
		prefab.willDetonateOtherObjects = true;
		GameObject mine = Spawn(prefab, 0.5f, -2.5f);
		Spawn(prefab, 2.5f, -2.5f);
		Host.Frame(0.02f);
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 6, 0));
		Say("two mines; a hard hit on the foot before arming");
		Host.Collide(mine, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 2, 0));
		Say("a hard wall hit arms the first, then a slow hit on the foot");
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 6, 0));
		Say("a hard hit on the foot while armed");
		Host.Run(1.2f);
		Say("1.1 s later");
		System.Console.WriteLine("   body pushed to {0}", boss.body.rigidbody.velocity);
		Spawn(prefab, -3, -3);
		Host.Run(10.1f);
		Say("a third mine left alone until its lifetime ran out");
	}

	public static void LauncherScript()
	{
		World();
		GameObject gun = Obj("Launcher", null, -3, -2);
		global::LauncherScript launcher = gun.AddComponent<global::LauncherScript>();
		launcher.AMMO = new[] { 3, 3, 3 };
		launcher.AMMO_RELOAD_TIME = new[] { 1f, 1f, 1f };
		launcher.reloadSound = Clips("reload")[0];
		launcher.bulletShellPrefab = Prefab("BulletShell");
		launcher.bulletShellPrefab.AddComponent<Rigidbody>();
		ParticleEmitter fire = Obj("GunFirePS1", gun).AddComponent<ParticleEmitter>();
		Host.Frame(0.02f);
		for (int shot = 1; shot <= 3; shot++)
		{
			bool reloads = launcher.DecrementAmmoAndReload();
			launcher.FireLauncherAction();
			System.Console.WriteLine("   shot {0}: empties the magazine {1}, reloading {2}", shot, reloads, launcher.IsReloadingAmmo());
		}
		Host.Run(0.4f);
		Say("three shots from a 3-round magazine, then 0.3 s");
		Host.Run(1f);
		launcher.RotateLauncher(new Vector3(1, 0, 0));
		GameObject shell = launcher.PopBulletShell(gun.transform.position);
		System.Console.WriteLine("   after 1 s reloading {0}; aimed right: turned {1:0}°; shell thrown {2}; gun-fire particles {3}",
			launcher.IsReloadingAmmo(), gun.transform.rotation.eulerAngles.z, shell.rigidbody.velocity, fire.particleCount);
	}

	public static void MagnumLauncherScript()
	{
		World();
		GameObject gun = Obj("Magnum", null, 3, -2);
		gun.transform.localScale = new Vector3(-1, 1, 1);
		Transform cylinder = Obj("magnumCylinder", gun).transform, trigger = Obj("magnumTrigger", gun).transform, hammer = Obj("magnumHammer", gun).transform;
		global::MagnumLauncherScript magnum = gun.AddComponent<global::MagnumLauncherScript>();
		Host.Frame(0.02f);
		magnum.FireLauncherAction();
		for (int frame = 0; frame < 15; frame += 14)
		{
			Host.Run(frame * 0.02f + 0.02f);
			System.Console.WriteLine("   {0:0.00}s after firing a mirrored magnum: cylinder scale x {1:0.00}, trigger {2:0}°, hammer {3:0}°", frame * 0.02f + 0.02f,
				cylinder.localScale.x, trigger.localRotation.eulerAngles.z, hammer.localRotation.eulerAngles.z);
		}
	}

	public static void Lightning()
	{
		Boss boss = World();
		LightningWeaponScript prefab = Weapon<LightningWeaponScript>("Lightning", WeaponType.Lightning);
		prefab.LightningPrefab = Prefab("Strike");
		prefab.BulletPrefab = Weapon<ArrowWeaponScript>("Bullet", WeaponType.Lightning).gameObject;
		prefab.animationCoolDown = new[] { 0.5f, 0.4f, 0.3f };
		prefab.showBrightLight = true;
		GameObject bolt = Spawn(prefab, 0, -2.7f);
		LightningWeaponScript lightning = bolt.GetComponent<LightningWeaponScript>();
		GameObject crate = Obj("Crate", null, 3, -2);
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<SphereCollider>();
		Host.Frame(0.02f);
		lightning.WeaponAction(Screen(0.6f, 1), TouchType.OnBegan);
		Host.Frame(0.02f);
		Say("touch began over the right foot: the bolt moved to " + bolt.transform.position + " and struck");
		Host.Trigger(bolt.collider, boss.rightFoot.collider, true);
		Host.Frame(0.02f);
		Say("the strike touched the right foot");
		System.Console.WriteLine("   body thrown {0}; bright light alpha {1}", boss.body.rigidbody.velocity, GameObject.Find("Controllers/BrightLight").GetComponent<tk2dSprite>().color.a);
		lightning.WeaponAction(Screen(3, 1), TouchType.OnMoved);
		while (!bolt.collider.enabled) Host.Frame(0.02f);
		Host.Trigger(bolt.collider, crate.collider, true);
		Say("dragged over a crate: the next strike touched it");
		System.Console.WriteLine("   crate thrown {0}", crate.rigidbody.velocity);
		lightning.WeaponAction(Screen(3, 1), TouchType.OnEnded);
		Host.Run(1f);
		Say("touch ended, 1 s later");
	}

	public static void Machete()
	{
		Boss boss = World();
		MacheteWeaponScript prefab = Weapon<MacheteWeaponScript>("Machete", WeaponType.Machete);
		prefab.velocityToExplode = 25;
		prefab.bloodPrefab = Prefab("Blood");
		prefab.gameObject.AddComponent<GHDraggableObject>();
		Obj("NoCut", prefab.gameObject, 0, -0.5f).AddComponent<SphereCollider>();
		GameObject machete = Spawn(prefab, 1, 0);
		Host.Frame(0.02f);
		machete.GetComponent<GHDraggableObject>().isBeingDragged = true;
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("a dragged machete cuts the body");
		System.Console.WriteLine("   stuck by a joint: {0}", machete.GetComponent<FixedJoint>() != null);
		Host.Run(0.4f);
		machete.GetComponent<GHDraggableObject>().isBeingDragged = false;
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("0.4 s later, thrown free, it cuts again");
		Host.Run(0.4f);
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0), machete.transform.FindChild("NoCut").collider);
		Host.Run(0.4f);
		Host.Collide(machete, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Say("the handle hits the body, then the blade misses into the wall");
		Host.Run(0.4f);
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("the third cut");
		Host.Run(5.1f);
		System.Console.WriteLine("   5 s later stuck by a joint: {0}", machete.GetComponent<FixedJoint>() != null);
	}

	public static void Tank()
	{
		Boss boss = World();
		GameObject tank = TankScene();
		TankWeaponScript script = tank.GetComponent<TankWeaponScript>();
		GameObject body = tank.transform.FindChild("TankBody").gameObject;
		Say("a tank drives in from " + tank.transform.position);
		Host.Run(1.6f);
		Say("1.6 s later it stands at " + tank.transform.position + ", treads turning: " + body.GetComponentInChildren<AutoRotate>().RotateFlag);
		for (int shot = 0; shot < 3; shot++)
		{
			script.WeaponAction(Screen(-7, -4), TouchType.OnBegan);
			Say("a touch low behind it aims the gun at " + tank.transform.FindChild("GunRotationPointTransform/TankGun").rotation.eulerAngles.z + "° and fires");
			Host.Run(0.5f);
		}
		Host.Run(3.2f);
		Say("out of shots it drove off and came back to " + tank.transform.position + ", body facing " + tank.transform.FindChild("TankBody").localScale.x);
		Host.Collide(tank, boss.body.gameObject, new Vector3(-5, 0, 0));
		Say("it collides with the boss's body");
		script.WeaponDeselectAction();
		Host.Run(1.6f);
		Say("deselected, it drove off");
	}

	public static void TortureWheel()
	{
		Boss boss = World();
		GameObject wheel = WheelScene(2);
		GHDraggableObject drag = boss.body.GetComponent<GHDraggableObject>();
		System.Action<string> show = what => Say(what + string.Format("\n   limb joints {0}, left foot at {1}, rope {2} alpha {3}, bracket alpha {4}",
			boss.GetComponentsInChildren<FixedJoint>().Length, boss.leftFoot.transform.position, wheel.GetComponentInChildren<tk2dSprite>().spriteId,
			wheel.GetComponentInChildren<tk2dSprite>().color.a, wheel.transform.FindChild("Bracket").GetComponent<tk2dSprite>().color.a));
		show("a level-2 wheel");
		drag.isBeingDragged = true;
		Host.Trigger(wheel.collider, boss.body.collider, true);
		Host.Run(0.2f);
		show("the boss dragged into it and held 0.2 s");
		drag.isBeingDragged = false;
		Host.Frame(0.02f);
		drag.isBeingDragged = true;
		Host.Run(1f);
		show("let go, then dragged again");
		drag.isBeingDragged = false;
		Host.Frame(0.02f);
		drag.isBeingDragged = true;
		Host.Run(0.2f);
		drag.isBeingDragged = false;
		Host.Run(3f);
		show("strapped again, then left for 3 s");
		drag.isBeingDragged = true;
		Host.Run(0.2f);
		drag.isBeingDragged = false;
		Object.Destroy(wheel);
		Host.Frame(0.02f);
		Say("strapped again, then the wheel destroyed: limb joints " + boss.GetComponentsInChildren<FixedJoint>().Length);
	}

	public static void TruckBin()
	{
		Boss boss = World();
		SpawnedTruckWeaponScirpt truck = Weapon<SpawnedTruckWeaponScirpt>("Truck", WeaponType.TruckBin);
		truck.doesTruckStop = true;
		truck.lastForever = true;
		Weapon<TruckBinWeaponScript>("TruckBin", WeaponType.TruckBin, truck.gameObject).truckGO = truck.gameObject;
		GameObject bin = Spawn(truck, 3, -2).transform.FindChild("TruckBin").gameObject;
		Host.Frame(0.02f);
		Host.Collide(bin, boss.body.gameObject, new Vector3(-5, 0, 0));
		Say("the stopped truck's bin hits the boss's body");
		Host.Run(0.4f);
		Host.Collide(bin, boss.body.gameObject, new Vector3(-5, 0, 0));
		Say("0.4 s later it hits again");
	}

	public static void ValentineCrapBear()
	{
		Boss boss = World();
		ValentineCrapBearWeaponScript prefab = Weapon<ValentineCrapBearWeaponScript>("ValentineCrapBear", WeaponType.ValentineCrapBear);
		prefab.velocityToExplode = 25;
		prefab.maximumExplosionTimes = 2;
		prefab.squeekSound = Clips("squeek")[0];
		GameObject bear = Spawn(prefab, 0, -4);
		Host.Frame(0.02f);
		bear.GetComponent<ValentineCrapBearWeaponScript>().InitialLaunch(Vector3.zero, 500);
		Say("launched with no aim: flying " + bear.rigidbody.velocity);
		Host.Collide(bear, boss.body.gameObject, new Vector3(0, 6, 0));
		Host.Collide(bear, boss.body.gameObject, new Vector3(0, 6, 0));
		Say("two hard hits on the body at once");
		Host.Run(0.4f);
		Host.Collide(bear, boss.body.gameObject, new Vector3(0, 2, 0));
		Say("0.4 s later a soft hit");
		Host.Collide(bear, boss.body.gameObject, new Vector3(0, 6, 0));
		Host.Frame(0.02f);
		Say("another hard hit");
	}

	public static void ValentineCrapBox()
	{
		Boss boss = World();
		ValentineCrapBoxWeaponScript prefab = Weapon<ValentineCrapBoxWeaponScript>("ValentineCrapBox", WeaponType.ValentineCrapBox);
		prefab.velocityToExplode = 25;
		prefab.maximumExplosionTimes = 3;
		prefab.chocolatePrefab = Prefab("Chocolate");
		prefab.chocolatePrefab.AddComponent<Rigidbody>();
		prefab.heartPrefab = Prefab("Heart");
		prefab.heartPrefab.AddComponent<Rigidbody>();
		GameObject box = Spawn(prefab, 0, -4);
		Host.Frame(0.02f);
		box.GetComponent<ValentineCrapBoxWeaponScript>().InitialLaunch(new Vector3(0, 2, 0), 500);
		Say("launched at the boss's head: flying " + box.rigidbody.velocity);
		for (int hit = 0; hit < 2; hit++)
		{
			Host.Collide(box, GameObject.Find("Wall"), new Vector3(0, -6, 0));
			Host.Run(0.4f);
		}
		Say("two hard wall hits");
		Host.Collide(box, boss.body.gameObject, new Vector3(0, 6, 0));
		Host.Frame(0.02f);
		Say("a hard hit on the body");
		foreach (GameObject piece in Host.Roots)
			if (piece.name == "Chocolate" || piece.name == "Heart") System.Console.WriteLine("   {0} at {1} flying {2}", piece.name, piece.transform.position, piece.rigidbody.velocity);
	}

	public static void Watermelon()
	{
		Boss boss = World(2);
		WatermelonWeaponScript prefab = Weapon<WatermelonWeaponScript>("Watermelon", WeaponType.Watermelon);
		prefab.velocityToExplode = 25;
		Sprite(prefab.gameObject, "watermelon0", "watermelon1");
		WeaponScript piece = Weapon<WeaponScript>("WatermelonPiece", WeaponType.WatermelonPiece);
		Sprite(piece.gameObject, "watermelonPiece0", "watermelonPiece1", "watermelonPiece2");
		GameController.instance.weaponPrefabs[(int)WeaponType.WatermelonPiece] = piece.gameObject;
		GameObject melon = Spawn(prefab, 1, -1);
		GameObject crate = Obj("Crate", null, 3, -2);
		crate.AddComponent<Rigidbody>();
		Host.Frame(0.02f);
		Host.Collide(melon, crate, new Vector3(0, 6, 0));
		Host.Collide(melon, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Say("a watermelon hit hard by a light crate and by the wall");
		Host.Collide(melon, boss.body.gameObject, new Vector3(-6, 0, 0));
		tk2dSprite sprite = melon.GetComponent<tk2dSprite>();
		Say("a hard hit on the heavy body: sprite " + sprite.Collection.spriteNames[sprite.spriteId]);
		Host.Collide(melon, boss.body.gameObject, new Vector3(-6, 0, 0));
		Host.Frame(0.02f);
		Say("another hard hit on the body");
		foreach (GameObject p in Host.Roots)
			if (p.name == "WatermelonPiece") System.Console.WriteLine("   piece at level {0}, sprite {1}", p.GetComponent<WeaponScript>().currentLevel, p.GetComponent<tk2dSprite>().spriteId);
	}
}
