/*
 * Drives the game frame by frame through the play, Engine and Input helpers to test the bow and
 * the targets. It checks the firing rate of the bow and the life of an arrow from flight to hit or
 * timeout. It also checks the points and boards that targets give when shot in order, and the
 * gate, platform and watcher that wait on a list of targets. Frames step at 0.02 s, so 50 frames
 * make a second.
 */
using UnityEngine;
using Xunit;

public class BowTests {
	/// <summary>
	/// The asserts below expect 0 from getState for an arrow that has not been loosed or has
	/// stopped, and other values for one in flight.
	/// </summary>
	static int state(string arrow) { return GameObject.Find(arrow).GetComponent<arrowScript>().getState(); }

	[Fact]
	public void FireLoosesOneArrowAPressAfterAFifthOfASecond() {
		play.start(0);
		Engine.Step(200);
		Input.Press("Fire");
		Engine.Step();
		Assert.NotEqual(0, state("arrow1"));
		// Holding Fire for 20 more frames looses no second arrow, so each arrow needs a new press.
		Engine.Step(20);
		Assert.Equal(0, state("arrow2"));
		Input.Release("Fire");
		Engine.Step();
		Input.Press("Fire");
		Engine.Step();
		Assert.NotEqual(0, state("arrow2"));
		Input.Release("Fire");
		Engine.Step();
		// This press comes only two frames after arrow2, inside the fifth of a second (ten
		// frames), so arrow3 stays at rest. Twelve frames later it fires.
		Input.Press("Fire");
		Engine.Step();
		Assert.Equal(0, state("arrow3"));
		Input.Release("Fire");
		Engine.Step(12);
		Input.Press("Fire");
		Engine.Step();
		Input.Release("Fire");
		Assert.NotEqual(0, state("arrow3"));
	}

	[Fact]
	public void AnArrowFliesStopsAndFadesOnAHitOrAfterTenSeconds() {
		play.start(0);
		Engine.Step(200);
		arrowScript a1 = GameObject.Find("arrow1").GetComponent<arrowScript>();
		Input.Press("Fire");
		Engine.Step(10);
		Input.Release("Fire");
		// The launch speed is 64, checked to two decimals.
		Assert.Equal(64, a1.rigidbody.velocity.magnitude, 2);
		Assert.True(a1.g1.GetComponent<MeshRenderer>().enabled && a1.GetComponent<CapsuleCollider>().enabled);
		// A wall hit stops the arrow at once, with state 0 and zero velocity, and starts its
		// fourth AudioSource.
		play.collide(a1.gameObject, play.make("wall"));
		Assert.Equal(0, a1.getState());
		Assert.Equal(Vector3.zero, a1.rigidbody.velocity);
		Assert.True(a1.GetComponents<AudioSource>()[3].isPlaying);
		Engine.Step(26);
		Assert.False(a1.g1.GetComponent<MeshRenderer>().enabled);

		Input.Press("Fire");
		Engine.Step();
		Input.Release("Fire");
		// The press frame plus 498 frames is 499 frames, just under ten seconds, so a1 is still in
		// state 2. Three more frames pass the 500-frame limit.
		Engine.Step(498);
		Assert.Equal(2, a1.getState());
		Engine.Step(3);
		Assert.Equal(0, a1.getState());
		Assert.False(a1.GetComponent<CapsuleCollider>().enabled);
	}

	/// <summary>
	/// Sets up four targets, A to D, and one lives board and one points board that fill all three
	/// slots of each kind, with both boards hidden. It then shoots the targets in the given order
	/// and returns whether the points board was shown. Four targets at 5 points each must give 20,
	/// the targetCode object must be gone, and the lives board must stay hidden.
	/// </summary>
	static bool boards(params char[] order) {
		play.start(0);
		targetCode tc = play.make("targetCode", typeof(targetCode)).GetComponent<targetCode>();
		GameObject[] t = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			t[i] = play.make("target" + "ABCD"[i], typeof(targetScript));
		}
		tc.targetA = t[0]; tc.targetB = t[1]; tc.targetC = t[2]; tc.targetD = t[3];
		tc.lives1 = tc.lives2 = tc.lives3 = play.make("livesBoard");
		tc.points1 = tc.points2 = tc.points3 = play.make("pointsBoard");
		tc.lives1.SetActive(false);
		tc.points1.SetActive(false);
		Engine.Step();
		foreach (char c in order) {
			// c - 'A' turns the letter into an index, so 'D' gives 3.
			play.collide(t[c - 'A'], GameObject.Find("arrow1"));
			Engine.Step();
		}
		Engine.Step();
		Assert.Equal("20 points", play.text("LivesText"));
		Assert.False(tc);
		Assert.False(tc.lives1.activeSelf);
		return tc.points1.activeSelf;
	}

	[Fact]
	public void TargetsGiveFivePointsAndShowTheBoardsOnlyInTheOrderADBC() {
		// Only the order A, D, B, C shows the points board.
		Assert.True(boards('A', 'D', 'B', 'C'));
		Assert.False(boards('A', 'B', 'D', 'C'));
		Assert.False(boards('D', 'A', 'B', 'C'));
	}

	[Fact]
	public void ShootingEveryListedTargetPowersTheGateStartsThePlatformAndEnablesTheWatchersObjects() {
		play.start(0);
		GameObject p = play.player, ocean = play.make("respawnBarrierEndOcean"), bridge = play.make("bridge");
		GameObject[] t = { play.make("targetA", typeof(targetScript)), play.make("targetB", typeof(targetScript)) };
		targetGate tg = play.make("gateTrigger", typeof(targetGate)).GetComponent<targetGate>();
		tg.targets = t;
		tg.gate = play.make("gate");
		targetPlatform tp = play.make("platformWatcher", typeof(targetPlatform)).GetComponent<targetPlatform>();
		tp.targets = t;
		tp.platform = play.make("platform", typeof(crossPlatformScript));
		targetWatcher tw = play.make("watcher", typeof(targetWatcher)).GetComponent<targetWatcher>();
		tw.targets = t;
		tw.toEnable = new GameObject[] { bridge };
		tw.destroySelf = tw.oceanLast = true;
		bridge.SetActive(false);
		Engine.Step();

		// Entering the gate trigger before any target is hit shows the no-power text.
		play.enter(tg.gameObject, p);
		Assert.Equal("Gate has no power!", play.text("infoText"));
		play.collide(t[0], GameObject.Find("arrow1"));
		Engine.Step(5);
		// With one of the two listed targets hit, nothing downstream has started yet.
		Assert.False(bridge.activeSelf || tp.platform.GetComponent<crossPlatformScript>().isEnabled);
		play.collide(t[1], GameObject.Find("arrow1"));
		Engine.Step(2);
		// Two targets at 5 points each give 10.
		Assert.Equal("10 points", play.text("LivesText"));
		Assert.True(tp.platform.GetComponent<crossPlatformScript>().isEnabled && bridge.activeSelf && !ocean.activeSelf);
		Engine.Step(110);
		// After 110 frames the gate has turned to a yaw of 250 degrees, checked to whole degrees.
		Assert.Equal(250, tg.gate.transform.eulerAngles.y, 0);
		Engine.Step(2);
		Assert.False(tg || tw);
		Assert.False(GameObject.Find("Canvas").transform.Find("infoText").gameObject.activeSelf);
	}
}
