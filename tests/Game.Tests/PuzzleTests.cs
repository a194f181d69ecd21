/*
 * Drives the island's puzzle scripts through play's helpers and checks their results frame by
 * frame. Every test first calls play.start, which clears the engine and reloads the island, so no
 * objects carry over between tests. Most tests then build their own objects with play.make, wire
 * fields by hand, step once so the new components start, and send contacts with hit, enter, stay
 * and collide. All timing comes from Engine.Step counts, so changing a speed or delay in a script
 * under test means retuning these counts.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests {
	/// <summary>
	/// Sends a controller hit from the player to the button named by its number plus "Btn", then
	/// waits 22 frames so every press gets the same settling time.
	/// </summary>
	static void press(int button) {
		play.hit(play.player, GameObject.Find(button + "Btn"));
		Engine.Step(22);
	}

	// Touches once to read the prompt, then touches again with the left button held.
	static string click(System.Action touch) {
		touch();
		// The prompt is read after the first touch and before the mouse is held, so it is the
		// hover text and not the text shown for the held touch.
		string prompt = play.text("infoText");
		Input.Press("Mouse0");
		touch();
		// Releasing here keeps Mouse0 from staying held into later steps.
		Input.Release("Mouse0");
		return prompt;
	}

	static bool down(int button) { return GameObject.Find(button + "Btn").GetComponent<buttonBehavior>().amIDown; }

	[Fact]
	public void ButtonsInTheOrderOneToFourStartThePlatformsAndGiveTwentyPoints() {
		play.start(0);
		Transform mp = GameObject.Find("metalPlatform1").transform;
		// Wrong order first: 2 alone, then 1 and 3; none may stay down, the platform must stay at
		// the origin and the score at zero.
		press(2);
		Engine.Step(22);
		Assert.False(down(2));
		press(1);
		press(3);
		Engine.Step(22);
		Assert.False(down(1));
		Assert.False(down(3));
		Engine.Step(10);
		Assert.Equal(Vector3.zero, mp.position);
		Assert.Equal("0 points", play.text("LivesText"));

		// The right order 1, 2, 3, 4, with press stepping 22 frames each, earns 20 points, and 10
		// more frames move the platform to positive z.
		for (int i = 1; i <= 4; i++) {
			press(i);
		}
		Assert.Equal("20 points", play.text("LivesText"));
		Engine.Step(10);
		Assert.True(mp.position.z > 0);
	}

	[Fact]
	public void TheLeverPowersTheElevatorWhichAClickSendsUpAndTheBottomTriggerCallsDown() {
		play.start(1);
		// Two AudioSources are added so index 1 can be checked for playing once the elevator
		// reaches the top.
		GameObject p = play.player, ele = play.make("elevator", typeof(AudioSource), typeof(AudioSource), typeof(elevatorScript));
		elevatorScript es = ele.GetComponent<elevatorScript>();
		es.distance = 50;
		es.speedMultiplier = 5;
		switchToggle lever = play.make("lever", typeof(switchToggle)).GetComponent<switchToggle>();
		lever.elevator = ele;
		GameObject leverTrigger = play.make("leverTrigger", typeof(AudioSource), typeof(AudioSource), typeof(switchTrigger));
		leverTrigger.GetComponent<switchTrigger>().bSwitch = lever.gameObject;
		normEleTrigger bottom = play.make("bottomTrigger", typeof(normEleTrigger)).GetComponent<normEleTrigger>();
		bottom.elevator = ele;
		// One step lets the new components start before any contact arrives.
		Engine.Step();

		// Before the lever is thrown, touching the elevator only shows the no-power text.
		play.hit(p, ele);
		Assert.Equal("No power to elevator!", play.text("infoText"));
		Assert.Equal("Click to throw switch", click(() => play.stay(leverTrigger, p)));
		Engine.Step(90);
		Assert.True(es.isEnabled);

		Assert.Equal("Click to start elevator", click(() => play.hit(p, ele)));
		Engine.Step(60);
		Assert.True(es.atTop);
		Assert.False(es.isMoving);
		Assert.Equal(5, ele.transform.position.y, 3);
		Assert.True(ele.GetComponents<AudioSource>()[1].isPlaying);

		// From the top, entering the bottom trigger brings the elevator back to y 0 within 60
		// frames; a second entry while it is at the bottom leaves it not moving.
		play.enter(bottom.gameObject, p);
		Engine.Step(60);
		Assert.False(es.atTop);
		Assert.Equal(0, ele.transform.position.y, 3);
		play.enter(bottom.gameObject, p);
		Engine.Step(5);
		Assert.False(es.isMoving);
	}

	[Fact]
	public void TheThreeLevelElevatorStopsAtEachLevelOnAClickAndItsTriggersCallItDownAStopAtATime() {
		play.start(1);
		// play.make already adds one BoxCollider, so with four more the array holds five and index
		// 4 is the last one added; it must be on while moving and off once stopped.
		GameObject p = play.player, ele = play.make("specialElevatorA", typeof(BoxCollider), typeof(BoxCollider), typeof(BoxCollider), typeof(BoxCollider), typeof(AudioSource), typeof(AudioSource), typeof(specialElevator));
		specialElevator se = ele.GetComponent<specialElevator>();
		se.distanceDown = 50;
		se.distanceUp = 25;
		se.speedMultiplier = 5;
		spEleTrigger low = play.make("lowTrigger", typeof(spEleTrigger)).GetComponent<spEleTrigger>();
		low.specialElevator = ele;
		Engine.Step();
		play.hit(p, ele);
		Assert.Equal("No power to elevator!", play.text("infoText"));
		// Power is set directly instead of through a lever.
		se.isEnabled = true;

		Assert.Equal("Click to start elevator", click(() => play.hit(p, ele)));
		Engine.Step(10);
		Assert.True(ele.GetComponents<BoxCollider>()[4].enabled);
		Engine.Step(42);
		Assert.Equal(2, se.getState());
		Assert.Equal(5, ele.transform.position.y, 3);
		Assert.False(ele.GetComponents<BoxCollider>()[4].enabled);
		Assert.True(ele.GetComponents<AudioSource>()[1].isPlaying);
		// A second click climbs from the first stop at y 5 to y 7.5 in 27 frames.
		click(() => play.hit(p, ele));
		Engine.Step(27);
		Assert.Equal(7.5f, ele.transform.position.y, 3);

		// Each entry into the low trigger moves the elevator down one stop: 7.5 to 5 (state 6),
		// then 5 to 0 (state 0).
		play.enter(low.gameObject, p);
		Engine.Step(27);
		Assert.Equal(6, se.getState());
		Assert.Equal(5, ele.transform.position.y, 3);
		play.enter(low.gameObject, p);
		Engine.Step(52);
		Assert.Equal(0, se.getState());
		Assert.Equal(0, ele.transform.position.y, 3);
	}

	[Fact]
	public void GoblinsInAllFiveCorralsWithEveryGateShutRevealTheStairsForFiftyPointsOnceTheSwitchPowersTheGate() {
		play.start(0);
		GameObject p = play.player, gv = GameObject.Find("Game Variables"), stairs = play.make("beachStairs");
		GameObject sw = play.make("gobSwitch", typeof(AudioSource), typeof(AudioSource), typeof(gobSwitchTrigger));
		sw.GetComponent<gobSwitchTrigger>().throwSwitch = play.make("handle");
		// Two AudioSources are added to Game Variables for the stairCreate component added next.
		play.sounds(gv, 2);
		stairCreate sc = gv.AddComponent<stairCreate>();
		sc.beachStairs = stairs;
		stairs.SetActive(false);
		gobGateOpen[] gates = new gobGateOpen[5];
		for (int i = 1; i <= 5; i++) {
			gates[i - 1] = play.make("gateTrigger" + i, typeof(AudioSource), typeof(AudioSource), typeof(gobGateOpen)).GetComponent<gobGateOpen>();
			// Only gate 1 is tied to the switch; the other gates get empty arrays.
			gates[i - 1].gSwitchTrigger = i == 1 ? new GameObject[] { sw } : new GameObject[0];
			gates[i - 1].gate = play.make("gate" + i);
			// The gateN and gCorralGON fields are found by name, so renaming them makes GetField
			// return null and SetValue throw.
			typeof(stairCreate).GetField("gate" + i).SetValue(sc, gates[i - 1].gameObject);
			GameObject corral = play.make("corral" + i, typeof(goblinCorralScript));
			// Each corral wants exactly one goblin.
			corral.GetComponent<goblinCorralScript>().numGoblins = 1;
			typeof(stairCreate).GetField("gCorralGO" + i).SetValue(sc, corral);
		}
		Engine.Step();
		GameObject gate1 = gates[0].gameObject;

		play.stay(gate1, p);
		Assert.Equal("This gate does not have power!", play.text("infoText"));
		Assert.Equal("Click to throw switch", click(() => play.stay(sw, p)));
		Engine.Step(87);
		Assert.True(sw.GetComponents<AudioSource>()[1].isPlaying);
		Assert.Equal("Click to open gate", click(() => play.stay(gate1, p)));
		Engine.Step(111);
		Assert.True(gates[0].isOpen);

		// One goblin per corral fills all five.
		for (int i = 1; i <= 5; i++) {
			play.enter(GameObject.Find("corral" + i), play.make("goblin" + i));
		}
		// A sixth goblin makes corral 1 hold two, over its count of one, so it is not good; once
		// it leaves, the stairs still stay hidden because gate 1 is open.
		GameObject corral1 = GameObject.Find("corral1"), extra = play.make("goblin6");
		play.enter(corral1, extra);
		Assert.False(corral1.GetComponent<goblinCorralScript>().isGood);
		corral1.SendMessage("OnTriggerExit", extra.GetComponent<Collider>());
		Engine.Step();
		Assert.False(stairs.activeSelf);

		// Closing gate 1 with every corral good reveals the stairs and adds 50 points.
		Assert.Equal("Click to close gate", click(() => play.stay(gate1, p)));
		Engine.Step(112);
		Assert.True(stairs.activeSelf);
		Assert.Equal("50 points", play.text("LivesText"));
		// 250 more frames leave stairCreate disabled and the score unchanged, so the reward is
		// paid only once.
		Engine.Step(250);
		Assert.False(sc.enabled);
		Assert.Equal("50 points", play.text("LivesText"));
	}
}

public class SphereTests {
	[Fact]
	public void PushedSpheresInBothContainersGiveFiftyPointsOnceSwingTheGatesAndClearThePuzzle() {
		play.start(0);
		GameObject p = play.player;
		GameObject[] spheres = new GameObject[2], boxes = new GameObject[2], gates = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			spheres[i] = play.make("metalSphere", typeof(Rigidbody), typeof(AudioSource), typeof(pushSphere), typeof(sphereFall));
			boxes[i] = play.make("container" + i, typeof(ballContainer));
			gates[i] = play.make("gate" + i);
		}
		// The sphere starts 3 units ahead of the player in z, and this is the spot the respawn
		// trigger later puts it back.
		spheres[0].transform.position = p.transform.position + new Vector3(0, 0, 3);
		GameObject w = play.make("ballWatcher", typeof(AudioSource), typeof(ballWatcher));
		ballWatcher bw = w.GetComponent<ballWatcher>();
		bw.container1 = boxes[0];
		bw.container2 = boxes[1];
		bw.gate1 = gates[0];
		bw.gate2 = gates[1];
		Engine.Step();

		play.hit(p, spheres[0]);
		Assert.Equal(3, spheres[0].GetComponent<Rigidbody>().velocity.z, 3);
		spheres[0].transform.position = new Vector3(9, -9, 9);
		play.enter(spheres[0], play.make("sphereRespawn"));
		Assert.Equal(p.transform.position.z + 3, spheres[0].transform.position.z, 3);
		play.collide(spheres[0], p);
		Assert.True(spheres[0].GetComponent<AudioSource>().isPlaying);

		// Sphere 1 leaves box 1 after entering, so only one container is full and no points are
		// given.
		play.enter(boxes[0], spheres[0]);
		play.enter(boxes[1], spheres[1]);
		boxes[1].SendMessage("OnTriggerExit", spheres[1].GetComponent<Collider>());
		Engine.Step(5);
		Assert.Equal("0 points", play.text("LivesText"));
		play.enter(boxes[1], spheres[1]);
		Engine.Step();
		Assert.Equal("50 points", play.text("LivesText"));
		Assert.True(w.GetComponent<AudioSource>().isPlaying);
		// After 109 frames gate 0 has swung to a yaw of 250 degrees.
		Engine.Step(109);
		Assert.Equal(250, gates[0].transform.eulerAngles.y, 0);
		// 103 more frames destroy both containers and the watcher; the score stays at 50.
		Engine.Step(103);
		Assert.True(boxes[0] == null && boxes[1] == null && w == null);
		Assert.Equal("50 points", play.text("LivesText"));
	}
}
