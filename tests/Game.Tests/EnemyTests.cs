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

		play.die(p);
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

public class GoblinTests {
	static goblinScript goblin(Vector3 at) {
		GameObject g = play.make("goblin", typeof(CharacterController), typeof(AudioSource), typeof(AudioSource));
		g.transform.position = at;
		island.make("pCylinder1", g).AddComponent<MeshRenderer>();
		goblinScript gs = g.AddComponent<goblinScript>();
		gs.player = play.player;
		gs.myDizzy = island.make("dizzy", g);
		gs.goblinCreate = new GameObject[0];
		Engine.Step();
		return gs;
	}

	[Fact]
	public void AGoblinChasesIsStunnedByTheStunWithItsCooldownAndDiesFromTwoArrowsForTwentyPoints() {
		play.start(0);
		goblinScript gs = goblin(new Vector3(0, 0, 30));
		Engine.Step(10);
		Assert.True(gs.transform.position.z < 29);
		GameObject stunCollider = play.player.transform.Find("stunCollider").gameObject;
		play.hit(play.player, GameObject.Find("stunPowerUp"));
		Input.Press("Stun");
		Engine.Step();
		Assert.True(stunCollider.activeSelf);
		Engine.Step(21);
		Assert.False(stunCollider.activeSelf);
		Engine.Step(10);
		Assert.False(stunCollider.activeSelf);
		Engine.Step(45);
		Input.Release("Stun");
		Assert.True(stunCollider.activeSelf);
		play.enter(gs.gameObject, stunCollider);
		Vector3 stunned = gs.transform.position;
		Engine.Step(10);
		Assert.Equal(stunned, gs.transform.position);
		Assert.True(gs.myDizzy.activeSelf);

		GameObject arrow = GameObject.Find("arrow1");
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
}

public class BossTests {
	[Fact]
	public void APyramidBossWeakPointShrinksPerArrowTakesTwoForAGoldenOneAndItsDeathPaysFiveHundred() {
		play.start(0);
		GameObject boss = play.make("pyramidBoss", typeof(Rigidbody), typeof(AudioSource), typeof(AudioSource));
		GameObject wp = play.make("weakPoint", typeof(AudioSource), typeof(MeshRenderer), typeof(MBWeakPoint));
		MBWeakPoint wps = wp.GetComponent<MBWeakPoint>();
		wps.colors = new Texture2D[0];
		wps.hitPoints = 4;
		pyramidBoss pb = boss.AddComponent<pyramidBoss>();
		pb.bossBody = island.make("body", boss);
		pb.bossBody.AddComponent<MeshRenderer>().materials = new Material[] { new Material(), new Material() };
		pb.shock = island.make("shock", boss);
		pb.shock.AddComponent<MeshRenderer>();
		pb.mainPlayer = play.player;
		pb.weakPoint = wp;
		Engine.Step();

		GameObject arrow = GameObject.Find("arrow1");
		play.collide(wp, arrow);
		Engine.Step(11);
		Assert.Equal(3, wps.hitPoints);
		Assert.Equal(0.8f, wp.transform.localScale.x, 3);
		play.hit(play.player, GameObject.Find("goldenArrows"));
		for (int i = 0; i < 2; i++) {
			play.collide(wp, arrow);
			Engine.Step(11);
		}
		Assert.Equal(-1, wps.hitPoints);
		Assert.Equal(0.8f * 0.64f * 0.64f, wp.transform.localScale.x, 3);
		Engine.Step(12);
		Assert.False(boss);
		Assert.Equal("500 points", play.text("LivesText"));
	}
}
