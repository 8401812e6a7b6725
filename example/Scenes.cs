/*
 * Maps each scene name to a builder that Engine.Load calls. Three of the scenes are a single
 * object carrying one script. Play first builds templates kept out of the scene, then the scene's
 * own objects, and hands each script the templates it spawns. Components on the scene's objects
 * get Awake as they are added, before the fields set after AddComponent, so those fields are first
 * in place for Start in the first frame.
 */
using UnityEngine;

// The host's part of the engine: the four scenes, built in code. Art is blank.
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["MainMenu"] = () => new GameObject("MainMenu").AddComponent<MainMenu>();
		Engine.scenes["Load"] = () => new GameObject("Load").AddComponent<Load>();
		Engine.scenes["GameOverorWin"] = () => new GameObject("GameOverorWin").AddComponent<GameOverorWin>();
		Engine.scenes["Play"] = Play;
	}

	public static void Play()
	{
		// A radius of 0 leaves the explosion without a Collider, so it never takes part in
		// OnTriggerEnter.
		Rigidbody explosion = Prefab("explosion", "Untagged", 0);
		explosion.gameObject.AddComponent<Animation>();
		Rigidbody alienLaser = Prefab("alien laser", "alienlaser", 0.25f);
		alienLaser.gameObject.AddComponent<LaserController>().bomb = explosion;
		Rigidbody playerLaser = Prefab("player laser", "playerLaser", 0.25f);
		var rising = playerLaser.gameObject.AddComponent<LaserController>();
		rising.shootingup = true;
		rising.bomb = explosion;
		Rigidbody alien = Prefab("alien", "enemy", 0.6f);
		alien.gameObject.AddComponent<AlienController>().alienlaser = alienLaser;
		Rigidbody shield = Prefab("shield", "Untagged", 2.5f);
		shield.gameObject.AddComponent<ShieldController>();
		Rigidbody powerup = Prefab("power-up", "Untagged", 0.5f);
		powerup.gameObject.AddComponent<PowerUpDropController>();
		Rigidbody boss = Prefab("boss", "boss", 3);
		// An Instantiate given no position places the boss clone here, at y 12.
		boss.transform.position = new Vector3(0, 12, 0);
		var bossController = boss.gameObject.AddComponent<BossController>();
		bossController.alienlaser = alienLaser;
		bossController.bigBomb = explosion;

		// The view reaches ±26.7 by ±20: the patrols to ±17 with the aliens' 8 units beside them stay in it.
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 20;
		camera.AddComponent<BordersCalculator>();
		var background = new GameObject("background");
		background.transform.position = new Vector3(0, 1, 10);
		background.AddComponent<Renderer>();
		var scroller = background.AddComponent<BgController>();
		scroller.speed = 2;
		scroller.bg = new Material[6];
		// Material i−1 is named "level i", so the second level's background gets "level 2".
		for (int level = 1; level <= 6; level++)
			scroller.bg[level - 1] = new Material("level " + level);
		var swarm = new GameObject("swarm");
		swarm.transform.position = new Vector3(0, 15, 0);
		swarm.AddComponent<SwarmController>().alien = alien;
		var ship = new GameObject("ship") { tag = "player" };
		ship.transform.position = new Vector3(0, -15, 0);
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<Collider>().radius = 1;
		ship.AddComponent<Renderer>();
		var player = ship.AddComponent<PlayerController>();
		player.playerLaser = playerLaser;
		player.ShieldMesh = shield.transform;
		// Input lowercases the key's name, so the host's "press s" matches this key.
		player.ShieldKeyInput = KeyCode.S;
		var carrier = new GameObject("power-up carrier");
		carrier.transform.position = new Vector3(0, 18, 0);
		carrier.AddComponent<Renderer>();
		carrier.AddComponent<PowerupController>().powerup = powerup;
		var game = new GameObject("game controller") { tag = "GameController" };
		game.AddComponent<GameController>().boss = boss;
	}

	// Kept outside the scene until instantiated, with a Renderer, and a Collider where the radius is above 0.
	static Rigidbody Prefab(string name, string tag, float radius)
	{
		// The object is not in Engine.objects, so AddComponent sends no Awake here, and frames,
		// tag searches and the camera all pass it by. The returned Rigidbody lets Instantiate hand
		// back the clone's own Rigidbody.
		GameObject prefab = GameObject.Prefab(name);
		prefab.tag = tag;
		prefab.AddComponent<Renderer>();
		if (radius > 0)
			prefab.AddComponent<Collider>().radius = radius;
		return prefab.AddComponent<Rigidbody>();
	}
}
