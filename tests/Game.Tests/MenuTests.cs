/*
 * Checks that the main menu starts the points game (0) or the lives game (1, five lives) and shows
 * the credits. Escape does nothing on the credits, and the return button brings the menu buttons
 * back.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MainMenuStartsEitherGameAndShowsCredits() {
		play.start(0);
		Assert.Equal("0 points", play.text("LivesText"));
		Assert.False(GameObject.Find("lifeUps"));
		play.start(1);
		Assert.Equal("Lives = 5", play.text("LivesText"));
		Assert.False(GameObject.Find("pointUps"));
		Assert.Equal(1, Time.timeScale);

		play.start();
		Assert.Equal("Island Romp", play.text("PausedText"));
		// Button 2 opens the credits in place of the game buttons.
		play.menu.mainMenuButtonClick(2);
		Engine.Step();
		Assert.True(GameObject.Find("creditsText"));
		Assert.False(GameObject.Find("livesGameBtn"));
		// Escape on the credits does not start play.
		Input.Press("Escape");
		Engine.Step();
		Input.Release("Escape");
		Assert.True(GameObject.Find("creditsText") && play.menu.getPaused());
		play.menu.returnButtonClick();
		Engine.Step();
		Assert.False(GameObject.Find("creditsText"));
		Assert.True(GameObject.Find("livesGameBtn"));
	}
}
