using UnityEngine;
using Xunit;

public class PlayerTests {
	static void key(string name) {
		Input.Press(name);
		Engine.Step();
		Input.Release(name);
		Engine.Step();
	}

	static bool active(string name) { return GameObject.Find(name); }

	// How far the player moves in one frame, after a frame that hands the input to the motor.
	static Vector3 moved(GameObject p) {
		Engine.Step();
		Vector3 a = p.transform.position;
		Engine.Step();
		return p.transform.position - a;
	}

	static bool looking() { return play.player.GetComponent<MouseLook>().enabled && GameObject.Find("Camera").GetComponent<MouseLook>().enabled; }

	[Fact]
	public void CheatStartGivesRunningWingShoesAndStun() {
		play.start();
		Input.Press("LeftControl");
		Input.Press("LeftShift");
		play.menu.mainMenuButtonClick(1);
		Engine.Step();
		GameObject p = play.player;
		FPSInputController fps = p.GetComponent<FPSInputController>();
		Assert.True(fps.wingShoes && fps.canRun && p.GetComponent<stun>().enabled);
		Assert.Equal(1.2f, p.GetComponent<stun>().mult);
		Assert.Equal(2, p.transform.Find("stunCollider").GetComponent<SphereCollider>().radius);
		play.menu.fBossDead();
		Engine.Step();
		Assert.Equal("Congratulations!\n You beat the game\n...with cheats ;)", play.text("infoText"));
		Assert.Equal(0, Time.timeScale);

		play.start();
		Input.Press("LeftShift");
		play.menu.mainMenuButtonClick(0);
		fps = play.player.GetComponent<FPSInputController>();
		Assert.False(fps.wingShoes || fps.canRun || play.player.GetComponent<stun>().enabled);
		play.menu.fBossDead();
		Assert.Equal("Congratulations!\n You beat the game!", play.text("infoText"));
	}

	[Fact]
	public void EscapePausesAndFreezesThePlayer() {
		play.start(0);
		Engine.Step(160);
		GameObject p = play.player;
		CharacterMotor cm = p.GetComponent<CharacterMotor>();
		Input.Press("Escape");
		Engine.Step(2);
		Assert.Equal(0, Time.timeScale);
		Assert.False(looking());
		Assert.Equal("Game Paused", play.text("PausedText"));
		Assert.True(active("ContinueBtn"));
		Vector3 at = p.transform.position;
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Mouse X", 2);
		Input.Press("Jump");
		Engine.Step(5);
		Assert.Equal(at, p.transform.position);
		Assert.Equal(Quaternion.identity, p.transform.rotation);
		Assert.Equal(Vector3.zero, cm.inputMoveDirection);
		Assert.False(cm.inputJump);
		Input.Release("Escape");
		Engine.Step();
		key("Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(looking());
		Assert.False(active("ContinueBtn"));
		Assert.True(moved(p).z > 0);
	}

	[Fact]
	public void IntroPansToThePlayerThenTurnsLookOn() {
		play.start();
		GameObject cam = GameObject.Find("Camera");
		cam.transform.position = new Vector3(0, 21.5f, -20);
		play.menu.mainMenuButtonClick(0);
		Engine.Step(100);
		Assert.InRange(cam.transform.position.y, 1.6f, 21f);
		Assert.False(looking());
		Engine.Step(60);
		Assert.Equal(new Vector3(0, 1.5f, 0), cam.transform.position);
		Assert.True(looking());
		Assert.False(cam.GetComponent<cameraIntro>().enabled);
	}

	[Fact]
	public void PlayerWalksRunsOnlyWithRunShoesJumpsAndLooks() {
		play.start(0);
		Engine.Step(160);
		GameObject p = play.player;
		FPSInputController fps = p.GetComponent<FPSInputController>();
		Input.SetAxis("Vertical", 1);
		Assert.Equal(new Vector3(0, 0, 0.12f), moved(p));
		Input.Press("LeftShift");
		Assert.Equal(new Vector3(0, 0, 0.12f), moved(p));
		fps.canRun = true;
		Assert.Equal(new Vector3(0, 0, 0.24f), moved(p));
		Input.SetAxis("Vertical", 0);
		Input.Press("Jump");
		Assert.Equal(Mathf.Sqrt(40) * 0.02f, moved(p).y, 4);
		Input.Release("Jump");
		Engine.Step(40);
		fps.wingShoes = true;
		Input.Press("Jump");
		Assert.Equal(Mathf.Sqrt(120) * 0.02f, moved(p).y, 4);

		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", 100);
		Engine.Step();
		Assert.Equal(10, p.transform.eulerAngles.y, 2);
		Assert.Equal(300, GameObject.Find("Camera").transform.eulerAngles.x, 2);
	}

	[Fact]
	public void TrampolineFromAboveBouncesAndAnyOtherContactRestoresTheJump() {
		play.start(0);
		GameObject p = play.player, t = play.make("trampoline");
		CharacterMotor cm = p.GetComponent<CharacterMotor>();
		CharacterController cc = p.GetComponent<CharacterController>();
		cc.isGrounded = false;
		Engine.Step();
		t.transform.position = p.transform.position - new Vector3(0, 2, 0);
		play.hit(p, t);
		Assert.Equal(1, cm.jumping.baseHeight);
		t.transform.position = p.transform.position - new Vector3(0, 4, 0);
		play.hit(p, t);
		Assert.Equal(30, cm.jumping.baseHeight);
		float y = p.transform.position.y;
		Engine.Step();
		Assert.Equal(Mathf.Sqrt(1200) * 0.02f, p.transform.position.y - y, 3);
		play.hit(p, play.make("ground"));
		Assert.Equal(1, cm.jumping.baseHeight);

		cc.isGrounded = true;
		Engine.Step(90);
		play.hit(p, t);
		Assert.Equal(1, cm.jumping.baseHeight);
	}

	[Fact]
	public void PauseMenuActsOnlyOnYes() {
		play.start();
		Input.Press("Escape");
		Engine.Step();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Island Romp", play.text("PausedText"));

		play.start(0);
		GameObject p = play.player;
		play.rScript.myPosition = new Vector3(5, 0, 5);
		key("Escape");
		play.menu.menuButtonClick(1);
		Engine.Step();
		Assert.Equal("Are you sure you want\nto reload last checkpoint?", play.text("PausedText"));
		Assert.True(active("YesBtn") && !active("ContinueBtn"));
		play.menu.confirmButtonClick(1);
		Engine.Step();
		Assert.Equal("Game Paused", play.text("PausedText"));
		Assert.True(active("ContinueBtn") && !active("YesBtn"));
		Assert.Equal(Vector3.zero, p.transform.position);
		play.menu.menuButtonClick(1);
		play.menu.confirmButtonClick(0);
		Engine.Step();
		Assert.Equal(new Vector3(5, 10, 5), p.transform.position);
		Assert.Equal(1, Time.timeScale);

		key("Escape");
		play.menu.menuButtonClick(0);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		key("Escape");
		play.menu.menuButtonClick(3);
		play.menu.confirmButtonClick(0);
		Assert.True(Application.quitRequested);
		play.menu.menuButtonClick(2);
		play.menu.confirmButtonClick(0);
		Engine.Step();
		Assert.NotSame(p, play.player);
		Assert.Equal("Island Romp", play.text("PausedText"));
		Assert.True(active("pointsGameBtn"));
	}
}
