/*
 * Checks single rules one at a time: each test builds a fresh scene with World, spawns one weapon
 * or builds one with Weapon, then steps time or calls the weapon's public methods directly.
 * Theories run the same rule on both sides of a flag or across boss states. Count, Heard and
 * TheBoss come from JobTests, and the scene builders come from Scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;
using static Scenes;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	static GameObject Body { get { return TheBoss.body.gameObject; } }

	[Fact]
	public void HeadHitsAreCriticalAndNoHealthLeftMeansDefeat()
	{
		World();
		// Constructing the message delivers the hit, and nothing keeps the object. 10 to the head
		// leaves 70; 80 more to the body ends at exactly 0, not below, and the boss is then in
		// Defeat.
		new MessageAttackBoss(TheBoss.head, 10, WeaponType.Kiss, WoundType.None, 1, 3);
		Assert.Equal(70, TheBoss.health);
		Assert.False(TheBoss.IsBossDead());
		new MessageAttackBoss(TheBoss.body, 80, WeaponType.Kiss, WoundType.None, 1, 3);
		Assert.Equal(0, TheBoss.health);
		Assert.Equal(BossState.Defeat, TheBoss.bossState);
		Assert.Equal(2, GameController.instance.coins);
	}

	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 1)]
	public void AWeaponsLifetimeEndsItUnlessItLastsForever(bool lastForever, int left)
	{
		World();
		WeaponScript stone = Weapon<WeaponScript>("Stone", WeaponType.Kiss);
		stone.lifeTime = 1;
		stone.lastForever = lastForever;
		Spawn(stone, 5, 5);
		// 1.1 s runs just past the one-second lifetime, so only a weapon that lasts forever is
		// still there.
		Host.Run(1.1f);
		Assert.Equal(left, Count("Stone"));
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void ExplosionsDetonateOtherWeaponsOnlyWhenAllowedAndPushAllButTheStruckObject(bool detonate, int minesLeft)
	{
		World();
		WeaponScript bomb = Spawn(Weapon<WeaponScript>("Bomb", WeaponType.Kiss), 0, 1).GetComponent<WeaponScript>();
		bomb.willDetonateOtherObjects = detonate;
		Spawn(LandminePrefab(), 0.5f, 1);
		Host.Frame(0.02f);
		// Body is passed as the struck object: its velocity stays zero while the head is pushed
		// up, and the bomb itself is still there afterwards.
		bomb.DoExplosion(3, 100, 0, bomb.transform.position, Body);
		Host.Frame(0.02f);
		Assert.Equal(minesLeft, Count("Landmine"));
		Assert.Equal(1, Count("Bomb"));
		Assert.True(Body.rigidbody.velocity == Vector3.zero);
		Assert.True(TheBoss.head.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void KissAtLevelZeroLeavesTheHeadTintAlone()
	{
		World();
		Spawn(KissPrefab(), 0, 0.5f, 0);
		Host.Frame(0.02f);
		Assert.Equal(99, TheBoss.health);
		Assert.Equal(Color.white, TheBoss.head.GetComponent<tk2dSprite>().color);
	}

	[Fact]
	public void LandmineIgnoresHitsUntilArmedAndArmsItselfAfterASecond()
	{
		World();
		GameObject mine = Spawn(LandminePrefab(), 0.5f, -2.5f);
		Host.Frame(0.02f);
		// A 6 hit before arming is ignored; after 1 s the mine is armed, but a 4 hit is still too
		// soft; the next 6 hit sets it off with one beebeep, and the last adds nothing.
		Host.Collide(mine, Body, new Vector3(0, 6, 0));
		Host.Run(1f);
		Host.Collide(mine, Body, new Vector3(0, 4, 0));
		Assert.Equal(0, Heard("beebeep"));
		Host.Collide(mine, Body, new Vector3(0, 6, 0));
		Host.Collide(mine, Body, new Vector3(0, 6, 0));
		Assert.Equal(1, Heard("beebeep"));
	}

	[Fact]
	public void LauncherRefillsOnTheShotThatEmptiesItAndUnlimitedAmmoNeverReloads()
	{
		World();
		LauncherScript launcher = Launcher();
		// Capacity per level: level 0 holds 2, and -1 at level 1 means unlimited. The first shot
		// returns false; the second empties the magazine, returns true and starts a reload that is
		// over within 1.02 s.
		launcher.AMMO = new[] { 2, -1, 2 };
		Host.Frame(0.02f);
		Assert.False(launcher.DecrementAmmoAndReload());
		Assert.True(launcher.DecrementAmmoAndReload());
		Assert.True(launcher.IsReloadingAmmo());
		Host.Run(1.02f);
		Assert.False(launcher.IsReloadingAmmo());
		launcher.CurrentLevel = 1;
		launcher.DecrementAmmoAndReload();
		Assert.False(launcher.IsReloadingAmmo());
	}

	[Fact]
	public void LightningStopsWhenDraggedOntoAMenuButton()
	{
		World();
		LightningWeaponScript lightning = Spawn(LightningPrefab(), 0, -2.7f).GetComponent<LightningWeaponScript>();
		Host.Frame(0.02f);
		lightning.WeaponAction(Screen(0, 0), TouchType.OnBegan);
		Host.Frame(0.02f);
		// Dropping on a menu button stops it after the first strike: one soundLightning1 in a
		// second, where the job heard two.
		lightning.DragEndedOnMenuButton();
		Host.Run(1f);
		Assert.Equal(1, Heard("soundLightning1"));
	}

	[Fact]
	public void MacheteHoldsItsCooldownAndHitLimit()
	{
		World();
		GameObject machete = Spawn(MachetePrefab(), 1, 0);
		machete.GetComponent<MacheteWeaponScript>().maximumExplosionTimes = 2;
		Host.Frame(0.02f);
		// Each round hits twice at once and then waits 0.4 s; the second hit of a round falls in
		// the cooldown, and the third round is past the limit of 2, so only two hits land, leaving
		// 98.
		for (int hit = 0; hit < 3; hit++)
		{
			Host.Collide(machete, Body, new Vector3(-6, 0, 0));
			Host.Collide(machete, Body, new Vector3(-6, 0, 0));
			Host.Run(0.4f);
		}
		Assert.Equal(98, TheBoss.health);
	}

	[Fact]
	public void TankAimStaysWithinItsLimitsAndItComesBackMirrored()
	{
		World();
		GameObject tank = Spawn(TankPrefab(), 0, 0);
		TankWeaponScript script = tank.GetComponent<TankWeaponScript>();
		Transform gun = tank.transform.FindChild("GunRotationPointTransform/TankGun");
		Host.Run(1.6f);
		Assert.False(tank.GetComponentInChildren<GHSpriteAnimationScript>().isAnimating);
		// A touch low and far to the left leaves the gun at 15 degrees, its limit on that side,
		// while one high above turns it to 270.
		script.WeaponAction(Screen(-7, -4), TouchType.OnBegan);
		Assert.Equal(15, gun.rotation.eulerAngles.z, 1);
		Host.Run(0.5f);
		script.WeaponAction(Screen(-4.7f, 2), TouchType.OnBegan);
		Assert.Equal(270, gun.rotation.eulerAngles.z, 1);
		Host.Run(0.5f);
		// After the third touch and 3.5 s, the tank is back at (5, -3, 0), mirrored, with the gun
		// at 180.
		script.WeaponAction(Screen(-4.7f, 2), TouchType.OnBegan);
		Host.Run(3.5f);
		Assert.True(tank.transform.position == new Vector3(5, -3, 0));
		Assert.Equal(-1, tank.transform.FindChild("TankBody").localScale.x);
		Assert.Equal(180, gun.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void TortureWheelFreesTheBossWhenItsTimeRunsOutAndWhenItIsDestroyedAndShowsTheRopesOfAQuickRestrap()
	{
		World();
		// At level 0 the bracket stays hidden while the boss is strapped; here the head, not the
		// body, is the part held.
		GameObject wheel = Spawn(WheelPrefab(), 0, -0.5f, 0);
		GHDraggableObject drag = TheBoss.head.GetComponent<GHDraggableObject>();
		Host.Frame(0.02f);
		Host.Trigger(wheel.collider, TheBoss.head.collider, true);
		for (int strap = 0; strap < 2; strap++)
		{
			drag.isBeingDragged = true;
			Host.Run(0.2f);
			drag.isBeingDragged = false;
			Host.Frame(0.02f);
			Assert.Equal(4, TheBoss.GetComponentsInChildren<FixedJoint>().Length);
			Assert.Equal(0, wheel.transform.FindChild("Bracket").GetComponent<tk2dSprite>().color.a);
			// The first strap ends when its time runs out after 3 s; the second, made at once,
			// ends when the wheel is destroyed.
			if (strap == 0) Host.Run(3f);
			else
			{
				// Strapped again within a second of being freed: the old fade-out must not hide the new ropes.
				Host.Run(1f);
				Assert.Equal(1, wheel.transform.FindChild("RopeLeftFoot").GetComponent<tk2dSprite>().color.a);
				Object.Destroy(wheel);
			}
			Host.Frame(0.02f);
			Assert.Empty(TheBoss.GetComponentsInChildren<FixedJoint>());
		}
	}

	[Theory]
	[InlineData(BossState.Defeat, true)]
	[InlineData(BossState.Recovering, true)]
	[InlineData(BossState.Normal, false)]
	public void TruckBinDropsNoCoinsForADefeatedOrRecoveringBossOrATruckThatDrivesOn(BossState state, bool truckStops)
	{
		World();
		SpawnedTruckWeaponScirpt truck = TruckPrefab();
		truck.doesTruckStop = truckStops;
		GameObject bin = Spawn(truck, 3, -2).transform.FindChild("TruckBin").gameObject;
		TheBoss.bossState = state;
		Host.Frame(0.02f);
		Host.Collide(bin, Body, new Vector3(-5, 0, 0));
		Assert.Equal(0, Count("Coin"));
		Assert.Equal(1, GameController.instance.coins);
	}

	[Fact]
	public void ValentineBearFliesUpwardWhenLaunchedWithoutAnAim()
	{
		World();
		GameObject bear = Spawn(BearPrefab(), 0, -4);
		Host.Frame(0.02f);
		bear.GetComponent<ValentineCrapBearWeaponScript>().InitialLaunch(Vector3.zero, 500);
		Vector3 velocity = bear.rigidbody.velocity;
		Assert.True(velocity.y > 0 && System.Math.Abs(velocity.x) <= 0.3f * velocity.y);
		Assert.Equal(1, Heard("ValentineCrapBearCreated"));
	}

	[Fact]
	public void WatermelonIgnoresLightOrStaticContacts()
	{
		// World's argument is the only setup difference from the last test, where the melon bursts
		// on its first hard hit.
		World(2);
		GameObject melon = Spawn(MelonPrefab(), 1, -1);
		Host.Frame(0.02f);
		Host.Collide(melon, Crate(), new Vector3(0, 9, 0));
		Host.Collide(melon, GameObject.Find("Wall"), new Vector3(0, 9, 0));
		Assert.Equal(0, melon.GetComponent<tk2dSprite>().spriteId);
		Assert.Empty(AudioSource.played);
	}

	[Fact]
	public void SomeWatermelonsBurstOnTheFirstHardHit()
	{
		World(1);
		GameObject melon = Spawn(MelonPrefab(), 1, -1);
		Host.Frame(0.02f);
		Host.Collide(melon, Body, new Vector3(-6, 0, 0));
		Assert.Equal(2, Count("WatermelonPiece"));
	}
}
