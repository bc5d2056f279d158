/*
 * Runs one end-to-end scenario per weapon through a Jobs method and then reads what it left in the
 * shared static scene: boss health, coins, root objects by name, recorded audio plays and
 * component state. Heard, Count and TheBoss do the reading, and RuleTests imports them too. Tests
 * without a Jobs method build their own scene with World and Spawn, advance it with Host.Frame and
 * Host.Run, and feed in contacts with Host.Collide and Host.Trigger.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// The engine stand-in is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job (README.md lists them), through the example's scene for it.
public class JobTests
{
	/// <summary>
	/// Counts every recorded play whose clip has this name, so a clip played twice counts twice,
	/// and plays from earlier steps of the same test count too.
	/// </summary>
	public static int Heard(string clip) { return AudioSource.played.Count(s => s.clip.name == clip); }
	/// <summary>
	/// Only root objects are seen, so an object parented under another one is not counted.
	/// </summary>
	public static int Count(string name) { return Host.Roots.Count(g => g.name == name); }
	public static Boss TheBoss { get { return GameController.instance.currentBossRef; } }

	[Fact]
	public void AudioRepeatPlaysEveryGapAtItselfAndSkipsWhileDisabled()
	{
		Jobs.AudioRepeat();
		Assert.Equal(3 + 0 + 2, Heard("radioBeep"));
		Assert.All(AudioSource.played, s => Assert.True(s.position == new Vector3(3, 1, 0)));
	}

	[Fact]
	public void KissDamagesOnlyTheBodyMarksItAndTintsTheHead()
	{
		Jobs.Kiss();
		Assert.Equal(98, TheBoss.health);
		Assert.Equal(2, GameController.instance.coins);
		Assert.NotNull(TheBoss.body.transform.FindChild("KissMark"));
		Assert.True(TheBoss.head.GetComponent<tk2dSprite>().color.g < 1);
		Assert.True(TheBoss.leftHand.rigidbody.angularVelocity.z > 0 && TheBoss.body.rigidbody.velocity.y < 0);
		Assert.Equal(1, Heard("KissCreated"));
	}

	[Fact]
	public void LandmineExplodesOnceArmedDetonatesItsNeighbourAndBlastsWhenItsTimeRunsOut()
	{
		Jobs.Landmine();
		Assert.Equal(99, TheBoss.health);
		// The struck mine, the neighbour it sets off and the blast when time runs out give three
		// Explosion roots but a single beebeep, and no Landmine is left.
		Assert.Equal(1, Heard("beebeep"));
		Assert.Equal(0, Count("Landmine"));
		Assert.Equal(3, Count("Explosion"));
		Assert.True(TheBoss.body.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void LauncherReloadsAfterItsMagazineFacesTheAimAndFires()
	{
		Jobs.LauncherScript();
		GameObject gun = GameObject.Find("Launcher");
		Assert.Equal(1, Heard("reload"));
		Assert.False(gun.GetComponent<LauncherScript>().IsReloadingAmmo());
		// eulerAngles run from 0 to 360, so a turn of -90 degrees reads as 270; the third argument
		// compares to one decimal place.
		Assert.Equal(270, gun.transform.rotation.eulerAngles.z, 1);
		Assert.True(GameObject.Find("BulletShell").rigidbody.velocity.y > 0);
		Assert.Equal(3, gun.GetComponentInChildren<ParticleEmitter>().particleCount);
	}

	/// <summary>
	/// With facing 1 the trigger has turned by -4 degrees after one frame, which eulerAngles
	/// reports as 356; facing -1 mirrors it to +4.
	/// </summary>
	[Theory]
	[InlineData(1, 356)]
	[InlineData(-1, 4)]
	public void MagnumTurnsItsTriggerAndBackMirroredWhenFacingLeft(float facing, float triggerAfterOneFrame)
	{
		World();
		MagnumLauncherScript magnum = Magnum(facing);
		Host.Frame(0.02f);
		magnum.FireLauncherAction();
		Host.Frame(0.02f);
		Assert.Equal(triggerAfterOneFrame, magnum.transform.FindChild("magnumTrigger").localRotation.eulerAngles.z, 1);
		Host.Run(0.3f);
		Assert.Equal(0, magnum.transform.FindChild("magnumTrigger").localRotation.eulerAngles.z % 360, 1);
		Assert.Equal(0, magnum.transform.FindChild("magnumHammer").localRotation.eulerAngles.z % 360, 1);
		// The cylinder is mirrored against facing: facing 1 gives localScale.x of -1, and facing
		// -1 gives 1.
		Assert.Equal(-facing, magnum.transform.FindChild("magnumCylinder").localScale.x);
	}

	[Fact]
	public void LightningStrikesWhileTouchedAndThrowsWhatItTouches()
	{
		Jobs.Lightning();
		Assert.Equal(99, TheBoss.health);
		Assert.Equal(2, Heard("soundLightning1"));
		Assert.Equal(10, TheBoss.body.rigidbody.velocity.y);
		Assert.Equal(10, GameObject.Find("Crate").rigidbody.velocity.y);
		Assert.Equal(1, Count("Bullet"));
		Assert.True(GameObject.Find("Lightning").transform.position == new Vector3(3, -2.7f, -0.54f));
		Assert.Equal(0, GameObject.Find("Controllers/BrightLight").GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void MacheteCutsForFullOrFortyPercentCoinsButNotThroughItsHandle()
	{
		Jobs.Machete();
		Assert.Equal(97, TheBoss.health);
		Assert.Equal(1.8f, GameController.instance.coins, 3);
		Assert.Equal(2, Heard("soundMetalHit1"));
		Assert.NotNull(GameObject.Find("Machete").transform.FindChild("Blood"));
		Assert.Null(GameObject.Find("Machete").GetComponent<FixedJoint>());
	}

	[Fact]
	public void TankDrivesInShootsDrivesOffAndLeavesWhenDeselected()
	{
		Jobs.Tank();
		Assert.Equal(3, Count("Arrow"));
		Assert.Equal(4 + 1, Heard("TankCreated"));
		Assert.Equal(99, TheBoss.health);
		Assert.Equal(1, Count("Tank"));
		Assert.Equal(-3.5f, GameObject.Find("Tank").transform.position.y);
	}

	[Fact]
	public void TortureWheelStrapsTheHeldBossAndFreesItWhenDraggedAgain()
	{
		World();
		// The fourth Spawn argument is the level (RuleTests spawns a level-0 kiss with it); this
		// wheel is level 2.
		GameObject wheel = Spawn(WheelPrefab(), 0, -0.5f, 2);
		Host.Frame(0.02f);
		GHDraggableObject drag = TheBoss.body.GetComponent<GHDraggableObject>();
		drag.isBeingDragged = true;
		Collider wall = GameObject.Find("Wall").collider;
		// While the wheel also touches the wall, nothing is strapped even though the boss is held,
		// as the first Empty check shows.
		Host.Trigger(wheel.collider, wall, true);
		Host.Run(0.2f);
		Assert.Empty(TheBoss.GetComponentsInChildren<FixedJoint>());
		// Once the boss body is inside the trigger and the wall has left it, 0.2 s is enough for
		// four FixedJoints.
		Host.Trigger(wheel.collider, TheBoss.body.collider, true);
		Host.Trigger(wheel.collider, wall, false);
		Host.Run(0.2f);
		Assert.Equal(4, TheBoss.GetComponentsInChildren<FixedJoint>().Length);
		Vector3 rope = wheel.transform.FindChild("RopeLeftFoot").position;
		Assert.True(TheBoss.leftFoot.transform.position == new Vector3(rope.x, rope.y, 0));
		// At level 2 the bracket shows at full alpha; the level-0 wheel in RuleTests keeps it at
		// 0.
		Assert.Equal(1, wheel.transform.FindChild("Bracket").GetComponent<tk2dSprite>().color.a);
		// Releasing the boss and then dragging it again pulls it free and leaves the rope sprite
		// on its broken frame.
		drag.isBeingDragged = false;
		Host.Frame(0.02f);
		drag.isBeingDragged = true;
		Host.Frame(0.02f);
		Assert.Empty(TheBoss.GetComponentsInChildren<FixedJoint>());
		Assert.Equal("tortureWheelRope2Broken", wheel.GetComponentInChildren<tk2dSprite>().Collection.spriteNames[wheel.GetComponentInChildren<tk2dSprite>().spriteId]);
	}

	[Fact]
	public void TruckBinExplodesHurtsTheBossAndDropsCoinsOnce()
	{
		Jobs.TruckBin();
		Assert.Equal(98, TheBoss.health);
		Assert.Equal(12, GameController.instance.coins);
		Assert.Equal(1, Count("Coin"));
		Assert.Equal(2, Count("Explosion"));
	}

	[Fact]
	public void ValentineBearSqueaksAndAttacksUpToItsLimitThenGoes()
	{
		Jobs.ValentineCrapBear();
		Assert.Equal(98, TheBoss.health);
		Assert.Equal(0.8f, GameController.instance.coins, 3);
		Assert.Equal(2, Heard("squeek"));
		Assert.Equal(3f, AudioSource.played.First(s => s.clip.name == "squeek").volume);
		Assert.Equal(0, Count("ValentineCrapBear"));
		GameObject endless = Spawn(BearPrefab(), 0, -4);
		// -1 lifts the limit, so after a hit this bear is still there a frame later, unlike the
		// one above.
		endless.GetComponent<ValentineCrapBearWeaponScript>().maximumExplosionTimes = -1;
		Host.Collide(endless, TheBoss.body.gameObject, new Vector3(0, 6, 0));
		Host.Frame(0.02f);
		Assert.Equal(1, Count("ValentineCrapBear"));
	}

	[Fact]
	public void ValentineBoxCountsWallHitsAndBurstsIntoSweets()
	{
		Jobs.ValentineCrapBox();
		GameObject[] sweets = Host.Roots.Where(g => g.name == "Chocolate" || g.name == "Heart").ToArray();
		Assert.InRange(sweets.Length, 1, 4);
		Assert.All(sweets, s => Assert.True(s.rigidbody.velocity.y > 0));
		Assert.Equal(0, Count("ValentineCrapBox"));
		Assert.Equal(99, TheBoss.health);
		GameObject endless = Spawn(BoxPrefab(), 0, -4);
		endless.GetComponent<ValentineCrapBoxWeaponScript>().maximumExplosionTimes = -1;
		Host.Collide(endless, GameObject.Find("Wall"), new Vector3(0, -6, 0));
		Host.Frame(0.02f);
		Assert.Equal(1, Count("ValentineCrapBox"));
	}

	[Fact]
	public void WatermelonCracksThenExplodesIntoTwoPiecesThatHurtTheBoss()
	{
		Jobs.Watermelon();
		// Several jobs end at 99; the further 4 here goes with the two WatermelonHitsBoss plays
		// checked below.
		Assert.Equal(99 - 4, TheBoss.health);
		Assert.Equal(0, Count("Watermelon"));
		Assert.Equal(new[] { 3, 3 }, Host.Roots.Where(g => g.name == "WatermelonPiece").Select(g => g.GetComponent<WeaponScript>().currentLevel));
		Assert.Equal(2, Heard("WatermelonHitsBoss"));
	}
}
