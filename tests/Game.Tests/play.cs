// Test helpers: start the island as the example does, and deliver input and contacts as the host.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class play {
	public static GameObject player { get { return GameObject.Find("Main Player"); } }
	public static menus menu { get { return GameObject.Find("Game Variables").GetComponent<menus>(); } }
	public static respawn rScript { get { return player.GetComponent<respawn>(); } }

	// Loads the island and steps once; game 0 starts the points game, 1 the lives game.
	public static void start(int game = -1) {
		Engine.Clear();
		Application.levels["island"] = island.Build;
		Application.LoadLevel("island");
		Engine.Step();
		if (game >= 0) {
			menu.mainMenuButtonClick(game);
			Engine.Step();
		}
	}

	public static GameObject make(string name, params System.Type[] parts) {
		GameObject go = island.make(name);
		go.AddComponent<BoxCollider>();
		foreach (System.Type t in parts) {
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
		}
		return go;
	}

	public static void sounds(GameObject go, int count) {
		for (int i = 0; i < count; i++) {
			go.AddComponent<AudioSource>();
		}
	}

	public static GameObject sea() {
		GameObject sea = make("sea");
		sea.tag = "Death";
		return sea;
	}

	// Walks the player into a Death surface and lets respawn act.
	public static void die(GameObject p) {
		hit(p, sea());
		Engine.Step();
	}

	public static void hit(GameObject target, GameObject other) { target.SendMessage("OnControllerColliderHit", new ControllerColliderHit(other)); }
	public static void collide(GameObject target, GameObject other) { target.SendMessage("OnCollisionEnter", new Collision(other)); }
	public static void enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
	public static void stay(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerStay", other.GetComponent<Collider>()); }
	public static string text(string name) { return GameObject.Find("Canvas").transform.Find(name).GetComponent<Text>().text; }
}
