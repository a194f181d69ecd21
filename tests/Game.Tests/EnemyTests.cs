using UnityEngine;
using Xunit;

public class EnemyTests {
	[Fact]
	public void TheFinalBossFollowsTheReportedTileFiresIsResetByARespawnAndItsDefeatWins() {
		play.start(1);
		GameObject p = play.player, fBoss = GameObject.Find("FinalBossParent"), stop = GameObject.Find("yStop1");
		bossProjectile shot = fBoss.GetComponent<finalBoss>().projectiles[0].GetComponent<bossProjectile>();
		Vector3 start = fBoss.transform.position;
		play.enter(GameObject.Find("yTile1"), p);
		Engine.Step(250);
		Assert.Equal(stop.transform.position, fBoss.transform.position);
		Assert.False(shot.getEnabled());
		play.enter(stop, fBoss);
		Assert.True(shot.getEnabled());

		GameObject sea = play.make("sea");
		sea.tag = "Death";
		play.hit(p, sea);
		Engine.Step();
		Assert.Equal(start, fBoss.transform.position);
		Assert.False(shot.getEnabled());
		Engine.Step(50);
		Assert.Equal(start, fBoss.transform.position);

		GameObject arrow = GameObject.Find("arrow1");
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
