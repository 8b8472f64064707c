/*
 * Tests for the guns, the tool gun, thrusters and sound scripts. Modes are chosen through numbered
 * BoolUniversal buttons whose static flags toggle on each BoolActive call: 1 fire, 2 throw, 3
 * gravity, 4 freeze, 5 delete, 6 weld, 7 hide, 8 duplicate, 9 thruster. Most tests stand a player
 * on the ground with its gun at height 0.9 facing +z, put a GetBlock-tagged block ahead, and check
 * position, rigidbody flags and beam state over a run of frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Guns, tools and physics.
public class GunTests : Scene
{
	/// <summary>
	/// The beam lives on a child "Line" object, which is handed to LaserV2 together with the gun.
	/// </summary>
	static LaserV2 GravityGun(out LineRenderer line)
	{
		Ground();
		Player(out GameObject gun);
		GameObject lineObject = Thing("Line", gun.transform.position, gun);
		line = lineObject.AddComponent<LineRenderer>();
		LaserV2 laser = gun.AddComponent<LaserV2>();
		laser.GravyGun = gun;
		laser.line = lineObject;
		laser.brositdistance = 500;
		return laser;
	}

	[Fact]
	public void LaserV2GrabsThrowsFreezesAndReleasesAGetBlock()
	{
		LaserV2 laser = GravityGun(out LineRenderer line);
		GameObject block = Block(V(0, 0.5f, 4));
		// Firing grabs the block four units ahead. Within five frames it floats at gun height with
		// gravity off and the beam on.
		Button(1).BoolActive();
		Frames(5);
		Near(V(0, 0.9f, 4), block.transform.position);
		Assert.False(block.rigidbody.useGravity);
		Assert.True(line.enabled);
		Near(V(0, 0, 2.5f), line.GetPosition(1));

		Button(2).BoolActive();
		// Throwing clears fire and gives back gravity; the block lands 6 to 8 along z and settles
		// on the ground at y = 0.5.
		Frames(100);
		Assert.False(BoolUniversal.fire);
		Assert.True(block.rigidbody.useGravity);
		Assert.InRange(block.transform.position.z, 6, 8);
		Assert.InRange(block.transform.position.y, 0.49f, 0.52f);

		Button(1).BoolActive();
		Engine.Frame();
		// Freeze makes the held block kinematic and clears both flags. One frame later gravity is
		// back on.
		Button(4).BoolActive();
		Engine.Frame();
		Assert.True(block.rigidbody.isKinematic);
		Assert.False(BoolUniversal.fire || BoolUniversal.froze);
		Engine.Frame();
		Assert.True(block.rigidbody.useGravity);

		// Turned to face -z the beam hits nothing and is hidden. After a Stena-tagged wall appears
		// behind, the beam shows again, but its end point stays where it was.
		laser.transform.rotation = Quaternion.Euler(0, 180, 0);
		Button(1).BoolActive();
		Engine.Frame();
		Assert.False(line.enabled);
		Box("Wall", V(0, 1, -5), V(4, 4, 1)).tag = "Stena";
		Vector3 before = line.GetPosition(1);
		Engine.Frame();
		Assert.True(line.enabled);
		Assert.Equal(before, line.GetPosition(1));
	}

	// A gun whose beam is drawn by a LineRenderer on the gun itself.
	static T Gun<T>(out LineRenderer line) where T : Component, new()
	{
		Ground();
		Player(out GameObject gun);
		line = gun.AddComponent<LineRenderer>();
		return gun.AddComponent<T>();
	}

	[Fact]
	public void TestLaserGrabsThrowsFreezesAndReleasesWithoutGravyGun()
	{
		// TestLaser holds a grabbed block at z = 3, one unit nearer than LaserV2 holds it.
		Gun<TestLaser>(out LineRenderer line).brositdistance = 500;
		GameObject block = Block(V(0, 0.5f, 4));
		Button(1).BoolActive();
		Frames(3);
		Near(V(0, 0.9f, 3), block.transform.position);
		Assert.True(line.enabled && !block.rigidbody.useGravity);
		Button(2).BoolActive();
		Frames(100);
		Assert.True(block.rigidbody.useGravity);
		Assert.InRange(block.transform.position.z, 5, 7);
		Button(1).BoolActive();
		// Fire and freeze in the same frame freeze the block where it is held, at (0, 0.9, 3).
		Button(4).BoolActive();
		Engine.Frame();
		Assert.True(block.rigidbody.isKinematic);
		Near(V(0, 0.9f, 3), block.transform.position);
		Engine.Frame();
		Assert.True(block.rigidbody.useGravity && !line.enabled);
	}

	[Fact]
	public void MoveLineHoldsTheLineAndTheHitBodyWhileFire1IsHeld()
	{
		MoveLine mover = Gun<MoveLine>(out LineRenderer line);
		// Holding Fire1 pulls the block to gun position plus distance, (0, 0.9, 2). The beam runs
		// from the gun to z = 1.5, the near face of the unit block.
		mover.distance = 2;
		GameObject block = Block(V(0, 0.5f, 4));
		Engine.Frame();
		Input.SetButton("Fire1", true);
		Frames(3);
		Assert.True(line.enabled);
		Near(V(0, 0.9f, 2), block.transform.position);
		Near(V(0, 0.9f, 0), line.GetPosition(0));
		Near(V(0, 0.9f, 1.5f), line.GetPosition(1));
		// Facing away from the block, the beam end goes 100 units ahead to z = -100. Releasing
		// Fire1 hides the beam.
		mover.transform.rotation = Quaternion.Euler(0, 180, 0);
		Engine.Frame();
		Near(V(0, 0.9f, -100), line.GetPosition(1));
		Input.SetButton("Fire1", false);
		Engine.Frame();
		Assert.False(line.enabled);
	}

	/// <summary>
	/// Builds the tool gun: a child beam object, an audio source, one indicator object per mode,
	/// and a Truster-tagged thruster prefab with speed 500, a particle child and its own audio.
	/// </summary>
	static ToolLaserV2 ToolGun()
	{
		Ground();
		Player(out GameObject gun);
		GameObject line = Thing("Line", gun.transform.position, gun);
		line.AddComponent<LineRenderer>();
		gun.AddComponent<AudioSource>();
		ToolLaserV2 tool = gun.AddComponent<ToolLaserV2>();
		tool.ToolGun = gun;
		tool.line = line;
		tool.Hide = new GameObject("Hide");
		tool.Delete = new GameObject("Delete");
		tool.Weld = new GameObject("Weld");
		tool.Gravy = new GameObject("Gravy");
		tool.Duplicate = new GameObject("Duplicate");
		tool.TrusterOn = new GameObject("TrusterOn");
		tool.truster = Thing("Truster", V(0, 0, 0));
		tool.truster.tag = "Truster";
		tool.truster.AddComponent<AudioSource>();
		TrusterTest thruster = tool.truster.AddComponent<TrusterTest>();
		thruster.speed = 500;
		thruster.ForwardTimeout = 0.5f;
		Thing("Particles", V(0, 0, 0), tool.truster).AddComponent<ParticleSystem>();
		Engine.Prefab(tool.truster);
		return tool;
	}

	[Fact]
	public void ToolLaserV2HidesFlipsGravityDuplicatesAndDeletes()
	{
		ToolLaserV2 tool = ToolGun();
		GameObject block = Block(V(0, 0.5f, 4));
		BoolUniversal fire = Button(1), hide = Button(7), gravy = Button(3), duplicate = Button(8), delete = Button(5);
		// Hide switches the block's tag to Untagged, shows the Hide indicator, plays a sound and
		// clears fire. A second shot restores GetBlock.
		hide.BoolActive();
		fire.BoolActive();
		Engine.Frame();
		Assert.Equal("Untagged", block.tag);
		Assert.True(tool.Hide.activeSelf && tool.audio.isPlaying && !BoolUniversal.fire);
		fire.BoolActive();
		Engine.Frame();
		Assert.Equal("GetBlock", block.tag);

		// Hide is toggled off before Gravy is turned on. The Gravy indicator replaces the Hide
		// indicator, and two shots turn the block's gravity off and back on.
		hide.BoolActive();
		gravy.BoolActive();
		fire.BoolActive();
		Engine.Frame();
		Assert.False(block.rigidbody.useGravity);
		Assert.True(tool.Gravy.activeSelf && !tool.Hide.activeSelf);
		fire.BoolActive();
		Engine.Frame();
		Assert.True(block.rigidbody.useGravity);

		gravy.BoolActive();
		duplicate.BoolActive();
		fire.BoolActive();
		Engine.Frame();
		Assert.True(tool.Duplicate.activeSelf);
		// The clone is found by casting down from (-2, 5, 4), beside the original block at x = 0.
		Assert.True(Physics.Raycast(V(-2, 5, 4), -Vector3.up, out RaycastHit hit));
		Assert.Equal("Block(Clone)", hit.collider.gameObject.name);

		duplicate.BoolActive();
		delete.BoolActive();
		fire.BoolActive();
		Engine.Frame();
		Assert.True(block == null);
		Assert.True(tool.Delete.activeSelf);
	}

	[Fact]
	public void ToolLaserV2WeldsTheFirstBlockHitToTheSecond()
	{
		ToolLaserV2 tool = ToolGun();
		GameObject first = Block(V(0, 0.5f, 4)), second = Block(V(4, 0.5f, 0));
		// The first shot with weld on picks the block straight ahead and clears fire. After
		// turning 90 degrees to face +x, the second shot hits the other block.
		Button(6).BoolActive();
		Button(1).BoolActive();
		Engine.Frame();
		Assert.True(tool.Weld.activeSelf && !BoolUniversal.fire);
		tool.transform.rotation = Quaternion.Euler(0, 90, 0);
		Button(1).BoolActive();
		Engine.Frame();
		Assert.Same(second.transform, first.transform.parent);
		// The welded block loses its Rigidbody and moves with its new parent: 0.1 along z in one
		// frame at 5 units a second.
		Assert.True(first.GetComponent<Rigidbody>() == null);
		second.rigidbody.velocity = V(0, 0, 5);
		Engine.Frame();
		Near(V(0, 0.5f, 4.1f), first.transform.position);
	}

	[Fact]
	public void ToolLaserV2ClearsAllModesWhenTwoAreOnAndLeavesTrustersAlone()
	{
		ToolLaserV2 tool = ToolGun();
		GameObject thruster = Block(V(0, 0.5f, 4), "Truster");
		// A Truster-tagged block survives delete mode. Fire stays on and no sound plays.
		Button(5).BoolActive();
		Button(1).BoolActive();
		Engine.Frame();
		Assert.False(thruster == null);
		Assert.True(BoolUniversal.fire && !tool.audio.isPlaying);
		Button(1).BoolActive();
		// Turning hide on while delete is still on clears both modes and hides both indicators.
		Button(7).BoolActive();
		Engine.Frame();
		Assert.False(BoolUniversal.delete || BoolUniversal.hide || tool.Delete.activeSelf || tool.Hide.activeSelf);
	}

	[Fact]
	public void TrusterTestFittedByTheToolGunPushesItsBlockWhileTrusterOn()
	{
		ToolLaserV2 tool = ToolGun();
		GameObject block = Block(V(0, 0.5f, 4));
		Button(9).BoolActive();
		Button(1).BoolActive();
		Engine.Frame();
		Assert.True(tool.TrusterOn.activeSelf);
		Button(9).BoolActive();
		TrusterTest thruster = block.GetComponentInChildren<TrusterTest>();
		ParticleSystem particles = thruster.GetComponentInChildren<ParticleSystem>();
		Assert.Same(block.transform, thruster.transform.parent);
		// The fitted thruster is a child of the block at gun height on its near face, half a unit
		// in front of the block's centre at z = 4.
		Near(V(0, 0.9f, 3.5f), thruster.transform.position);

		// TrustOn sets the static TrusterOn flag that every thruster reads, so any button number
		// works here.
		Button(0).TrustOn();
		Frames(10);
		Assert.InRange(block.transform.position.z, 5, 7);
		Assert.True(thruster.audio.isPlaying && particles.active);
		Button(0).TrustOff();
		Engine.Frame();
		float z = block.transform.position.z;
		Frames(5);
		// Once thrust is off the block stays at the same z, and the thruster's sound and particles
		// stop.
		Assert.Equal(z, block.transform.position.z);
		Assert.False(thruster.audio.isPlaying || particles.active);

		GameObject second = Block(V(4, 0.5f, 0));
		Button(6).BoolActive();
		Button(1).BoolActive();
		Engine.Frame();
		tool.transform.rotation = Quaternion.Euler(0, 90, 0);
		Button(1).BoolActive();
		Engine.Frame();
		Assert.Same(second.transform, block.transform.parent);
		Button(0).TrustOn();
		Frames(10);
		// After the thruster's block is welded under the second block, thrust moves that parent 1
		// to 3 along z.
		Assert.InRange(second.transform.position.z, 1, 3);
	}

	[Fact]
	public void FireBallShootsOneOfItsBallsForwardAndClearsFire()
	{
		FireBall gun = new GameObject("FireBall").AddComponent<FireBall>();
		gun.fireposition = Thing("Muzzle", V(0, 2, 0)).transform;
		gun.balls = new[] { Block(V(0, 0, 0), "Red").rigidbody, Block(V(0, 0, 0), "Blue").rigidbody };
		foreach (Rigidbody ball in gun.balls)
		{
			ball.useGravity = false;
			Engine.Prefab(ball.gameObject);
		}
		Engine.Frame();
		Button(1).BoolActive();
		Engine.Frame();
		// One frame after firing, the fire flag is cleared and exactly one of the two ball prefabs
		// has been copied.
		Assert.False(BoolUniversal.fire);
		GameObject red = GameObject.FindWithTag("Red"), blue = GameObject.FindWithTag("Blue");
		Assert.True(red == null ^ blue == null);
		GameObject shot = red ?? blue;
		Near(V(0, 2, 0), shot.transform.position);
		Engine.Frame();
		// The shot starts at the muzzle and is 1.6 further along z one frame later.
		Near(V(0, 2, 1.6f), shot.transform.position);
	}

	[Fact]
	public void ShootingDamagesTheEnemyEveryTimeBetwenShotUntilItIsDestroyed()
	{
		Shooting shooting = Thing("Ak", V(0, 1, 0)).AddComponent<Shooting>();
		shooting.ak = shooting.gameObject;
		shooting.anim = shooting.gameObject.AddComponent<Animator>();
		shooting.zvuk = shooting.gameObject.AddComponent<AudioSource>();
		shooting.demage = 40;
		shooting.sledOtFire = Thing("Mark", V(0, 0, 0));
		shooting.sledOtFire.tag = "Mark";
		Engine.Prefab(shooting.sledOtFire);
		EnemyHp enemy = Box("Enemy", V(0, 1, 5), V(1, 2, 1)).AddComponent<EnemyHp>();
		enemy.Hp = 100;
		Button(0).FireOn();
		Frames(5);
		// Holding fire sets the animator's Fire bool at once, but no damage lands in the first
		// five frames.
		Assert.Equal(100, enemy.Hp);
		Assert.True(shooting.anim.GetBool("Fire"));
		Frames(7);
		// By frame 12 one shot has taken 40 of 100 HP and left a mark at z = 4.5, the enemy's
		// front face.
		Assert.Equal(60, enemy.Hp);
		Assert.True(shooting.zvuk.isPlaying);
		Near(V(0, 1, 4.5f), GameObject.FindWithTag("Mark").transform.position);
		Frames(25);
		// At 40 per shot, HP goes 100, 60, 20, then below zero on the third shot, and the enemy is
		// destroyed.
		Assert.True(enemy == null);
		Button(0).FireOff();
		Engine.Frame();
		Assert.False(shooting.anim.GetBool("Fire"));
	}

	[Fact]
	public void FallPlaysOneSoundForALanding()
	{
		Ground();
		GameObject block = Block(V(0, 3, 0));
		AudioSource audio = block.AddComponent<AudioSource>();
		block.AddComponent<fall>().FallSounds = new[] { new AudioClip(), new AudioClip() };
		Frames(20);
		Assert.False(audio.isPlaying);
		Frames(30);
		// Dropped from y = 3, the block lands between frames 20 and 50 and plays a sound while
		// resting at y = 0.5.
		Assert.True(audio.isPlaying);
		Near(V(0, 0.5f, 0), block.transform.position);
		audio.Stop();
		Frames(30);
		// After the sound is stopped it does not play again while the block lies still, so one
		// landing gives one sound.
		Assert.False(audio.isPlaying);
	}

	[Fact]
	public void SoundMovePlaysTheClipsOfTheMatchingSurfaceInTurnWhileWalking()
	{
		// The ground's static friction of 0.5 matches the second Surface, so only its two clips
		// should play.
		Ground().GetComponent<BoxCollider>().material = new PhysicMaterial { staticFriction = 0.5f };
		RotationTouch walker = Walker(5);
		AudioSource audio = walker.gameObject.AddComponent<AudioSource>();
		SoundMove steps = walker.gameObject.AddComponent<SoundMove>();
		steps.controller = walker.player;
		steps.disttoground = 1;
		steps.ForwardTimeout = 0.1f;
		AudioClip grass = new AudioClip(), sand1 = new AudioClip(), sand2 = new AudioClip();
		steps.materials = new[]
		{
			new Surface { material = new PhysicMaterial { staticFriction = 0.9f }, sound = new[] { grass } },
			new Surface { material = new PhysicMaterial { staticFriction = 0.5f }, sound = new[] { sand1, sand2 } }
		};
		Frames(10);
		Assert.False(audio.isPlaying);
		walker.MoveForward();
		List<AudioClip> heard = new List<AudioClip>();
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			// A clip is logged each time a different clip is playing, giving the order in which
			// steps sound.
			if (audio.isPlaying && (heard.Count == 0 || heard.Last() != audio.clip))
				heard.Add(audio.clip);
		}
		// The matching surface's clips take turns, and the grass clip is never heard.
		Assert.Equal(new[] { sand1, sand2, sand1 }, heard.Take(3));
	}

	[Fact]
	public void ShagiPlaysTheStepClipWhenGroundedAndFast()
	{
		Ground();
		RotationTouch walker = Walker(8);
		shagi steps = walker.gameObject.AddComponent<shagi>();
		steps.controller = walker.player;
		steps.anim = new AnimationClip();
		Animation animation = walker.gameObject.AddComponent<Animation>();
		Frames(10);
		Assert.False(animation.isPlaying);
		walker.MoveForward();
		Frames(3);
		Assert.True(animation.isPlaying);
		// Once the walker moves at speed 8 on the ground, the Animation component plays the step
		// clip given to shagi.
		Assert.Same(steps.anim, animation.clip);
	}
}
