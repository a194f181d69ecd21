/*
 * The example does the host's part of the game on the engine stand-in in stubs/: island.Build
 * makes, by code, the objects that the scripts look up when the island level loads (no scene
 * file), and Main plays as a user would, printing the HUD texts as they change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class island {

	public static GameObject make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static void sounds(GameObject go, int count) {
		for (int i = 0; i < count; i++) {
			go.AddComponent<AudioSource>();
		}
	}

	public static void Build() {
		make("Game Variables").AddComponent<menus>();

		GameObject canvas = make("Canvas");
		foreach (string name in new string[] { "infoText", "LivesText", "PausedText", "creditsText" }) {
			make(name, canvas).AddComponent<Text>();
		}
		sounds(GameObject.Find("LivesText"), 1);
		GameObject.Find("LivesText").AddComponent<blip>();
		foreach (string name in new string[] { "ContinueBtn", "RestartBtn", "MainMenuBtn", "QuitBtn", "YesBtn", "NoBtn",
			"pointsGameBtn", "livesGameBtn", "creditsBtn", "quitGameBtn", "returnToMainBtn" }) {
			make("Text", make(name, canvas)).AddComponent<Text>();
		}

		GameObject player = make("Main Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		sounds(player, 12);
		stun stunScript = player.AddComponent<stun>();
		stunScript.stunSphere = make("stunSphere", player);
		stunScript.stunSphere.AddComponent<MeshRenderer>();
		stunScript.stunSphere.SetActive(false);
		stunScript.stunCollider = make("stunCollider", player);
		stunScript.stunCollider.AddComponent<SphereCollider>();
		stunScript.stunCollider.tag = "stun";
		stunScript.stunCollider.SetActive(false);
		stunScript.enabled = false;

		GameObject cam = make("Camera", player);
		cam.AddComponent<Camera>();
		cam.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		cam.AddComponent<cameraIntro>();

		GameObject bow = make("bow", cam);
		arrowController ac = bow.AddComponent<arrowController>();
		ac.arrows = new GameObject[3];
		for (int i = 0; i < ac.arrows.Length; i++) {
			GameObject arrow = ac.arrows[i] = make("arrow" + (i + 1));
			arrow.transform.position = new Vector3(0, -100, 0);
			arrow.AddComponent<Rigidbody>();
			arrow.AddComponent<CapsuleCollider>();
			sounds(arrow, 4);
			arrowScript a = arrow.AddComponent<arrowScript>();
			a.player = player;
			a.pCam = cam.GetComponent<Camera>();
			a.g1 = make("head1", arrow); a.g2 = make("head2", arrow); a.g3 = make("head3", arrow);
			a.g4 = make("head4", arrow); a.g5 = make("head5", arrow);
			foreach (GameObject head in new GameObject[] { a.g1, a.g2, a.g3, a.g4, a.g5 }) {
				head.AddComponent<MeshRenderer>();
			}
		}

		respawn r = player.AddComponent<respawn>();
		player.AddComponent<collect>().bow = bow;
		player.AddComponent<useTrampoline>();
		player.AddComponent<affectElevator>();

		// The button-order puzzle: four buttons, the observer and the ten platforms it enables.
		affectButton ab = player.AddComponent<affectButton>();
		GameObject[] btns = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			btns[i] = make((i + 1) + "Btn");
			btns[i].AddComponent<buttonBehavior>().myIdentity = i + 1;
		}
		ab.btn1 = btns[0]; ab.btn2 = btns[1]; ab.btn3 = btns[2]; ab.btn4 = btns[3];
		GameObject observer = make("buttonObserver");
		sounds(observer, 2);
		buttonObserver bo = observer.AddComponent<buttonObserver>();
		bo.btn1 = btns[0]; bo.btn2 = btns[1]; bo.btn3 = btns[2]; bo.btn4 = btns[3];
		GameObject[] mps = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			mps[i] = make("metalPlatform" + (i + 1));
			crossPlatformScript cps = mps[i].AddComponent<crossPlatformScript>();
			cps.steps = 100;
			cps.speed = 2;
		}
		bo.mp1 = mps[0]; bo.mp2 = mps[1]; bo.mp3 = mps[2]; bo.mp4 = mps[3]; bo.mp5 = mps[4];
		bo.mp6 = mps[5]; bo.mp7 = mps[6]; bo.mp8 = mps[7]; bo.mp9 = mps[8]; bo.mp10 = mps[9];

		// The pick-ups.
		GameObject points = make("pointUps");
		make("pointUp1", points).AddComponent<rotation>();
		make("pointUp2", points).AddComponent<rotation>();
		make("lifeUp1", make("lifeUps")).AddComponent<rotation>();
		foreach (string name in new string[] { "wingShoes", "runShoes", "stunPowerUp" }) {
			make(name).AddComponent<powerUpScript>();
		}
		GameObject golden = make("goldenArrows");
		goldenArrow ga = golden.AddComponent<goldenArrow>();
		ga.element1 = make("gold1", golden); ga.element2 = make("gold2", golden);
		ga.element3 = make("gold3", golden); ga.element4 = make("gold4", golden);
		foreach (GameObject part in new GameObject[] { ga.element1, ga.element2, ga.element3, ga.element4 }) {
			part.AddComponent<MeshRenderer>();
		}

		// The final boss: its stops in the two corridors (each with a bossLocation trigger), the
		// tiles that report the player, the field with its four waves of targets, two weak points,
		// two projectiles and a pellet.
		GameObject fBoss = make("FinalBossParent");
		fBoss.transform.position = new Vector3(0, 0, 100);
		fBoss.AddComponent<SphereCollider>();
		make("finalBoss", fBoss).transform.position = new Vector3(0, 0, 100);
		finalBoss fb = fBoss.AddComponent<finalBoss>();
		fb.speed = 5;
		fb.xStops = new GameObject[3];
		fb.yStops = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			fb.xStops[i] = make("xStop" + i);
			fb.xStops[i].transform.position = new Vector3(10 - 10 * i, 0, 120);
			fb.yStops[i] = make("yStop" + i);
			fb.yStops[i].transform.position = new Vector3(20, 0, 110 - 10 * i);
			make("xTile" + i).AddComponent<bossSensor>().num = i;
			bossSensor yTile = make("yTile" + i).AddComponent<bossSensor>();
			yTile.XOrY = true;
			yTile.num = i;
			fb.xStops[i].AddComponent<bossLocation>();
			fb.yStops[i].AddComponent<bossLocation>();
		}
		GameObject field = make("bossField");
		field.AddComponent<MeshRenderer>();
		field.AddComponent<SphereCollider>();
		bossField bf = field.AddComponent<bossField>();
		GameObject[][] waves = { bf.Atargets = new GameObject[4], bf.Btargets = new GameObject[4],
			bf.Ctargets = new GameObject[4], bf.Dtargets = new GameObject[4] };
		for (int w = 0; w < 4; w++) {
			for (int i = 0; i < 4; i++) {
				waves[w][i] = make("fieldTarget" + "ABCD"[w] + i);
				waves[w][i].AddComponent<targetScript>();
				waves[w][i].SetActive(w == 0);
			}
		}
		fb.weakPoints = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			fb.weakPoints[i] = make("bossWeakPoint" + i);
			fb.weakPoints[i].AddComponent<MeshRenderer>();
			sounds(fb.weakPoints[i], 1);
			MBWeakPoint wp = fb.weakPoints[i].AddComponent<MBWeakPoint>();
			wp.colors = new Texture2D[0];
			wp.hitPoints = 2;
			wp.finalBoss = true;
		}
		fb.projectiles = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			fb.projectiles[i] = make("bossProjectile" + i);
			fb.projectiles[i].AddComponent<MeshRenderer>();
			sounds(fb.projectiles[i], 1);
			bossProjectile bp = fb.projectiles[i].AddComponent<bossProjectile>();
			bp.direction = 2 * i;
			bp.tex = new Texture2D[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		}
		GameObject spit = make("bossSpit");
		sounds(spit, 1);
		spit.AddComponent<bossSpit>().boss = GameObject.Find("finalBoss");
		r.fBoss = fBoss;
	}

	static string shown = "";

	static string text(string name) {
		GameObject go = GameObject.Find(name);
		return go == null || !go.GetComponent<Text>().enabled ? "-" : go.GetComponent<Text>().text.Replace("\n", " ");
	}

	static void show(string step) {
		string now = "PausedText: " + text("PausedText") + " | LivesText: " + text("LivesText") + " | infoText: " + text("infoText");
		if (now != shown) {
			Console.WriteLine(step + " -> " + now);
			shown = now;
		}
	}

	public static void Main() {
		Application.levels["island"] = Build;
		Application.LoadLevel("island");
		Engine.Step();
		show("island loaded");
		menus menu = GameObject.Find("Game Variables").GetComponent<menus>();
		GameObject player = GameObject.Find("Main Player");

		menu.mainMenuButtonClick(1);
		Engine.Step();
		show("lives game chosen");
		Engine.Step(200);
		Console.WriteLine("intro done, mouse look on: " + player.GetComponent<MouseLook>().enabled);

		Input.SetAxis("Vertical", 1);
		Engine.Step(50);
		Input.SetAxis("Vertical", 0);
		Console.WriteLine("walked to " + player.transform.position);
		GameObject sea = make("sea");
		sea.tag = "Death";
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(sea));
		Engine.Step(2);
		show("walked into the sea");

		Input.Press("Escape");
		Engine.Step();
		Input.Release("Escape");
		Engine.Step();
		show("Escape pressed");
		menu.menuButtonClick(0);
		Engine.Step();
		show("Continue clicked");
	}
}
