/*
 * Drives Engine through the example's scenes and checks the GUI's text lines, the tagged objects
 * and the scripts' static counters. The constructor puts static state back before each test.
 * Time.time is never reset, so timings are taken as differences from a start. Open loads a scene
 * and runs it until it has drawn. Click and Press feed one input for a single Step, and Run and
 * Until advance game time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts keep static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job runs through the example's scenes and the stand-in's frames.
public class GameTests
{
	/// <summary>
	/// Static fields outlive each test instance, so the pilot name, game-over flag, quit and axis
	/// are set back here, along with whatever resetHud resets. Register only reassigns the same
	/// four names, so repeating it leaves one builder per name.
	/// </summary>
	public GameTests()
	{
		new GameController().resetHud();
		GameController.gameOver = false;
		Load.pilotName = string.Empty;
		Engine.quit = false;
		Engine.horizontal = 0;
		Scenes.Register();
	}

	static void Open(string scene)
	{
		Engine.Load(scene);
		Step();
	}

	static void Run(float seconds)
	{
		// An exact frame count with no minimum, so Run(0.2f) is 10 frames; scene loads are not
		// followed.
		for (int frame = 0; frame < Math.Round(seconds / Engine.step); frame++)
			Engine.Frame();
	}

	// A frame, and where it ends by loading a scene, frames until that scene has drawn.
	static void Step()
	{
		while (Engine.Frame())
		{
		}
	}

	// Runs frames until done, for at most that long; returns the time it took.
	static float Until(Func<bool> done, float seconds)
	{
		float start = Time.time;
		// Checks done before each Step, so a condition already true costs no time. The last Step
		// can overshoot by a frame, or by more where a scene loads.
		while (!done() && Time.time - start < seconds)
			Step();
		return Time.time - start;
	}

	static void Click(string button)
	{
		// Engine clears clicks, typed text and keys at the end of the frame, so each input counts
		// for this one Step only.
		Engine.click = button;
		Step();
	}

	static void Press(string key)
	{
		Engine.keys.Add(key);
		Step();
	}

	static List<GameObject> Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).ToList();

	static GameObject Named(string name) => Engine.objects.Find(o => o.name == name);

	static Transform Ship => GameObject.FindWithTag("player").transform;

	// The lowest alien laser, once one has fallen well below the swarm, where no new one meets the ship with it.
	static GameObject LowestAlienLaser()
	{
		Func<GameObject> lowest = () => Tagged("alienlaser").OrderBy(o => o.transform.position.y).FirstOrDefault();
		// With no alien laser, FirstOrDefault gives null and the lifted comparison is false, so
		// the wait goes on; after 16 s this can return null.
		Until(() => lowest()?.transform.position.y < 5, 16);
		return lowest();
	}

	[Fact]
	public void MainMenuStartOpensLoadAndExitQuits()
	{
		Open("MainMenu");
		Click("Start");
		Assert.Contains("Controls", Engine.gui);
		Open("MainMenu");
		Click("Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LoadScreenTakesThePilotsNameOnLevelOneAndShowsItLater()
	{
		Open("Load");
		// Typed text and click reach the same frame; the 11 characters are expected cut to 8, as
		// TextField cuts typed text to maxLength.
		Engine.typed = "Maverick123";
		Click("Start");
		Assert.Equal("Maverick", Load.pilotName);
		Assert.Contains("Pilot: Maverick", Engine.gui);
		// Past level 1 the Load screen shows the stored name without a text field, so no "<" line
		// is drawn.
		GameController.levelsPlayed = 3;
		Open("Load");
		Assert.Contains("Pilot:Maverick", Engine.gui);
		Assert.Contains("Level: 3", Engine.gui);
		Assert.DoesNotContain(Engine.gui, line => line.StartsWith("<"));
		Press("space");
		Assert.Contains("Health: 100", Engine.gui);
	}

	[Fact]
	public void HudShowsTheRunAndBossHealthOnLevelSixOnly()
	{
		Load.pilotName = "Ace";
		Open("Play");
		Assert.Equal(new[] { "Health: 100", "Score: 0", "Shield: 3", "Shots: 0", "Missed: 0", "Level: 1", "Pilot: Ace" }, Engine.gui);
		GameController.levelsPlayed = 6;
		Open("Play");
		Assert.Equal("Boss Health: 100", Engine.gui.Last());
	}

	[Fact]
	public void ShipMovesTenUnitsASecondAndStaysOneUnitInsideTheEdges()
	{
		Open("Play");
		Engine.horizontal = 1;
		Run(1);
		// 50 frames at axis 1 move the ship 10 units; 6 s at −1 would carry it past the left edge,
		// so it is expected to stop one unit inside.
		Assert.Equal(10, Ship.position.x, 1);
		Engine.horizontal = -1;
		Run(6);
		Engine.horizontal = 0;
		Engine.Frame();
		Assert.Equal(BordersCalculator.leftmost + 1, Ship.position.x, 3);
	}

	[Fact]
	public void LaserScoresOnAnAlienAndIsCountedOrRemovedWhenItMisses()
	{
		Open("Play");
		Transform alien = Tagged("enemy").OrderBy(o => o.transform.position.y).First().transform;
		// The ship is placed 1.5 below the lowest alien, so the laser hits within 10 frames. From
		// x −25 the next shot meets nothing and, 75 frames on, is gone and counted in Missed.
		Ship.position = new Vector3(alien.position.x, alien.position.y - 1.5f, 0);
		Press("space");
		Run(0.2f);
		Assert.Equal(1, GameController.score);
		Assert.Equal(14, Tagged("enemy").Count);
		Assert.DoesNotContain(alien.gameObject, Engine.objects);
		Assert.Empty(Tagged("playerLaser"));
		Assert.NotNull(Named("explosion"));
		Ship.position = new Vector3(-25, -15, 0);
		Press("space");
		Assert.Single(Tagged("playerLaser"));
		Run(1.5f);
		Assert.Empty(Tagged("playerLaser"));
		Assert.Equal(new[] { "Score: 1", "Shield: 3", "Shots: 2", "Missed: 1" }, Engine.gui.Skip(1).Take(4));
	}

	[Fact]
	public void SwarmPatrolsCarryingItsAliensAndStepsDownFiveTimes()
	{
		Open("Play");
		Transform swarm = Named("swarm").transform;
		Transform alien = Tagged("enemy").Last().transform;
		Assert.Equal(15, Tagged("enemy").Count);
		float offset = alien.position.x - swarm.position.x;
		// y is expected to go from 15 to 14 by 10.2 s and to 10 by 65.2 s: five one-unit steps.
		Run(4);
		Assert.InRange(swarm.position.x, 13, 15);
		Assert.Equal(offset, alien.position.x - swarm.position.x, 3);
		Assert.Equal(15, swarm.position.y);
		Run(6.2f);
		Assert.Equal(14, swarm.position.y);
		Run(55);
		Assert.Equal(10, swarm.position.y);
	}

	[Fact]
	public void AliensFireLasersThatCostTheShipOneHealth()
	{
		Open("Play");
		// The ship waits out at x −25 so that only the chosen laser, put 3 units above it, hits
		// it: health 100 → 99.
		Ship.position = new Vector3(-25, -15, 0);
		Run(0.9f);
		Assert.Empty(Tagged("alienlaser"));
		GameObject laser = LowestAlienLaser();
		Ship.position = laser.transform.position - new Vector3(0, 3, 0);
		Until(() => !Engine.objects.Contains(laser), 0.3f);
		Assert.Equal(99, GameController.playerHealth);
		Assert.DoesNotContain(laser, Engine.objects);
		Assert.NotNull(Named("explosion"));
	}

	[Fact]
	public void ShieldFollowsTheShipAbsorbsALaserAndGoesAtZero()
	{
		ShieldController.shieldHealth = 1;
		Open("Play");
		Press("s");
		Assert.Null(Named("shield"));
		ShieldController.shieldHealth = 3;
		Open("Play");
		Ship.position = new Vector3(-25, -15, 0);
		Press("s");
		Transform shield = Named("shield").transform;
		GameObject laser = LowestAlienLaser();
		Ship.position = laser.transform.position - new Vector3(0, 5, 0);
		// This frame lets the shield follow the ship's new x before the laser arrives.
		Engine.Frame();
		Assert.Equal(Ship.position.x, shield.position.x, 3);
		Until(() => !Engine.objects.Contains(laser), 0.3f);
		Assert.Equal(2, ShieldController.shieldHealth);
		Assert.Equal(101, GameController.playerHealth);
		Assert.DoesNotContain(laser, Engine.objects);
		ShieldController.shieldHealth = 0;
		Engine.Frame();
		Assert.Null(Named("shield"));
	}

	[Fact]
	public void CarrierDropsSixPowerUpsThatGiveShieldOrHealth()
	{
		Open("Play");
		Ship.position = new Vector3(-25, -15, 0);
		float start = Time.time;
		var drops = new List<GameObject>();
		// Collects each new power-up every frame, so drops that are later caught or destroyed
		// still count.
		void FrameNotingDrops()
		{
			Engine.Frame();
			drops.AddRange(Engine.objects.FindAll(o => o.name == "power-up" && !drops.Contains(o)));
		}
		GameObject Catch(float percentDrop)
		{
			int count = drops.Count;
			while (drops.Count == count)
				FrameNotingDrops();
			// Set before the drop reaches the ship, which waits at y 17 under it for 20 frames.
			// The asserts expect 100 to add three shield (3 → 6) and 0 to add ten health (100 →
			// 110).
			drops[count].GetComponent<PowerUpDropController>().percentDrop = percentDrop;
			Ship.position = new Vector3(drops[count].transform.position.x, 17, 0);
			for (int frame = 0; frame < 20; frame++)
				FrameNotingDrops();
			return drops[count];
		}
		// 200 frames are 4 s.
		for (int frame = 0; frame < 200; frame++)
			FrameNotingDrops();
		Assert.InRange(Named("power-up carrier").transform.position.x, 13, 15);
		Assert.DoesNotContain(Catch(100), Engine.objects);
		Assert.Equal(6, ShieldController.shieldHealth);
		Assert.DoesNotContain(Catch(0), Engine.objects);
		Assert.Equal(110, GameController.playerHealth);
		Ship.position = new Vector3(-25, -15, 0);
		while (Time.time - start < 64)
			FrameNotingDrops();
		Assert.Equal(6, drops.Count);
		Assert.Null(Named("power-up"));
	}

	[Fact]
	public void ClearingAWaveRaisesTheLevelAndTheBackgroundTakesItsMaterial()
	{
		Open("Play");
		foreach (GameObject alien in Tagged("enemy"))
			Object.Destroy(alien);
		Until(() => Engine.gui.Contains("Controls"), 1);
		Assert.Contains("Level: 2", Engine.gui);
		Press("space");
		Assert.Equal(20, Tagged("enemy").Count);
		Transform background = Named("background").transform;
		Assert.Equal("level 2", background.gameObject.GetComponent<Renderer>().sharedMaterial.name);
		Run(5);
		// The background is expected 10 units lower after 5 s, 1 → −9, and back within a unit of 0
		// after 5.5 s more.
		Assert.Equal(-9, background.position.y, 0);
		Run(5.5f);
		Assert.InRange(background.position.y, -1, 1);
	}

	[Fact]
	public void BossOnLevelSixPatrolsFiresStepsDownAndItsDeathIsAWin()
	{
		GameController.levelsPlayed = 6;
		Open("Play");
		Transform boss = GameObject.FindWithTag("boss").transform;
		Assert.Empty(Tagged("enemy"));
		// 5.1 s take the boss down one unit, 12 → 11; each hit costs it 2 health, 100 → 98.
		Run(5.1f);
		Assert.Equal(11, boss.position.y);
		Assert.InRange(boss.position.x, 7, 11);
		Assert.NotEmpty(Tagged("alienlaser"));
		Ship.position = boss.position - new Vector3(0, 5, 0);
		Press("space");
		Run(0.3f);
		Assert.Equal(98, GameController.bossHealth);
		GameController.bossHealth = 2;
		Ship.position = boss.position - new Vector3(0, 5, 0);
		Press("space");
		Until(() => GameObject.FindWithTag("boss") == null, 0.3f);
		Assert.Null(GameObject.FindWithTag("boss"));
		Assert.Contains("Boss Health: 0", Engine.gui);
		Assert.InRange(Until(() => Engine.gui.Contains("You WIN!"), 6), 5, 5.1);
		Assert.Equal(1, GameController.levelsPlayed);
		Assert.Equal(100, GameController.bossHealth);
	}

	[Fact]
	public void LossOnLevelOneShowsAtOnceAndRetryStartsAFreshRun()
	{
		GameController.score = 5;
		ShieldController.shieldHealth = 1;
		Open("Play");
		// Zero health sends the next Step straight to the end screen. The score of 5 and shield of
		// 1 set above are gone after Retry.
		GameController.playerHealth = 0;
		Step();
		Assert.Contains("You Lost", Engine.gui);
		Click("Retry");
		Assert.Equal(new[] { "Health: 100", "Score: 0", "Shield: 3", "Shots: 0", "Missed: 0", "Level: 1" }, Engine.gui.Take(6));
	}

	[Fact]
	public void LossOnLevelSixShowsAtOnceAndMainMenuLeavesTheEndScreen()
	{
		GameController.levelsPlayed = 6;
		Open("Play");
		GameController.playerHealth = 0;
		Step();
		Assert.Contains("You Lost", Engine.gui);
		Assert.Equal(1, GameController.levelsPlayed);
		Click("Main Menu");
		Assert.Contains("Main menu", Engine.gui);
	}

	[Fact]
	public void ExplosionStepsThroughItsSheetAndStartsOver()
	{
		Open("Play");
		Rigidbody bomb = Ship.gameObject.GetComponent<PlayerController>().playerLaser.gameObject.GetComponent<LaserController>().bomb;
		Renderer renderer = Object.Instantiate(bomb).renderer;
		var offsets = new List<float>();
		for (int frame = 0; frame < 240; frame++)
		{
			Engine.Frame();
			offsets.Add(renderer.sharedMaterial.GetTextureOffset("_MainTex").x);
		}
		// Each change is expected to add 1/24 to the offset or wrap to 0 past 0.95. 47 to 49
		// changes in 240 frames is about one every 5 frames, 0.1 s.
		int changes = 0;
		for (int i = 1; i < offsets.Count; i++)
			if (offsets[i] != offsets[i - 1])
			{
				changes++;
				Assert.Equal(offsets[i - 1] > 0.95f ? 0 : offsets[i - 1] + 1 / 24f, offsets[i], 4);
			}
		Assert.InRange(changes, 47, 49);
		Assert.Equal(24, offsets.Distinct().Count());
		Assert.Equal(1 / 24f, renderer.sharedMaterial.GetTextureScale("_MainTex").x, 4);
	}

	[Fact]
	public void EnableBordersMovesAnObjectPastOneEdgeToTheOpposite()
	{
		Open("Play");
		Transform alien = Tagged("enemy")[0].transform;
		// One unit past the left edge wraps to exactly rightmost, and one past the top to
		// bottommost.
		alien.position = new Vector3(BordersCalculator.leftmost - 1, 0, 0);
		BordersCalculator.EnableBorders(alien);
		Assert.Equal(BordersCalculator.rightmost, alien.position.x);
		alien.position = new Vector3(0, BordersCalculator.topmost + 1, 0);
		BordersCalculator.EnableBorders(alien);
		Assert.Equal(BordersCalculator.bottommost, alien.position.y);
	}
}
