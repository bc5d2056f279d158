/*
 * Each job rebuilds the scene with World, places or spawns one weapon, then moves time on with
 * Host.Frame and Host.Run and stages contacts with Host.Collide and Host.Trigger. After each
 * stage, Say prints a caption with the sounds, the boss's health, state and coins, and the objects
 * made or gone since the previous Say. Print adds indented detail lines under it. All jobs share
 * Scenes' static state, and World empties the host and reseeds Random, so World must come first in
 * every job, before anything is built.
 */
using UnityEngine;
using static Scenes;

// One scene a job, in the order README.md lists them: the example plays the player and the physics,
// and prints what the scripts did.
public static class Jobs
{
	/// <summary>
	/// Indents three spaces so the detail sits under Say's caption, as Say's own sounds line does;
	/// values fill composite slots such as {1:0.00}.
	/// </summary>
	static void Print(string format, params object[] values) { System.Console.WriteLine("   " + format, values); }

	public static void AudioRepeat()
	{
		World();
		// global:: is needed because inside this method the name AudioRepeat binds to the method
		// itself, not the class; Obj puts the radio at (3, 1) with no parent.
		global::AudioRepeat repeat = Obj("Radio", null, 3, 1).AddComponent<global::AudioRepeat>();
		// Clips with a single name returns a one-element array, so [0] is the radioBeep clip that
		// Say lists by name and position.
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
		// Level 1 at (0, 0.5), between the body at (0, 0) and the head at (0, 2); one frame runs
		// before anything is read.
		Spawn(KissPrefab(), 0, 0.5f, 1);
		Host.Frame(0.02f);
		Say("a level-1 kiss spawned on the boss's body");
		Color head = boss.head.GetComponent<tk2dSprite>().color;
		Print("kiss mark on the body: {0}; head tint ({1:0.00}, {2:0.00}, {3:0.00}); hand spin {4}", boss.body.transform.FindChild("KissMark") != null,
			head.r, head.g, head.b, boss.leftHand.rigidbody.angularVelocity);
	}

	public static void Landmine()
	{
		Boss boss = World();
		LandmineWeaponScript prefab = LandminePrefab();
		GameObject mine = Spawn(prefab, 0.5f, -2.5f);
		Spawn(prefab, 2.5f, -2.5f);
		Host.Frame(0.02f);
		// Across these jobs a relative speed of 6 is what the captions call hard, and 2 is what
		// they call slow or soft.
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 6, 0));
		Say("two mines; a hard hit on the foot before arming");
		Host.Collide(mine, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 2, 0));
		Say("a hard wall hit arms the first, then a slow hit on the foot");
		Host.Collide(mine, boss.leftFoot.gameObject, new Vector3(0, 6, 0));
		Say("a hard hit on the foot while armed");
		Host.Run(1.2f);
		Say("1.1 s later");
		Print("body pushed to {0}", boss.body.rigidbody.velocity);
		Spawn(prefab, -3, -3);
		Host.Run(10.1f);
		Say("a third mine left alone until its lifetime ran out");
	}

	public static void LauncherScript()
	{
		World();
		global::LauncherScript launcher = Launcher();
		Host.Frame(0.02f);
		for (int shot = 1; shot <= 3; shot++)
		{
			// DecrementAmmoAndReload runs before each FireLauncherAction and its result is printed
			// per shot; with Scenes.Launcher's 3-round entries, the caption expects the third shot
			// to empty the magazine.
			bool reloads = launcher.DecrementAmmoAndReload();
			launcher.FireLauncherAction();
			Print("shot {0}: empties the magazine {1}, reloading {2}", shot, reloads, launcher.IsReloadingAmmo());
		}
		Host.Run(0.3f);
		Say("three shots from a 3-round magazine, then 0.3 s");
		Host.Run(1f);
		// An aim of (1, 0, 0) points right; the turn is read back as the z euler angle, which the
		// stub's Quaternion keeps between 0 and 360.
		launcher.RotateLauncher(new Vector3(1, 0, 0));
		GameObject shell = launcher.PopBulletShell(launcher.transform.position);
		Print("after 1 s reloading {0}; aimed right: turned {1:0}°; shell thrown {2}; gun-fire particles {3}", launcher.IsReloadingAmmo(),
			launcher.transform.rotation.eulerAngles.z, shell.rigidbody.velocity, launcher.GetComponentInChildren<ParticleEmitter>().particleCount);
	}

	public static void MagnumLauncherScript()
	{
		World();
		global::MagnumLauncherScript magnum = Magnum(-1);
		Host.Frame(0.02f);
		magnum.FireLauncherAction();
		foreach (float wait in new[] { 0.02f, 0.28f })
		{
			Host.Run(wait);
			// Time.time less the 0.02 s frame run before firing; if World leaves the clock at
			// zero, the two lines read 0.02 s and 0.30 s after the shot.
			Print("{0:0.00}s after firing a magnum facing left: cylinder scale x {1:0.00}, trigger {2:0}°, hammer {3:0}°", Time.time - 0.02f,
				magnum.transform.FindChild("magnumCylinder").localScale.x, magnum.transform.FindChild("magnumTrigger").localRotation.eulerAngles.z,
				magnum.transform.FindChild("magnumHammer").localRotation.eulerAngles.z);
		}
	}

	public static void Lightning()
	{
		Boss boss = World();
		GameObject bolt = Spawn(LightningPrefab(), 0, -2.7f);
		LightningWeaponScript lightning = bolt.GetComponent<LightningWeaponScript>();
		GameObject crate = Crate();
		Host.Frame(0.02f);
		// Screen turns world (0.6, 1) into pixels; 0.6 is the right foot's x, and the crate from
		// Scenes.Crate sits at x = 3 for the later drag.
		lightning.WeaponAction(Screen(0.6f, 1), TouchType.OnBegan);
		Host.Frame(0.02f);
		Say("touch began over the right foot: the bolt moved to " + bolt.transform.position + " and struck");
		Host.Trigger(bolt.collider, boss.rightFoot.collider, true);
		Host.Frame(0.02f);
		Say("the strike touched the right foot");
		// Controllers/BrightLight is the light World made with alpha 0, so any other alpha here
		// comes from the strike.
		Print("body thrown {0}; bright light alpha {1}", boss.body.rigidbody.velocity, GameObject.Find("Controllers/BrightLight").GetComponent<tk2dSprite>().color.a);
		// The touch moves to x = 3; the loop that follows runs frames until the bolt's collider is
		// on again, so the crate's trigger lands on a fresh strike, not the one already spent.
		lightning.WeaponAction(Screen(3, 1), TouchType.OnMoved);
		while (!bolt.collider.enabled) Host.Frame(0.02f);
		Host.Trigger(bolt.collider, crate.collider, true);
		Say("dragged over a crate: the next strike touched it");
		Print("crate thrown {0}", crate.rigidbody.velocity);
		lightning.WeaponAction(Screen(3, 1), TouchType.OnEnded);
		Host.Run(1f);
		Say("touch ended, 1 s later");
	}

	public static void Machete()
	{
		Boss boss = World();
		GameObject machete = Spawn(MachetePrefab(), 1, 0);
		Host.Frame(0.02f);
		machete.GetComponent<GHDraggableObject>().isBeingDragged = true;
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("a dragged machete cuts the body");
		Print("stuck by a joint: {0}", machete.GetComponent<FixedJoint>() != null);
		Host.Run(0.4f);
		machete.GetComponent<GHDraggableObject>().isBeingDragged = false;
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("0.4 s later, thrown free, it cuts again");
		Host.Run(0.4f);
		// The last argument names the touching collider, here the NoCut child half a unit below
		// the machete, which the caption calls the handle.
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0), machete.transform.FindChild("NoCut").collider);
		Host.Run(0.4f);
		Host.Collide(machete, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Say("the handle hits the body, then the blade misses into the wall");
		Host.Run(0.4f);
		Host.Collide(machete, boss.body.gameObject, new Vector3(-6, 0, 0));
		Say("the third cut");
		Host.Run(5.1f);
		Print("5 s later stuck by a joint: {0}", machete.GetComponent<FixedJoint>() != null);
	}

	public static void Tank()
	{
		Boss boss = World();
		GameObject tank = Spawn(TankPrefab(), 0, 0);
		TankWeaponScript script = tank.GetComponent<TankWeaponScript>();
		Host.Frame(0.02f);
		// Spawn asked for (0, 0), but the prefab's initialPosition is (-9, -3), so the printed
		// start shows which one the tank used.
		Say("a tank drives in from " + tank.transform.position);
		Host.Run(1.6f);
		Say("1.6 s later it stands at " + tank.transform.position + ", treads turning: " + tank.GetComponentInChildren<AutoRotate>().RotateFlag);
		for (int shot = 0; shot < 3; shot++)
		{
			// Screen(-7, -4) lies two units left of and one below the stop point (-5, -3); three
			// touches 0.5 s apart match the prefab's shotsUntilRelaod and timeBetweenShots.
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
		GameController.instance.deviceType = DeviceType.iPad;
		Spawn(TankPrefab(), 0, 0);
		Host.Frame(0.02f);
		Say("on an iPad a tank drives in from " + GameObject.Find("Tank").transform.position);
	}

	public static void TortureWheel()
	{
		Boss boss = World();
		GameObject wheel = Spawn(WheelPrefab(), 0, -0.5f, 2);
		GHDraggableObject drag = boss.body.GetComponent<GHDraggableObject>();
		// rope is the first tk2dSprite under the wheel; the wheel object itself has no sprite, so
		// it is one of the four ropes.
		tk2dSprite rope = wheel.GetComponentInChildren<tk2dSprite>();
		// show adds what every caption needs: the FixedJoint count over the whole boss, the left
		// foot's position, the rope's current sprite name and alpha, and the bracket's alpha.
		System.Action<string> show = what => Say(what + string.Format("\n   limb joints {0}, left foot at {1}, rope {2} alpha {3:0.00}, bracket alpha {4}",
			boss.GetComponentsInChildren<FixedJoint>().Length, boss.leftFoot.transform.position, rope.Collection.spriteNames[rope.spriteId], rope.color.a,
			wheel.transform.FindChild("Bracket").GetComponent<tk2dSprite>().color.a));
		Host.Frame(0.02f);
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
		// Destroy only queues a GameObject in Host.doomed, so one frame runs before the joints are
		// counted.
		Object.Destroy(wheel);
		Host.Frame(0.02f);
		Say("strapped again, then the wheel destroyed: limb joints " + boss.GetComponentsInChildren<FixedJoint>().Length);
	}

	public static void TruckBin()
	{
		Boss boss = World();
		// Spawn returns the truck at (3, -2); its TruckBin child, a weapon of its own, is what
		// gets hit.
		GameObject bin = Spawn(TruckPrefab(), 3, -2).transform.FindChild("TruckBin").gameObject;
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
		GameObject bear = Spawn(BearPrefab(), 0, -4);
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
		GameObject box = Spawn(BoxPrefab(), 0, -4);
		Host.Frame(0.02f);
		// The aim (0, 2, 0) is the head's position in World.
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
		// The pieces are found among the roots by their prefab names, and each needs the rigidbody
		// that Scenes.BoxPrefab adds.
		foreach (GameObject piece in Host.Roots)
			if (piece.name == "Chocolate" || piece.name == "Heart") Print("{0} at {1} flying {2}", piece.name, piece.transform.position, piece.rigidbody.velocity);
	}

	public static void Watermelon()
	{
		Boss boss = World(2);
		GameObject melon = Spawn(MelonPrefab(), 1, -1);
		GameObject crate = Crate();
		Host.Frame(0.02f);
		// The crate and the wall hit first, then the body; the caption calls the crate light and
		// the body heavy, since body parts have mass 5.
		Host.Collide(melon, crate, new Vector3(0, 6, 0));
		Host.Collide(melon, GameObject.Find("Wall"), new Vector3(0, 6, 0));
		Say("a watermelon hit hard by a light crate and by the wall");
		Host.Collide(melon, boss.body.gameObject, new Vector3(-6, 0, 0));
		tk2dSprite sprite = melon.GetComponent<tk2dSprite>();
		Say("a hard hit on the heavy body: sprite " + sprite.Collection.spriteNames[sprite.spriteId]);
		Host.Collide(melon, boss.body.gameObject, new Vector3(-6, 0, 0));
		Host.Frame(0.02f);
		Say("another hard hit on the body");
		foreach (GameObject piece in Host.Roots)
			if (piece.name == "WatermelonPiece") Print("piece at level {0}, sprite {1}", piece.GetComponent<WeaponScript>().currentLevel, piece.GetComponent<tk2dSprite>().spriteId);
		Host.Collide(GameObject.Find("WatermelonPiece"), boss.body.gameObject, new Vector3(-3, 0, 0));
		Say("a piece hits the body");
	}
}
