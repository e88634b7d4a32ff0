/*
 * Drives the example scene through Game.Do as a player types lines, then checks positions, object
 * counts, HUD texts and player stats. xUnit makes a new instance for each test, so the constructor
 * rebuilds the scene through Engine.Load, and each test starts at frame 0 with no key held even
 * though Engine and Input are static. All and Find look only at Engine.objects, so prefabs and
 * removed objects never count. Clicks are screen pixels that the stub camera maps to world units,
 * 60 pixels to a unit around the camera at (0, 1).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job as a player types it, through the example's scene and the engine stand-in's frames
public class JobTests
{
	public JobTests() => Engine.Load(Game.Build);

	static void Type(params string[] lines)
	{
		// The line is the failure message, so a line Do can't read names itself.
		foreach (var line in lines) Assert.True(Game.Do(line), line);
	}

	static GameObject[] All(string name) => Engine.objects.Where(o => o.name == name).ToArray();
	static GameObject Find(string name) => All(name).FirstOrDefault();
	static Vector3 At(string name) => Find(name).transform.position;
	static string Shown(string name) => Find(name).GetComponent<Text>().text;
	static Stats PlayerStats => Find("Player").GetComponent<Stats>();

	[Fact]
	public void WalkLeftAndRight()
	{
		Type("hold d 10");
		// Ten frames are 0.2 s of deltaTime, which at playerSpeed 5 is the 1 unit checked here.
		Assert.Equal(1f, At("Player").x, 3);
		Type("hold leftarrow 10");
		Assert.Equal(0f, At("Player").x, 3);
	}

	[Fact]
	public void JumpPackFliesUp()
	{
		Type("hold space 10");
		Assert.Equal(1f, At("Player").y, 3);
	}

	[Fact]
	public void WellSizeFollowsTheWheelBetweenItsBoundsAndItsCostFollowsTheSize()
	{
		var wellInfo = Find("Player").GetComponent<WellInfo>();
		Type("scroll up", "scroll up", "scroll up", "wait 1");
		Assert.Equal("2.5", Shown("WellSizeText"));
		Assert.Equal(1, wellInfo.wellCost);
		Type("scroll up", "wait 1");
		Assert.Equal(2, wellInfo.wellCost);
		Type(Enumerable.Repeat("scroll up", 10).ToArray());
		Assert.Equal("5", Shown("WellSizeText"));
		Type(Enumerable.Repeat("scroll down", 20).ToArray());
		Assert.Equal("0.5", Shown("WellSizeText"));
		// a notch in a frame without a fixed step counts too
		Type("press escape", "scroll up", "press escape");
		Assert.Equal("1", Shown("WellSizeText"));
	}

	[Fact]
	public void ToolOneAndAClickOnThePlaneMakeAGravityWellThere()
	{
		// 700, 480 is 300 and 180 pixels from the centre, 5 and 3 units, which added to the
		// camera's (0, 1) gives (5, 4).
		Type("press alpha1", "click 700 480");
		var well = Find("GravityWell(Clone)");
		Assert.Equal(5f, well.transform.position.x, 3);
		Assert.Equal(4f, well.transform.position.y, 3);
		Assert.Equal(1f, well.transform.localScale.x, 3);
	}

	[Fact]
	public void ToolTwoAndAClickMakeARepellingWell()
	{
		Type("press alpha2", "click 700 480");
		Assert.Single(All("GravityRepellingWell(Clone)"));
		Assert.Empty(All("GravityWell(Clone)"));
		// a tool picked in a frame without a fixed step holds; a click while paused makes no well
		Type("press escape", "press alpha1", "click 100 480", "press escape", "click 100 480");
		Assert.Single(All("GravityWell(Clone)"));
	}

	[Theory]
	[InlineData("alpha1", "GravityWell(Clone)")]
	[InlineData("alpha2", "GravityRepellingWell(Clone)")]
	public void AWellIsFreeUpToCostOneElsePaidInMatterAndOnlyThePlaneTakesIt(string tool, string well)
	{
		// the player, a matter piece, an enemy
		Type("press " + tool, "click 400 240", "click 400 390", "click 640 240");
		Assert.Empty(All(well));
		Type("scroll up", "scroll up", "scroll up", "scroll up", "wait 1", "click 700 480");
		Assert.Empty(All(well));
		Assert.Equal(0, PlayerStats.matter);
		PlayerStats.matter = 3;
		Type("click 700 480");
		Assert.Single(All(well));
		Assert.Equal(1, PlayerStats.matter);
		Type("scroll down", "scroll down", "wait 1", "click 100 480");
		Assert.Equal(2, All(well).Length);
		Assert.Equal(1, PlayerStats.matter);
	}

	[Fact]
	public void AGravityWellPullsAbsorbsGrowsShrinksAndVanishes()
	{
		var matter = All("Matter").First(o => o.transform.position.x < -2);
		// 250 390 is (-2.5, 2.5), one unit above this matter piece at (-2.5, 1.5).
		Type("press alpha1", "click 250 390", "wait 5");
		var well = Find("GravityWell(Clone)");
		Assert.True(matter.transform.position.y > 1.5f);
		Type("wait 20");
		// Object's == counts a destroyed object as null, so this holds once the matter is removed.
		Assert.True(matter == null);
		Assert.True(well.transform.localScale.x > 1 - 0.26f + 0.1f);
		Type("wait 150");
		Assert.True(well == null);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(3, 1)]
	public void AGravityWellAbsorbsOnlyWhatIsSmallEnough(int notches, int enemiesLeft)
	{
		// 730 240 is (5.5, 0), 1.5 units right of the enemy that starts at x 4.
		Type(Enumerable.Repeat("scroll up", notches).Concat(new[] { "press alpha1", "click 730 240", "wait 30" }).ToArray());
		Assert.Equal(enemiesLeft, All("Enemy").Length);
		Assert.Empty(All("Matter(Clone)"));
	}

	[Fact]
	public void ARepellingWellPushesAwayShrinksAndVanishesAfterAHundredFrames()
	{
		var matter = All("Matter").First(o => o.transform.position.x < -2);
		Type("press alpha2", "click 250 390", "wait 10");
		var well = Find("GravityRepellingWell(Clone)");
		Assert.True(matter.transform.position.y < 1.5f);
		Assert.Equal(0.9f, well.transform.localScale.x, 3);
		Type("wait 90");
		Assert.True(well != null);
		Type("wait 1");
		Assert.True(well == null);
	}

	[Fact]
	public void EnemiesPatrolAndTurnBackAtAWall()
	{
		// Find returns the enemy made first, the one at x 4; box and wall are each a unit wide, so
		// they meet once its centre passes x 7.
		var enemy = Find("Enemy");
		Type("wait 77");
		float x = enemy.transform.position.x;
		Assert.True(x > 6.9f);
		Type("wait 10");
		Assert.True(enemy.transform.position.x < x);
	}

	[Fact]
	public void AnEnemyWalkingIntoThePlayerCostsTouchDamage()
	{
		Type("wait 110");
		Assert.Equal("9", Shown("HealthText"));
	}

	[Fact]
	public void AnEnemyFlungIntoThePlayerCostsCollisionDamage()
	{
		// it hits at 9 a second: 9 - 4 over the threshold, and 1 for the touch
		Type("press alpha2", "click 700 240", "wait 45");
		Assert.Equal("4", Shown("HealthText"));
	}

	[Fact]
	public void ABodyAtNoHealthDropsItsMatterAndIsDestroyed()
	{
		Type("press alpha2", "click 700 240");
		// Waits a frame at a time, at most 100, until one of the two enemies is gone.
		for (int i = 0; i < 100 && All("Enemy").Length == 2; i++) Type("wait 1");
		Assert.Single(All("Enemy"));
		// Two copies, as many as the enemy's matter count of 2.
		Assert.Equal(2, All("Matter(Clone)").Length);

		var camera = At("Main Camera");
		PlayerStats.health = 0;
		Type("wait 2");
		Assert.Empty(All("Player"));
		Assert.Equal(camera, At("Main Camera"));
	}

	[Fact]
	public void MatterNearThePlayerIsDrawnInAndCollected()
	{
		// Ten frames of jump pack put the player 1.5 below the matter at (0, 2.5), inside
		// atractRadius 2.
		Type("hold space 10", "wait 30");
		Assert.Equal(1, PlayerStats.matter);
		Assert.Single(All("Matter"));
	}

	[Fact]
	public void TheHudShowsHealthAndMatter()
	{
		Type("wait 1");
		Assert.Equal("10", Shown("HealthText"));
		Assert.Equal("0", Shown("MatterText"));
		PlayerStats.health = 7;
		PlayerStats.matter = 2;
		Type("wait 1");
		Assert.Equal("7", Shown("HealthText"));
		Assert.Equal("2", Shown("MatterText"));
	}

	[Fact]
	public void TheCameraFollowsThePlayer()
	{
		Type("hold d 10", "hold space 10");
		Assert.Equal(new Vector3(1, 2, -10), At("Main Camera"));
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		// With timeScale 0 no FixedUpdate or physics step runs, and the held key leaves the player
		// at x 0.
		Type("press escape", "hold d 10");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find("AreaControls").activeSelf);
		Assert.Equal(0f, At("Player").x, 3);
		Type("press escape", "hold d 10");
		Assert.False(Find("AreaControls").activeSelf);
		Assert.Equal(1f, At("Player").x, 3);
	}

	[Fact]
	public void AreaControlsRestartTeleportAndSpawnWhilePaused()
	{
		var dropdown = Find("AreaControls").GetComponent<Dropdown>();
		// The controls are still hidden, so choose finds no AreaControls and the player stays put.
		Type("wait 1", "choose 2");
		Assert.Equal(0f, At("Player").x, 3);
		Type("press escape", "choose 2");
		Assert.Equal(At("TeleporterA"), At("Player"));
		Type("choose 3", "choose 4");
		Assert.Equal(At("TeleporterB"), At("Player"));
		Assert.Equal(0, dropdown.value);
		Type("choose 5");
		var spawned = All("Enemy(Clone)");
		Assert.Equal(All("Spawner").Select(s => s.transform.position), spawned.Select(e => e.transform.position));
		Type("press escape", "wait 10");
		// A spawned enemy starts at x -3 and at speed 2 covers 0.4 in ten frames of 0.02 s.
		Assert.Equal(-2.6f, spawned[0].transform.position.x, 3);

		PlayerStats.health = 3;
		// Health back at 10 and the clones gone show the scene built anew by Game.Build.
		Type("press escape", "choose 1");
		Assert.Equal(new Vector3(), At("Player"));
		Assert.Equal(10, PlayerStats.health);
		Assert.Empty(All("Enemy(Clone)"));
		Assert.Equal(new[] { 4f, -5f }, All("Enemy").Select(e => e.transform.position.x));
		Assert.Equal(2, All("Matter").Length);
	}
}
