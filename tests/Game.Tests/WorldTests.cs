/*
 * Checks world scripts: respawn and lives, point losses, teleporters, pick-ups, the mailbox
 * letter, the cannonball, falling logs, spawners and moving platforms. Each test begins with
 * play.start, game 0 being the points game ("N points") and game 1 the lives game ("Lives = N").
 * Death is played through play.die, which hits a Death-tagged object and steps once. Positions and
 * angles are compared to a set number of decimals because transform values come back as floats.
 */
using UnityEngine;
using Xunit;

public class WorldTests {
	[Fact]
	public void DeathRespawnsAtTheCheckpointAndCostsALifeUntilGameOver() {
		play.start(1);
		GameObject p = play.player, log = play.make("sprintLog"), point = play.make("checkpoint", typeof(setRespawnPoint));
		sprintLogTrigger slt = play.make("sprintTrigger", typeof(sprintLogTrigger)).GetComponent<sprintLogTrigger>();
		slt.player = p;
		slt.sprintLog = log;
		Engine.Step();
		// The player faces yaw 90 when entering the sprint trigger, which hides the log.
		p.transform.rotation = Quaternion.Euler(0, 90, 0);
		play.enter(slt.gameObject, p);
		Assert.False(log.activeSelf);
		// The checkpoint is entered at (8, 0, 9) facing yaw 0; after dying far away the player
		// must reappear 10 units above it with yaw 90, and one life fewer (5 to 4).
		p.transform.position = new Vector3(8, 0, 9);
		p.transform.rotation = Quaternion.identity;
		play.enter(point, p);
		p.transform.position = new Vector3(50, 0, 50);
		play.die(p);
		Assert.Equal(new Vector3(8, 10, 9), p.transform.position);
		Assert.Equal(90, p.transform.eulerAngles.y, 2);
		Assert.Equal("Lives = 4", play.text("LivesText"));

		// Four more deaths reach zero lives; the next one leaves the player where it was and shows
		// GAME OVER with empty lives text.
		for (int i = 0; i < 4; i++) {
			play.die(p);
		}
		Assert.Equal("Lives = 0", play.text("LivesText"));
		p.transform.position = Vector3.one;
		play.die(p);
		Assert.Equal(Vector3.one, p.transform.position);
		Assert.Equal("GAME OVER", play.text("infoText"));
		Assert.Equal("", play.text("LivesText"));
	}

	[Fact]
	public void PointsGameDeathTakesFiftyFlooredAtZeroAndTeleportersMove() {
		play.start(0);
		GameObject p = play.player;
		// 120 points minus one death's 50 gives 70.
		play.rScript.addPoints(120);
		play.die(p);
		Assert.Equal("70 points", play.text("LivesText"));
		// After touching a Respawn-tagged object, the next death brings the score to 0.
		GameObject spikes = play.make("spikes");
		spikes.tag = "Respawn";
		play.enter(p, spikes);
		Engine.Step();
		play.die(p);
		Assert.Equal("0 points", play.text("LivesText"));

		// The sewer teleporter moves the player to a fixed spot and plays its AudioSource at index
		// 10.
		play.hit(p, play.make("sewerTeleporter"));
		Assert.Equal(new Vector3(913.1205f, 86.56673f, 1716.571f), p.transform.position);
		Assert.True(p.GetComponents<AudioSource>()[10].isPlaying);
	}

	[Fact]
	public void PickUpsAddPointsLivesGoldenArrowsAndPowers() {
		play.start(0);
		GameObject p = play.player, up1 = GameObject.Find("pointUp1"), shoes = GameObject.Find("wingShoes");
		// After 10 frames the point-up has turned 40 degrees and the shoes 30, that is 4 and 3
		// degrees per frame.
		float spin = up1.transform.eulerAngles.y, shoesSpin = shoes.transform.eulerAngles.y;
		Engine.Step(10);
		Assert.Equal(40, up1.transform.eulerAngles.y - spin, 2);
		Assert.Equal(30, shoes.transform.eulerAngles.y - shoesSpin, 2);

		AudioSource blip = GameObject.Find("LivesText").GetComponent<AudioSource>();
		play.hit(p, up1);
		Engine.Step();
		Assert.Equal("10 points", play.text("LivesText"));
		Assert.False(GameObject.Find("pointUp1"));
		Assert.True(blip.isPlaying);
		// By the second pick-up, 55 frames later, the blip from the first is no longer playing.
		Engine.Step(30);
		play.hit(p, GameObject.Find("pointUp2"));
		Engine.Step(25);
		Assert.Equal("20 points", play.text("LivesText"));
		Assert.False(blip.isPlaying);

		play.hit(p, GameObject.Find("goldenArrows"));
		arrowScript a = GameObject.Find("arrow2").GetComponent<arrowScript>();
		Assert.Equal(Color.yellow, a.g1.GetComponent<MeshRenderer>().materials[0].color);
		Assert.True(a.getGolden());
		foreach (string name in new string[] { "wingShoes", "runShoes", "stunPowerUp", "rock" }) {
			// Items missing from the scene are made on the spot; the rock is made but not taken.
			play.hit(p, GameObject.Find(name) ?? play.make(name));
		}
		Engine.Step();
		FPSInputController fps = p.GetComponent<FPSInputController>();
		Assert.True(fps.wingShoes && fps.canRun && p.GetComponent<stun>().enabled);
		Assert.False(GameObject.Find("goldenArrows") || GameObject.Find("runShoes"));
		Assert.True(GameObject.Find("rock"));

		// Restarting in the lives game checks that a life-up raises the count to 6.
		play.start(1);
		play.hit(play.player, GameObject.Find("lifeUp1"));
		Engine.Step();
		Assert.Equal("Lives = 6", play.text("LivesText"));
	}

	[Fact]
	public void LetterShowsWhileInteractIsHeldByTheMailbox() {
		play.start(0);
		GameObject box = play.make("mailbox", typeof(allowLetter)), letter = play.make("letterText", typeof(GUIText));
		box.GetComponent<allowLetter>().letterText = letter;
		letter.SetActive(false);
		Engine.Step();
		// A non-player staying in the trigger must not show the letter.
		play.stay(box, play.make("rock"));
		Assert.False(letter.activeSelf);
		play.stay(box, play.player);
		GUIText t = letter.GetComponent<GUIText>();
		Assert.True(letter.activeSelf);
		Assert.Equal("", t.text);
		// The letter text only fills while Interact is held during a stay.
		Input.Press("Interact");
		play.stay(box, play.player);
		Input.Release("Interact");
		Assert.StartsWith("Dear Adventurer", t.text);
		Assert.Equal(new Vector2(0, 200), t.pixelOffset);
		// Leaving resets the text to the prompt and hides the letter.
		box.SendMessage("OnTriggerExit");
		Assert.False(letter.activeSelf);
		Assert.Equal("Click to read letter", t.text);
		Assert.Equal(TextAnchor.MiddleCenter, t.anchor);
	}

	[Fact]
	public void CannonballFiresOnceAndReturnsOnAnyHit() {
		play.start(0);
		GameObject ball = play.make("cannonball", typeof(Rigidbody), typeof(AudioSource), typeof(triggerCB));
		ball.transform.position = new Vector3(1, 2, 3);
		triggerCB cb = ball.GetComponent<triggerCB>();
		cb.mainPlayer = play.player;
		Engine.Step();
		// toFire launches the ball at 60 along z within two frames.
		cb.toFire = true;
		Engine.Step(2);
		Assert.Equal(new Vector3(0, 0, 60), ball.rigidbody.velocity);
		Assert.True(ball.GetComponent<AudioSource>().isPlaying);
		// A second toFire while in flight must not change the velocity.
		cb.toFire = true;
		Engine.Step();
		Assert.Equal(new Vector3(0, 0, 60), ball.rigidbody.velocity);
		ball.transform.position = Vector3.zero;
		// Hitting the player flags a respawn and puts the ball back at its starting point at rest.
		play.collide(ball, play.player);
		Assert.True(play.rScript.toRespawn);
		Assert.Equal(new Vector3(1, 2, 3), ball.transform.position);
		Assert.Equal(Vector3.zero, ball.rigidbody.velocity);
	}

	[Fact]
	public void FallenLogComesBackWhenThePlayerEntersTheTrigger() {
		play.start(0);
		GameObject log = play.make("log", typeof(Rigidbody), typeof(fallLogScript)), trig = play.make("logTrigger", typeof(logTrigger));
		log.transform.position = new Vector3(0, 20, 0);
		log.transform.rotation = Quaternion.Euler(0, 45, 0);
		trig.GetComponent<logTrigger>().log = log;
		GameObject held = play.make("heldLog", typeof(Rigidbody), typeof(fallLogScript)), heldTrig = play.make("heldLogTrigger", typeof(logTrigger));
		held.transform.position = new Vector3(40, 12, 30);
		// The inactive log does not move when its trigger is entered.
		held.SetActive(false);
		heldTrig.GetComponent<logTrigger>().log = held;
		Engine.Step();
		play.enter(heldTrig, play.player);
		Assert.Equal(new Vector3(40, 12, 30), held.transform.position);
		log.transform.position = Vector3.one;
		log.transform.rotation = Quaternion.identity;
		log.rigidbody.velocity = log.rigidbody.angularVelocity = Vector3.one;
		// While the log is still active, the trigger leaves it where it is.
		play.enter(trig, play.player);
		Assert.Equal(Vector3.one, log.transform.position);
		play.collide(log, play.make("ground"));
		Assert.False(log.activeSelf);
		// Only the player brings the fallen log back, restoring its first pose and zeroing both
		// velocities.
		play.enter(trig, play.make("rock"));
		Assert.False(log.activeSelf);
		play.enter(trig, play.player);
		Assert.True(log.activeSelf);
		Assert.Equal(new Vector3(0, 20, 0), log.transform.position);
		Assert.Equal(45, log.transform.eulerAngles.y, 2);
		Assert.Equal(Vector3.zero, log.rigidbody.velocity);
		Assert.Equal(Vector3.zero, log.rigidbody.angularVelocity);
	}

	[Fact]
	public void SpawnObjectSwitchesItsObjectsAndPlatformsGoUpAndDown() {
		play.start(0);
		GameObject a = play.make("a"), b = play.make("b"), trig = play.make("spawner", typeof(spawnObject));
		trig.GetComponent<spawnObject>().objects = new GameObject[] { a, b };
		GameObject mp = play.make("platform", typeof(movingPlatform));
		Engine.Step();
		// b is destroyed before the trigger fires, yet a must still be switched off.
		Object.Destroy(b);
		Engine.Step();
		play.enter(trig, play.make("rock"));
		Assert.True(a.activeSelf);
		play.enter(trig, play.player);
		Assert.False(a.activeSelf);

		// The platform reaches y 1 after 48 frames, holds there one more frame, and is back at 0.5
		// after 25 more.
		Engine.Step(48);
		Assert.Equal(1, mp.transform.position.y, 4);
		Engine.Step();
		Assert.Equal(1, mp.transform.position.y, 4);
		Engine.Step(25);
		Assert.Equal(0.5f, mp.transform.position.y, 4);
	}
}
