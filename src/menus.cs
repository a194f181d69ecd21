/*
 * Runs the game's menu state machine: main menu, pause menu with confirm prompts, credits, and win
 * or lose screens. It also handles pausing through Time.timeScale, the cursor, and the player's
 * look and input scripts. UI buttons call the click methods with an index, and those methods set
 * state; Update reads state every frame to show the matching screen. Other scripts call getPaused,
 * fBossDead and showGameOver. The state values are 0 playing, 1 confirm checkpoint reload, 2
 * confirm main menu, 3 confirm quit, 4 main menu, 5 credits, 6 won and 7 game over.
 */
using UnityEngine;

public class menus : MonoBehaviour {

	//check for pause and is the game paused
	bool paused;
	MouseLook mlookP;
	MouseLook mlookC;
	/// <summary>
	/// Latch for Escape so that holding the key toggles pause only once. It is cleared only in
	/// Update's final else branch.
	/// </summary>
	bool down;
	FPSInputController fpsIC;
	int state;
	respawn rScript;
	/// <summary>
	/// Records that infoText was showing when Escape was pressed. showPause hides infoText, so this
	/// flag lets it be shown again on unpause.
	/// </summary>
	bool itState;
	/// <summary>
	/// Mouse look stays off until finishIntro runs, 3 s after a game mode starts.
	/// </summary>
	bool introDone;

	//ui text
	UnityEngine.UI.Text pauseMenuText;
	GameObject continueBtn;
	GameObject restartBtn;
	GameObject mainMenuBtn;
	GameObject quitBtn;
	GameObject yesBtn;
	GameObject noBtn;
	GameObject pointsGameBtn;
	GameObject livesGameBtn;
	GameObject creditsBtn;
	GameObject quitGameBtn;
	
	GameObject creditsMenuText;
	UnityEngine.UI.Text creditsText;
	GameObject returnBtn;

	// in game points

	GameObject livesText;
	GameObject textGO;
	UnityEngine.UI.Text infoText;
	GameObject points;
	GameObject lives;

	//second intro
	Camera pCam;

	//cheats
	stun stunScript;
	bool playerCheated;
	collect collectScript;

	// Use this for initialization
	void Start () {
		// Starts on the main menu.
		state = 4;
		fpsIC = GameObject.Find("Main Player").GetComponent<FPSInputController>();
		stunScript = GameObject.Find("Main Player").GetComponent<stun>();
		pauseMenuText = GameObject.Find("PausedText").GetComponent<UnityEngine.UI.Text>();
		// GameObject.Find only returns active objects, so every object looked up in Start must be
		// active in the scene when Start runs.
		continueBtn = GameObject.Find ("ContinueBtn");
		restartBtn = GameObject.Find ("RestartBtn");
		mainMenuBtn = GameObject.Find ("MainMenuBtn");
		quitBtn = GameObject.Find ("QuitBtn");
		yesBtn = GameObject.Find ("YesBtn");
		noBtn = GameObject.Find ("NoBtn");
		pointsGameBtn = GameObject.Find ("pointsGameBtn");
		livesGameBtn = GameObject.Find ("livesGameBtn");
		creditsBtn = GameObject.Find ("creditsBtn");
		quitGameBtn = GameObject.Find ("quitGameBtn");
		creditsMenuText = GameObject.Find ("creditsText");
		returnBtn = GameObject.Find ("returnToMainBtn");
		creditsText = creditsMenuText.GetComponent<UnityEngine.UI.Text>();

		livesText = GameObject.Find("LivesText");
		showLives(false);

		down = false;
		pCam = GameObject.Find ("Camera").GetComponent<Camera>();

		mlookP = GameObject.Find("Main Player").GetComponent<MouseLook>();
		mlookC = pCam.GetComponent<MouseLook>();
		paused = true;

		showCredits (false);

		rScript = GameObject.Find("Main Player").GetComponent<respawn>();

		textGO = GameObject.Find ("infoText");
		infoText = textGO.GetComponent<UnityEngine.UI.Text>();
		points = GameObject.Find ("pointUps");
		lives = GameObject.Find ("lifeUps");
		itState = false;
		introDone = false;

		playerCheated = false;
		collectScript = GameObject.Find ("Main Player").GetComponent<collect>();
	}

	public bool getPaused() {
		return paused;
	}

	void finishIntro() {
		introDone = true;
	}

	public void mainMenuButtonClick(int button) {
		if (button == 0) {
			// Moves the title up 20 units and reuses it as a loading label. The points game turns
			// the lives rule off and hides the lifeUps object.
			pauseMenuText.rectTransform.position = pauseMenuText.rectTransform.position + new Vector3(0, 20, 0);
			pauseMenuText.text = "Loading...";
			paused = false;
			state = 0;
			showMain(false);
			rScript.setLivesGame(false);
			lives.SetActive (false);
			pCam.GetComponent<cameraIntro>().startIntro();

			Invoke ("finishIntro", 3);

			//cheat codes
			if (Input.GetKey (KeyCode.LeftControl) && Input.GetKey (KeyCode.LeftShift)) {
				fpsIC.wingShoes = true;
				fpsIC.canRun = true;
				stunScript.enabled = true;
				stunScript.mult = 1.2f;
				GameObject.Find("Main Player").transform.Find("stunCollider").gameObject.
					GetComponent<SphereCollider>().radius = 2;
				playerCheated = true;
				collectScript.setCheated();

			}
		}
		else if (button == 1) {
			pauseMenuText.rectTransform.position = pauseMenuText.rectTransform.position + new Vector3(0, 20, 0);
			pauseMenuText.text = "Loading...";
			paused = false;
			state = 0;
			showMain(false);
			rScript.setLivesGame(true);
			points.SetActive (false);
			pCam.GetComponent<cameraIntro>().startIntro();

			Invoke ("finishIntro", 3);


			//cheat codes
			if (Input.GetKey (KeyCode.LeftControl) && Input.GetKey (KeyCode.LeftShift)) {
				fpsIC.wingShoes = true;
				fpsIC.canRun = true;
				stunScript.enabled = true;
				stunScript.mult = 1.2f;
				GameObject.Find("Main Player").transform.Find("stunCollider").gameObject.
					GetComponent<SphereCollider>().radius = 2;
				playerCheated = true;
				collectScript.setCheated();
				
			}
		}
		else if (button == 2) {
			state = 5;
			showMain(false);
			showCredits (true);
		}
		else {
			Application.Quit();
		}
	}

	/// <summary>
	/// Button 0 resumes play. Buttons 1 to 3 store the action awaiting confirmation in state and
	/// swap the pause buttons for Yes and No.
	/// </summary>
	public void menuButtonClick(int button) {
		if (button == 0) {
			paused = false;
		}
		else if (button == 1) {
			state = 1;
			pauseMenuText.text = "Are you sure you want\nto reload last checkpoint?";
			showPause(false);
			showConfirm(true);
		}
		else if (button == 2) {
			state = 2;
			pauseMenuText.text = "Are you sure you want to\nreturn to the main menu?";
			showPause(false);
			showConfirm(true);
		}
		else if (button == 3) {
			state = 3;
			pauseMenuText.text = "Are you sure you want to\nquit the game?";
			showPause(false);
			showConfirm(true);
		}
	}

	/// <summary>
	/// Button 0 is Yes and any other index is No. On Yes, state 1 reloads the checkpoint, states 2,
	/// 6 and 7 load the island scene, and any other state quits. On No, state 6 loads the island
	/// scene and every other state returns to the pause menu.
	/// </summary>
	public void confirmButtonClick(int button) {
		if (button == 0) {
			if (state == 1) {
				pauseMenuText.text = "Reloading checkpoint...";
				paused = false;
				rScript.reloadCheckpoint();
			}
			else if (state == 2) {
				pauseMenuText.text = "Loading Main Menu...";
				Application.LoadLevel("island");
			}
			else if (state == 7 || state == 6) {
				Application.LoadLevel("island");
			}
			else {
				Application.Quit();
			}
		}
		else {
			if (state == 6) {
				Application.LoadLevel("island");
			}
			else {
				pauseMenuText.text = "Game Paused";
				showPause(true);
				showConfirm(false);
				state = 0;
				
			}
		}
	}

	/// <summary>
	/// From the credits, goes back to the main menu. In state 6 it loads the island scene instead.
	/// </summary>
	public void returnButtonClick() {
		if(state != 6) {
			showCredits(false);
			showMain(true);
			state = 4;
		}
		else {
			Application.LoadLevel("island");
		}
	}

	// Update is called once per frame
	void Update () {

		//if in game pause the game and stay paused unless esc is pressed
		if(Input.GetKey (KeyCode.Escape) && state < 4) {
			if (!down) {
				paused = !paused;
				down = true;

				if(infoText.gameObject.activeSelf) {
					itState = true;
				}
			}
			if (paused == true) {
				Screen.showCursor = true;
				fpsIC.setPaused(true);
				showConfirm(false);
				showPause(true);
				pauseMenuText.enabled = true;
				pauseMenuText.text = "Game Paused";
				paused = true;
				mlookP.enabled = false;
				mlookC.enabled = false;
				Time.timeScale = 0;
				showLives(false);
			}
		}
		//displays first menu
		else if(state == 4) {
			pauseMenuText.text = "Island Romp";
			fpsIC.setPaused(true);
			showConfirm(false);
			showPause(false);
			showLives(false);
			paused = true;
			mlookP.enabled = false;
			mlookC.enabled = false;
			Time.timeScale = 0;
			Screen.showCursor = true;
		}
		//display credits
		else if(state == 5) {
			pauseMenuText.text = "";
			Screen.showCursor = true;

		}
		//display game win / game lose screens
		else if(state == 6 || state == 7) {
			fpsIC.setPaused(true);
			paused = true;
			mlookP.enabled = false;
			mlookC.enabled = false;
			Time.timeScale = 0;
			Screen.showCursor = true;
		}
		else {
			down = false;
		}

		// Runs every frame during play. It sets state to 0, restores time, input and the lives
		// text, and turns mouse look back on only after the intro has finished.
		if (!paused) {
			Screen.showCursor = false;
			fpsIC.setPaused(false);
			showPause(false);
			showConfirm(false);
			pauseMenuText.enabled = false;
			state = 0;
			Time.timeScale = 1;
			if(introDone) {
				mlookP.enabled = true;
				mlookC.enabled = true;
			}
			showLives(true);
			if(itState) {
				itState = false;
				textGO.SetActive(true);
			}
		}

	}

	public void fBossDead() {
		showCongrats();
	}

	void showPause(bool show) {
		continueBtn.SetActive (show);
		restartBtn.SetActive (show);
		mainMenuBtn.SetActive (show);
		quitBtn.SetActive (show);
		if (show) {
			textGO.SetActive(false);
		}
	}

	void showConfirm(bool show) {
		yesBtn.SetActive (show);
		noBtn.SetActive (show);
	}

	/// <summary>
	/// Reuses the Yes button as a single Continue button and moves it 100 units down. Each call
	/// moves it down by another 100.
	/// </summary>
	void showYes() {
		yesBtn.SetActive (true);
		yesBtn.GetComponentInChildren<UnityEngine.UI.Text>().text = "Continue";
		Vector3 modify = yesBtn.transform.position;
		modify.y = modify.y - 100;
		yesBtn.transform.position = modify;
	}

	void showMain(bool show) {
		if (show) {
			pauseMenuText.text = "Island Romp";
		}
		pointsGameBtn.SetActive (show);
		livesGameBtn.SetActive (show);
		creditsBtn.SetActive (show);
		quitGameBtn.SetActive (show);
	}

	/// <summary>
	/// Rewrites the credits text on every call, then shows or hides it together with the return
	/// button.
	/// </summary>
	void showCredits(bool show) {

		creditsText.text = "A Game By:\nJordan 'Sprocket' Vale";

		creditsMenuText.SetActive (show);
		returnBtn.SetActive (show);
	}

	void showLives(bool show) {
		livesText.SetActive (show);
	}

	/// <summary>
	/// Setting state 7 makes Update freeze the game on the next frame, and Yes (labelled Continue)
	/// then loads the island scene.
	/// </summary>
	public void showGameOver() {
		state = 7;
		infoText.text = "GAME OVER";
		infoText.fontSize = 40;
		textGO.SetActive(true);
		showYes ();
	}

	/// <summary>
	/// Setting state 6 freezes the game. The message text depends on whether cheats were used when
	/// the game mode was chosen.
	/// </summary>
	void showCongrats() {
		state = 6;
		if (playerCheated) {
			infoText.text = "Congratulations!\n You beat the game\n...with cheats ;)";
		}
		else {
			infoText.text = "Congratulations!\n You beat the game!";
		}
		infoText.fontSize = 30;
		textGO.SetActive(true);
		showYes ();
	}
}
