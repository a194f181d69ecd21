/*
 * Drives whole encounters with the enemies and bosses through the play, island, Engine and Input
 * helpers, stepping frames of 0.02 s. The helpers build each enemy as the scene holds it: a
 * GameObject with named components, wired through public fields. Each test then moves the enemy
 * through its states, from approach to attack, respawn and death, and checks positions, enabled
 * objects, playing sounds and the points text. The tests rely on component order, since they pick
 * AudioSources by index.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {
	[Fact]
	public void TheFinalBossFollowsTheReportedTileFiresIsResetByARespawnAndItsDefeatWins() {
		play.start(1);
		GameObject p = play.player, fBoss = GameObject.Find("FinalBossParent"), stop = GameObject.Find("yStop1");
		// Only the first entry in the boss's projectiles is watched.
		bossProjectile shot = fBoss.GetComponent<finalBoss>().projectiles[0].GetComponent<bossProjectile>();
		Vector3 start = fBoss.transform.position;
		play.enter(GameObject.Find("yTile1"), p);
		Engine.Step(250);
		Assert.Equal(stop.transform.position, fBoss.transform.position);
		Assert.False(shot.getEnabled());
		// The shot is enabled only once the boss itself enters the stop, not on arrival alone.
		play.enter(stop, fBoss);
		Assert.True(shot.getEnabled());

		// A player death puts the boss back at its start and disables the shot. Fifty frames later
		// it has still not moved, so the earlier tile report no longer drives it.
		play.die(p);
		Assert.Equal(start, fBoss.transform.position);
		Assert.False(shot.getEnabled());
		Engine.Step(50);
		Assert.Equal(start, fBoss.transform.position);

		GameObject arrow = GameObject.Find("arrow1");
		// Each of the two weak points takes two arrows, then 11 frames, with no win yet. A third
		// arrow follows, and only after both weak points is the win text expected.
		for (int i = 0; i < 2; i++) {
			GameObject wp = GameObject.Find("bossWeakPoint" + i);
			play.collide(wp, arrow);
			play.collide(wp, arrow);
			Engine.Step(11);
			Assert.NotEqual("Congratulations!\n You beat the game!", play.text("infoText"));
			play.collide(wp, arrow);
			Engine.Step(11);
		}
		Assert.Equal("Congratulations!\n You beat the game!", play.text("infoText"));
	}
}

public class GoblinTests {
	/// <summary>
	/// Builds a goblin with a CharacterController and two AudioSources, the second of which the
	/// test uses as the hurt sound. It adds pCylinder1 and dizzy objects made with island.make
	/// against the goblin. goblinCreate is empty without a trigger; with one, the two are
	/// cross-linked.
	/// </summary>
	static goblinScript goblin(Vector3 at, goblinTrigger trigger = null) {
		GameObject g = play.make("goblin", typeof(CharacterController), typeof(AudioSource), typeof(AudioSource));
		g.transform.position = at;
		island.make("pCylinder1", g).AddComponent<MeshRenderer>();
		goblinScript gs = g.AddComponent<goblinScript>();
		gs.player = play.player;
		gs.myDizzy = island.make("dizzy", g);
		gs.goblinCreate = trigger == null ? new GameObject[0] : new GameObject[] { trigger.gameObject };
		if (trigger != null) {
			trigger.goblins = new GameObject[] { g };
		}
		// One frame lets the new scripts start before the test drives them.
		Engine.Step();
		return gs;
	}

	[Fact]
	public void AGoblinChasesIsStunnedByTheStunWithItsCooldownAndDiesFromTwoArrowsForTwentyPoints() {
		play.start(0);
		goblinScript gs = goblin(new Vector3(0, 0, 30));
		Engine.Step(10);
		// Starting 30 ahead in z, the goblin has closed in by more than one unit within 10 frames.
		Assert.True(gs.transform.position.z < 29);
		GameObject stunCollider = play.player.transform.Find("stunCollider").gameObject;
		play.hit(play.player, GameObject.Find("stunPowerUp"));
		Input.Press("Stun");
		Engine.Step();
		Assert.True(stunCollider.activeSelf);
		// The stun collider stays on for 20 frames (0.4 s) and goes off on the 21st.
		Engine.Step(19);
		Assert.True(stunCollider.activeSelf);
		Engine.Step();
		Assert.False(stunCollider.activeSelf);
		Engine.Step(10);
		Assert.False(stunCollider.activeSelf);
		// Still off 10 frames later, it is on again by frame 76 after the press, with Stun still
		// held.
		Engine.Step(45);
		Input.Release("Stun");
		Assert.True(stunCollider.activeSelf);
		// A stunned goblin stays put for 10 frames and shows its dizzy object.
		play.enter(gs.gameObject, stunCollider);
		Vector3 stunned = gs.transform.position;
		Engine.Step(10);
		Assert.Equal(stunned, gs.transform.position);
		Assert.True(gs.myDizzy.activeSelf);

		GameObject arrow = GameObject.Find("arrow1");
		// Three arrow entries are made, and the second AudioSource is stopped before the first and
		// the last. Health is expected at 1 after the first two entries, and the goblin is gone 40
		// frames after the third.
		AudioSource ouch = gs.GetComponents<AudioSource>()[1];
		ouch.Stop();
		play.enter(gs.gameObject, arrow);
		play.enter(gs.gameObject, arrow);
		Assert.Equal(1, gs.health);
		ouch.Stop();
		play.enter(gs.gameObject, arrow);
		Engine.Step(40);
		Assert.False(gs);
		Assert.Equal("20 points", play.text("LivesText"));
	}

	[Fact]
	public void AGoblinTriggerSetsTheCheckpointAndShowsItsGoblinsWhichSendThePlayerBackThereAndReturnHome() {
		play.start(0);
		GameObject p = play.player;
		goblinTrigger gt = play.make("goblinTrigger", typeof(goblinTrigger)).GetComponent<goblinTrigger>();
		goblinScript gs = goblin(new Vector3(0, 0, 30), gt);
		p.transform.position = new Vector3(5, 0, 5);
		// Entering the trigger stores the player's position as the checkpoint. The goblin stays
		// hidden while enableDisable is false.
		play.enter(gt.gameObject, p);
		Assert.Equal(new Vector3(5, 0, 5), play.rScript.myPosition);
		Assert.False(gs.gameObject.activeSelf);
		gt.enableDisable = true;
		play.enter(gt.gameObject, p);
		Engine.Step(10);
		Assert.True(gs.transform.position.z < 29);

		p.transform.position = new Vector3(50, 0, 50);
		// The goblin touching the player sends the player to the checkpoint raised by 10 in y,
		// giving (5, 10, 5). The goblin goes back to its start.
		play.enter(gs.gameObject, p);
		Engine.Step();
		Assert.Equal(new Vector3(5, 10, 5), p.transform.position);
		Assert.Equal(new Vector3(0, 0, 30), gs.transform.position);
	}
}

public class BossTests {
	/// <summary>
	/// The colors array is empty, and hitPoints is the only setting that varies.
	/// </summary>
	static GameObject weakPoint(int hitPoints) {
		GameObject wp = play.make("weakPoint", typeof(AudioSource), typeof(MeshRenderer), typeof(MBWeakPoint));
		wp.GetComponent<MBWeakPoint>().colors = new Texture2D[0];
		wp.GetComponent<MBWeakPoint>().hitPoints = hitPoints;
		return wp;
	}

	// Builds a pyramid boss of type T as the scene holds it: a body with two materials, a shock
	// ring and a weak point with the given hit points.
	static T pyramid<T>(int hitPoints) where T : MonoBehaviour, new() {
		GameObject boss = play.make(typeof(T).Name, typeof(Rigidbody), typeof(AudioSource), typeof(AudioSource));
		GameObject wp = weakPoint(hitPoints);
		GameObject body = island.make("body", boss);
		body.AddComponent<MeshRenderer>().materials = new Material[] { new Material(), new Material() };
		GameObject shock = island.make("shock", boss);
		shock.AddComponent<MeshRenderer>();
		T pb = boss.AddComponent<T>();
		// Sets the boss's public fields by name through reflection. A type without one of these
		// four fields makes GetField return null, and SetValue then throws.
		foreach (var f in new[] { ("bossBody", body), ("shock", shock), ("mainPlayer", play.player), ("weakPoint", wp) }) {
			typeof(T).GetField(f.Item1).SetValue(pb, f.Item2);
		}
		Engine.Step();
		return pb;
	}

	/// <summary>
	/// Each arrow is followed by 11 frames for the hit to play out.
	/// </summary>
	static void shoot(GameObject wp, int times) {
		for (int i = 0; i < times; i++) {
			play.collide(wp, GameObject.Find("arrow1"));
			Engine.Step(11);
		}
	}

	[Fact]
	public void APyramidBossWeakPointShrinksPerArrowTakesTwoForAGoldenOneAndItsDeathPaysFiveHundred() {
		play.start(0);
		pyramidBoss pb = pyramid<pyramidBoss>(4);
		GameObject wp = pb.weakPoint;
		MBWeakPoint wps = wp.GetComponent<MBWeakPoint>();

		shoot(wp, 1);
		Assert.Equal(3, wps.hitPoints);
		// Each point lost scales the weak point by 0.8, so one arrow takes 4 to 3 and gives 0.8.
		Assert.Equal(0.8f, wp.transform.localScale.x, 3);
		play.hit(play.player, GameObject.Find("goldenArrows"));
		// A golden arrow takes two points and scales by 0.8 twice, or 0.64. Two of them take 3 to
		// -1 and give 0.8 × 0.64 × 0.64 ≈ 0.328.
		shoot(wp, 2);
		Assert.Equal(-1, wps.hitPoints);
		Assert.Equal(0.8f * 0.64f * 0.64f, wp.transform.localScale.x, 3);
		Engine.Step(12);
		Assert.False(pb);
		Assert.Equal("500 points", play.text("LivesText"));
	}

	[Fact]
	public void TheSecondPyramidBossStaresJumpsAtThePlayerLandsWithAShockAndAGoldenHitPastZeroPaysFiveHundred() {
		play.start(0);
		pyramidBoss2 pb = pyramid<pyramidBoss2>(1);
		GameObject boss = pb.gameObject, terrain = play.make("Terrain");
		boss.transform.position = play.player.transform.position + new Vector3(0, 0, 20);
		play.collide(boss, terrain);
		// After 252 frames on the ground, 20 units from the player, the boss has jumped: its
		// second sound plays, it rises, and it is nearer the player.
		Engine.Step(252);
		Assert.True(boss.GetComponents<AudioSource>()[1].isPlaying);
		Assert.True(boss.rigidbody.velocity.y > 0);
		Assert.True(Vector3.Distance(boss.transform.position, play.player.transform.position) < 19.5f);
		// Landing on the terrain shows the shock ring and plays the first sound.
		play.collide(boss, terrain);
		Assert.True(pb.shock.activeSelf);
		Assert.True(boss.GetComponents<AudioSource>()[0].isPlaying);

		play.hit(play.player, GameObject.Find("goldenArrows"));
		// A golden arrow takes the single hit point past zero to -1, which still kills the boss.
		shoot(pb.weakPoint, 1);
		Engine.Step(12);
		Assert.False(pb);
		Assert.Equal("500 points", play.text("LivesText"));
	}

	[Fact]
	public void TheMiniBossTracksTheStunStopsItsLaserTheLaserRespawnsThePlayerAndItsDeathOpensTheSewer() {
		play.start(0);
		GameObject p = play.player, boss = play.make("MiniBossA"), shot = play.make("laser", typeof(Rigidbody), typeof(AudioSource));
		GameObject wp = weakPoint(1);
		boss.transform.position = p.transform.position + new Vector3(0, 0, 20);
		laser ls = shot.AddComponent<laser>();
		ls.boss = boss;
		ls.player = p;
		miniBoss mb = boss.AddComponent<miniBoss>();
		mb.player = p;
		mb.weakPoint = wp;
		mb.laser = shot;
		openSewer os = play.make("sewer", typeof(AudioSource), typeof(openSewer)).GetComponent<openSewer>();
		os.boss = boss;
		os.sewerCap = play.make("sewerCap");
		Engine.Step(20);
		// Within 20 frames the boss, set 20 ahead in z, has turned to face back along -z toward
		// the player.
		Assert.True(boss.transform.forward.z < -0.99f);

		play.enter(boss, p);
		Assert.False(shot.activeSelf);
		// After 351 frames the laser is shown and its sound plays, two units below the boss.
		Engine.Step(351);
		Assert.True(shot.activeSelf && shot.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(boss.transform.position.y - 2, shot.transform.position.y, 3);
		p.transform.position = new Vector3(100, 0, 100);
		// The laser hitting the player far away returns the player to the checkpoint's x.
		play.collide(shot, p);
		Engine.Step();
		Assert.Equal(play.rScript.myPosition.x, p.transform.position.x, 3);

		play.collide(wp, GameObject.Find("arrow1"));
		// Twelve frames after its one-point weak point is hit, the boss is gone and pays 250.
		// About 51 frames later the laser is gone and the sewer plays and turns its cap about z.
		// The sewer object removes itself 100 frames after that.
		Engine.Step(12);
		Assert.False(boss);
		Assert.Equal("250 points", play.text("LivesText"));
		Engine.Step(51);
		Assert.False(shot);
		Assert.True(os.GetComponent<AudioSource>().isPlaying);
		Assert.NotEqual(0, os.sewerCap.transform.eulerAngles.z, 1);
		Engine.Step(100);
		Assert.False(os);
	}

	[Fact]
	public void TheSideStepperWaitsFiveSecondsTurnsAtFencesOnceAHalfSecondRespawnsThePlayerAndFallsToDeathForTenPoints() {
		play.start(0);
		GameObject p = play.player, ss = play.make("sideStepper", typeof(Rigidbody), typeof(AudioSource), typeof(Animator)), fence = play.make("picketFence");
		sideStepper st = ss.AddComponent<sideStepper>();
		st.speed = 1;
		st.tex1 = new Texture2D(1, 1);
		st.tex2 = new Texture2D(1, 1);
		st.faceCube = island.make("face", ss);
		st.faceCube.AddComponent<MeshRenderer>();
		Rigidbody rb = ss.rigidbody;
		// A fence turn within the first five seconds leaves the start to move pending.
		Engine.Step(100);
		play.collide(ss, fence);
		// The total of 249 frames is still under the five seconds (250 frames), so the body is
		// still at rest. Three frames more start it moving along +x.
		Engine.Step(149);
		Assert.Equal(Vector3.zero, rb.velocity);
		Engine.Step(3);
		Assert.True(rb.velocity.x > 0 && ss.GetComponent<AudioSource>().isPlaying);

		play.collide(ss, fence);
		Engine.Step();
		// The second fence contact, one frame after the first, is ignored: the first turn already
		// set tex2 and a negative x velocity.
		play.collide(ss, fence);
		Assert.Same(st.tex2, st.faceCube.renderer.material.mainTexture);
		Assert.True(rb.velocity.x < 0);
		Engine.Step(26);
		// Twenty-six frames is past the half second (25 frames), so this fence turns it again,
		// back to tex1.
		play.collide(ss, fence);
		Assert.Same(st.tex1, st.faceCube.renderer.material.mainTexture);

		p.transform.position = new Vector3(100, 0, 100);
		play.collide(ss, p);
		Engine.Step();
		Assert.Equal(play.rScript.myPosition.x, p.transform.position.x, 3);

		// Reaching the death zone frees the body to fall: gravity on, no constraints and no
		// Animator.
		play.enter(ss, play.make("sideStepperDeath"));
		Engine.Step();
		Assert.True(rb.useGravity && rb.constraints == RigidbodyConstraints.None && ss.GetComponent<Animator>() == null);
		// Twelve frames after it hits the sea it is gone and pays 10 points.
		play.collide(ss, play.sea());
		Engine.Step(12);
		Assert.False(st);
		Assert.Equal("10 points", play.text("LivesText"));
	}
}
