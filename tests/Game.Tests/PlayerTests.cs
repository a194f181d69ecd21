/*
 * Tests the player's controls after a start from the main menu, with frames of 0.02 s. It covers
 * the cheat start, pause and its menu, the camera intro, walking, running, jumping, mouse look,
 * bow aim and trampolines. Movement results are distances over a counted number of frames, so a
 * speed v gives v × 0.02 × frames.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {
	static Transform p { get { return play.player.transform; } }
	static FPSInputController fps { get { return play.player.GetComponent<FPSInputController>(); } }
	static CharacterMotor cm { get { return play.player.GetComponent<CharacterMotor>(); } }
	static stun st { get { return play.player.GetComponent<stun>(); } }
	/// <summary>
	/// Picks the MouseLook on the Camera child or the one on the player itself.
	/// </summary>
	static MouseLook look(bool cam) { return (cam ? p.Find("Camera").gameObject : play.player).GetComponent<MouseLook>(); }

	// Chooses a game from the main menu, with LeftControl+LeftShift held for the cheat start, and
	// lets the intro end.
	static void begin(int game, bool cheat) {
		play.start();
		if (cheat) {
			Input.Press("LeftControl");
			Input.Press("LeftShift");
		}
		play.menu.mainMenuButtonClick(game);
		Engine.Step(200);
		// Both keys are released either way; releasing a key that was never pressed is harmless to
		// the tests.
		Input.Release("LeftControl");
		Input.Release("LeftShift");
	}

	// One frame hands the input to the motor; returns how far the player moves in the next frames.
	static Vector3 move(int frames) {
		Engine.Step();
		Vector3 from = p.position;
		Engine.Step(frames);
		return p.position - from;
	}

	/// <summary>
	/// Holds the key for exactly one frame and then lets one frame pass, so a toggle sees a single
	/// press.
	/// </summary>
	static void key(string name) {
		Input.Press(name);
		Engine.Step();
		Input.Release(name);
		Engine.Step();
	}

	[Fact]
	public void CheatStartGivesRunWingShoesAndStun() {
		begin(0, true);
		Assert.True(fps.canRun && fps.wingShoes && st.enabled);
		// The cheat raises the stun factor to 1.2 from the 1.1 seen without it, and the stun
		// collider radius to 2.
		Assert.Equal(1.2f, st.mult);
		Assert.Equal(2, p.Find("stunCollider").GetComponent<SphereCollider>().radius);
		play.menu.fBossDead();
		Assert.EndsWith("...with cheats ;)", play.text("infoText"));
	}

	[Fact]
	public void CheatNeedsBothKeysInEitherGame() {
		begin(1, true);
		Assert.True(fps.canRun && fps.wingShoes && st.enabled);
		Assert.Equal(1.2f, st.mult);
		play.start();
		// LeftShift alone is not the cheat, so none of the cheat gifts appear.
		Input.Press("LeftShift");
		play.menu.mainMenuButtonClick(0);
		Engine.Step();
		Assert.False(fps.canRun || fps.wingShoes || st.enabled);
		Assert.Equal(1.1f, st.mult);
		play.menu.fBossDead();
		Assert.Equal("Congratulations!\n You beat the game!", play.text("infoText"));
	}

	[Fact]
	public void EscapePausesAndFreezesThePlayerUntilContinue() {
		begin(0, false);
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		key("Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Game Paused", play.text("PausedText"));
		Input.SetAxis("Mouse X", 1);
		Input.Press("Jump");
		Engine.Step(5);
		// While paused, movement, jump and mouse input reach nothing: no move direction, no jump,
		// both looks off and yaw still 0.
		Assert.Equal(Vector3.zero, cm.inputMoveDirection);
		Assert.False(cm.inputJump || look(false).enabled || look(true).enabled);
		Assert.Equal(0, p.eulerAngles.y);
		// Button 0 is Continue, which restores time and the inputs.
		play.menu.menuButtonClick(0);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.Find("ContinueBtn"));
		Assert.True(cm.inputJump && look(false).enabled && look(true).enabled);
	}

	[Fact]
	public void EscapeTogglesPauseOncePerPress() {
		begin(0, false);
		Input.Press("Escape");
		// Escape held over two frames pauses only once; a second toggle would have set timeScale
		// back to 1.
		Engine.Step(2);
		Assert.Equal(0, Time.timeScale);
		Input.Release("Escape");
		Engine.Step();
		key("Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(look(false).enabled && look(true).enabled);
	}

	[Fact]
	public void PauseMenuChoicesAskYesOrNo() {
		begin(0, false);
		play.rScript.myPosition = new Vector3(5, 0, 5);
		key("Escape");
		// Button 1 swaps the pause menu for a yes/no prompt. Answer 1 (no) brings the pause menu
		// back.
		play.menu.menuButtonClick(1);
		Engine.Step();
		Assert.True(GameObject.Find("YesBtn") && !GameObject.Find("ContinueBtn"));
		play.menu.confirmButtonClick(1);
		Engine.Step();
		Assert.Equal("Game Paused", play.text("PausedText"));
		Assert.True(GameObject.Find("ContinueBtn") && !GameObject.Find("YesBtn"));

		play.menu.menuButtonClick(1);
		// Answer 0 (yes) respawns the player at the checkpoint raised by 10 in y and resumes play.
		play.menu.confirmButtonClick(0);
		Engine.Step();
		Assert.Equal(new Vector3(5, 10, 5), p.position);
		Assert.Equal(1, Time.timeScale);

		key("Escape");
		// Button 3 with yes asks the application to quit. Button 2 with yes goes to the main menu
		// with the player back at the origin.
		play.menu.menuButtonClick(3);
		play.menu.confirmButtonClick(0);
		Assert.True(Application.quitRequested);
		play.menu.menuButtonClick(2);
		play.menu.confirmButtonClick(0);
		Engine.Step();
		Assert.Equal("Island Romp", play.text("PausedText"));
		Assert.Equal(Vector3.zero, p.position);
	}

	[Fact]
	public void IntroPansToThePlayerThenTurnsMouseLookOn() {
		play.start(0);
		Engine.Step(20);
		Transform cam = p.Find("Camera");
		Assert.InRange(cam.position.y, 0.1f, 1.4f);
		Engine.Step(120);
		Assert.False(look(false).enabled || look(true).enabled);
		// From here only the intro can turn the looks on.
		play.menu.enabled = false;
		cameraIntro intro = cam.GetComponent<cameraIntro>();
		// Waits up to 60 frames for the intro to switch itself off.
		for (int i = 0; i < 60 && intro.enabled; i++) {
			Engine.Step();
		}
		Assert.False(intro.enabled);
		Assert.True(look(false).enabled && look(true).enabled);
		// The snap frame sets the camera to the player's position and facing.
		Assert.Equal(p.position + new Vector3(0, 1.5f, 0), cam.position);
		Assert.Equal(p.rotation, cam.rotation);
	}

	[Fact]
	public void PlayerWalksRunsJumpsWithWingShoesAndLooks() {
		begin(0, true);
		Input.SetAxis("Vertical", 1);
		// Ten frames of walking cover 1.2 units, which is 6 units a second.
		Assert.Equal(1.2f, move(10).z, 3);
		Input.Press("LeftShift");
		// Running doubles this to 2.4.
		Assert.Equal(2.4f, move(10).z, 3);
		Input.SetAxis("Vertical", 0);
		Input.Press("Jump");
		// Rises at sqrt(2 g h) for base height 1 plus the wing shoes' 2.
		Assert.Equal(Mathf.Sqrt(2 * 20 * 3) * 0.02f, move(1).y, 3);
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 1);
		Engine.Step();
		// One frame at full Mouse X turns the yaw by 5 degrees, and Mouse Y pitches the camera up
		// by 5 degrees (355).
		Assert.Equal(5, p.eulerAngles.y, 2);
		Assert.Equal(355, p.Find("Camera").eulerAngles.x, 2);
		// Turned to face east, the camera and an arrow from the bow look east too.
		Input.SetAxis("Mouse Y", 0);
		// Seventeen more frames at 5 degrees each bring the yaw to 18 × 5 = 90, facing +x.
		Engine.Step(17);
		Input.SetAxis("Mouse X", 0);
		Assert.Equal(90, p.eulerAngles.y, 2);
		Assert.Equal(1, Vector3.Dot(p.Find("Camera").forward, p.forward), 2);
		Input.Press("Fire");
		Engine.Step(10);
		Vector3 v = GameObject.Find("arrow1").GetComponent<Rigidbody>().velocity;
		// The camera is still pitched 5 degrees, so the arrow's horizontal speed is 64 × cos 5° ≈
		// 63.76 along x, with none along z.
		Assert.Equal(64 * Mathf.Cos(5 * Mathf.Deg2Rad), v.x, 2);
		Assert.Equal(0, v.z, 2);
	}

	[Fact]
	public void RunNeedsCanRunAndJumpNeedsGround() {
		begin(0, false);
		Input.SetAxis("Vertical", 1);
		Input.Press("LeftShift");
		// Without canRun, LeftShift leaves the walking distance at 1.2.
		Assert.Equal(1.2f, move(10).z, 3);
		Input.SetAxis("Vertical", 0);
		Input.Press("Jump");
		float rise = move(1).y;
		// A base jump height of 1 gives √40 × 0.02 ≈ 0.126 in the first frame.
		Assert.Equal(Mathf.Sqrt(2 * 20 * 1) * 0.02f, rise, 3);
		Engine.Step();
		Vector3 from = p.position;
		Engine.Step();
		// With Jump still held, the next frame rises less, so no new jump starts in the air.
		Assert.True(p.position.y - from.y < rise);
	}

	[Fact]
	public void TrampolineFromAboveBouncesToHeight30UntilOtherContact() {
		begin(0, false);
		play.player.GetComponent<CharacterController>().isGrounded = false;
		Engine.Step();
		GameObject tramp = play.make("trampoline");
		// A trampoline 2 below the player does not count as landing on it from above, so the jump
		// height stays 1. At 4 below it sets 30.
		tramp.transform.position = p.position + new Vector3(0, -2, 0);
		play.hit(play.player, tramp);
		Assert.Equal(1, cm.jumping.baseHeight);
		tramp.transform.position = p.position + new Vector3(0, -4, 0);
		play.hit(play.player, tramp);
		Assert.Equal(30, cm.jumping.baseHeight);
		float y = p.position.y;
		Engine.Step();
		// The bounce rises √1200 × 0.02 ≈ 0.693 in one frame.
		Assert.Equal(Mathf.Sqrt(2 * 20 * 30) * 0.02f, p.position.y - y, 3);
		// Any other contact puts the jump height back to 1.
		play.hit(play.player, play.make("ground"));
		Assert.Equal(1, cm.jumping.baseHeight);
	}
}
