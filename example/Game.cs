// The host's part, what Unity and the scene file would do: builds the scene of ../shared/DESIGN.md in code,
// feeds the typed input lines to the engine stand-in (stubs/UnityEngine), runs the frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Game.Build is kept as the builder: SceneManager.LoadScene later calls it again at the end of a
// frame, so it has to make the whole scene from nothing.
Engine.Load(Game.Build);
for (string line; (line = Console.ReadLine()) != null;)
{
	// Blank lines and lines starting with # are skipped here, so Do never gets an empty word list,
	// which its read of w[0] needs.
	if (line.Trim() == "" || line.TrimStart().StartsWith("#")) continue;
	if (!Game.Do(line)) Console.WriteLine("can't read: " + line);
	Console.WriteLine(Game.Screen());
}

public static class Game
{
	public static void Build()
	{
		// Matter and Enemy first place their objects in the scene, and Prefab takes them out of
		// Engine.objects again, so these templates get no frames, no physics and no listing; only
		// copies made of them take part.
		var matter = Engine.Prefab(Matter(0, 0));
		var enemy = Engine.Prefab(Enemy(0, 0, matter));
		var gravityWell = Engine.Prefab(new GameObject("GravityWell"));
		Add<GravityPull>(gravityWell, g => { g.pullRadius = 3; g.pullForce = 1000; });
		var repellingWell = Engine.Prefab(new GameObject("GravityRepellingWell"));
		Add<GravityRepell>(repellingWell, g => { g.pushRadius = 3; g.pushForce = 1000; });

		Box(Place(new GameObject("GravityPlane"), 0, 0), 200, 200, 0.1f).isTrigger = true;

		var player = Place(new GameObject("Player") { tag = "Player" }, 0, 0);
		Box(player, 1, 1, 1);
		player.AddComponent<Rigidbody>();
		var stats = Add<Stats>(player, s => { s.health = 10; s.matterObj = matter; });
		var wellSizeText = new GameObject("WellSizeText").AddComponent<Text>();
		var wellInfo = Add<WellInfo>(player, w => w.wellSizeText = wellSizeText);
		// PlayerController is added before the set callback runs, so the two well creators added
		// inside it follow it in the player's component list and get their messages after it in
		// each frame.
		Add<PlayerController>(player, p =>
		{
			p.playerSpeed = 5;
			p.createGW = Add<CreateGravityWell>(player, c => { c.gravityWell = gravityWell; c.stats = stats; c.wellInfo = wellInfo; });
			p.createGRW = Add<CreateGravityRepellingWell>(player, c => { c.gravityRepellingWell = repellingWell; c.stats = stats; c.wellInfo = wellInfo; });
		});
		Add<JumpPack>(player, j => j.jumpPackPower = 5);
		Add<TakeDamage>(player, t => { t.stats = stats; t.touchDamage = 1; });
		Add<CollectMatter>(player, c => { c.matter = matter; c.stats = stats; });
		Add<AttractMatter>(player, a => { a.atractRadius = 2; a.atractForce = 500; a.Matter = matter; });
		Add<CollisionDamage>(player, c => { c.stats = stats; c.damageThreshold = 4; });
		// After the player, so that the camera's Update sees where the player walked this frame
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 1, -10);
		camera.AddComponent<Camera>().orthographicSize = 5;
		// With these offsets the tests expect the camera at (1, 2, -10) once the player stands at
		// (1, 1).
		Add<CameraFollowPlayer>(camera, c => { c.player = player.transform; c.offSet = -10; c.yOffset = 1; });

		// The walls' inner faces are at x -7.5 and 7.5, so a one-unit-wide box touches one once
		// its centre passes x 7 or -7.
		Box(Place(new GameObject("Wall"), -8, 0), 1, 20, 1);
		Box(Place(new GameObject("Wall"), 8, 0), 1, 20, 1);
		Enemy(4, 0, matter);
		Enemy(-5, 0, matter);
		Matter(0, 2.5f);
		Matter(-2.5f, 1.5f);
		var teleporterA = Place(new GameObject("TeleporterA"), -6, 3);
		var teleporterB = Place(new GameObject("TeleporterB"), 6, 3);
		var spawners = new List<GameObject> { Place(new GameObject("Spawner"), -3, 4), Place(new GameObject("Spawner"), 3, 4) };
		spawners.ForEach(s => Add<TempSpawner>(s, t => { t.enemy = enemy; t.spawner = s; }));

		// Each HUD text sits on its own object, so Screen prints it under that object's name.
		Add<UpdatePlayerHealth>(new GameObject("HealthText"), u => { u.healthText = u.gameObject.AddComponent<Text>(); u.stats = stats; });
		Add<UpdatePlayerMatter>(new GameObject("MatterText"), u => { u.matterText = u.gameObject.AddComponent<Text>(); u.stats = stats; });
		var areaControls = new GameObject("AreaControls");
		// While inactive, the area controls get no Start or Update, and FindObjectOfType skips
		// them, so Do's choose and Screen treat them as hidden.
		areaControls.SetActive(false);
		var dropdown = areaControls.AddComponent<Dropdown>();
		Add<AreaControls>(areaControls, a =>
		{
			a.dropDown = dropdown;
			a.player = player;
			a.teleporterA = teleporterA;
			a.teleporterB = teleporterB;
			a.spawners = spawners;
		});
		var pauseMenu = new GameObject("PauseMenu");
		var pause = pauseMenu.AddComponent<PauseGame>();
		Add<EnableControls>(pauseMenu, e => { e.dropdown = areaControls; e.pause = pause; });
	}

	/// <summary>
	/// A small trigger box with a body, so it moves under forces and meets other boxes through
	/// OnTriggerEnter, never OnCollisionEnter.
	/// </summary>
	static GameObject Matter(float x, float y)
	{
		var matter = Place(new GameObject("Matter") { tag = "Matter" }, x, y);
		Box(matter, 0.3f, 0.3f, 0.3f).isTrigger = true;
		matter.AddComponent<Rigidbody>();
		Add<GravityEffects>(matter, g => { g.isEffectedByGravity = true; g.objectSize = 0.3f; });
		return matter;
	}

	static GameObject Enemy(float x, float y, GameObject matter)
	{
		var enemy = Place(new GameObject("Enemy") { tag = "Enemy" }, x, y);
		Box(enemy, 1, 1, 1);
		enemy.AddComponent<Rigidbody>();
		Add<Movement>(enemy, m => m.speed = 2);
		var stats = Add<Stats>(enemy, s => { s.health = 3; s.matter = 2; s.matterObj = matter; });
		Add<GravityEffects>(enemy, g => { g.isEffectedByGravity = true; g.objectSize = 1; });
		Add<CollisionDamage>(enemy, c => { c.stats = stats; c.damageThreshold = 4; });
		return enemy;
	}

	static GameObject Place(GameObject o, float x, float y)
	{
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// The stub's boxes take their size from localScale, so the scale set here is also the
	/// collider's size.
	/// </summary>
	static Collider Box(GameObject o, float width, float height, float depth)
	{
		o.transform.localScale = new Vector3(width, height, depth);
		return o.AddComponent<BoxCollider>();
	}

	// Sets a script's public fields, as the inspector does
	static T Add<T>(GameObject o, Action<T> set) where T : Component
	{
		// set runs right after AddComponent and before any frame, so a script's Start already sees
		// the fields set here.
		var c = o.AddComponent<T>();
		set(c);
		return c;
	}

	// One typed line: hold KEY [N], press KEY, click X Y, scroll up|down, choose N, wait N
	public static bool Do(string line)
	{
		var w = line.Trim().ToLower().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int n = 1, y = 0;
		KeyCode key = 0;
		switch (w[0])
		{
			// press keeps n at 1 and takes exactly two words, while hold takes an optional frame
			// count; Enum.IsDefined turns away numbers such as "7", which Enum.TryParse would
			// accept.
			case "hold" or "press" when (w.Length == 2 || w[0] == "hold" && w.Length == 3 && int.TryParse(w[2], out n))
					&& Enum.TryParse(w[1], true, out key) && Enum.IsDefined(key):
				Input.held.Add(key);
				// The key is down only in the first frame, since EndFrame clears down after it,
				// and stays held for all n frames before it is let go, so "hold d 10" walks ten
				// frames.
				Input.down.Add(key);
				Frames(n);
				Input.held.Remove(key);
				return true;
			case "click" when w.Length == 3 && int.TryParse(w[1], out n) && int.TryParse(w[2], out y):
				// Pixels count from the screen centre (400, 300) at 1/60 unit each, since
				// orthographic size 5 spans the 600-pixel height with 10 units.
				Input.mousePosition = new Vector3(n, y, 0);
				Input.click = true;
				Frames(1);
				return true;
			case "scroll" when w.Length == 2 && (w[1] == "up" || w[1] == "down"):
				// One notch is 0.1 on the wheel axis, and EndFrame sets it back to 0 after the
				// frame.
				Input.scroll = w[1] == "up" ? 0.1f : -0.1f;
				Frames(1);
				return true;
			// The dropdown's value-changed event: only while it is shown and the value changes
			case "choose" when w.Length == 2 && int.TryParse(w[1], out n):
				var controls = Object.FindObjectOfType<AreaControls>();
				// Only active objects are searched, so nothing happens while the area controls are
				// hidden; the frame still runs either way.
				if (controls != null && controls.dropDown.value != n)
				{
					controls.dropDown.value = n;
					controls.DoAreaControlFromDropDownList();
				}
				Frames(1);
				return true;
			case "wait" when w.Length == 2 && int.TryParse(w[1], out n):
				Frames(n);
				return true;
		}
		return false;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	// The frame, the HUD texts, the area controls, the camera, and each object with a collider (but the plane) or a well
	public static string Screen()
	{
		var shown = Engine.objects.Where(o => o.activeSelf).ToList();
		var screen = $"frame {Time.frameCount}";
		foreach (var text in shown.Select(o => o.GetComponent<Text>()).Where(t => t != null))
			screen += $" | {text.gameObject.name}: {text.text}";
		screen += Object.FindObjectOfType<AreaControls>() != null ? " | area controls shown" : " | area controls hidden";
		// x and y get two decimals and z up to two, as in "0.00, 1.00, -10".
		screen += $"\n  camera {Position(Camera.main.transform.position)}, {Camera.main.transform.position.z:0.##}";
		foreach (var o in shown.Where(o => o.name != "GravityPlane"))
		{
			// A well is listed even with no collider, with its x scale as its size.
			bool well = o.GetComponent<GravityPull>() != null || o.GetComponent<GravityRepell>() != null;
			if (well || o.GetComponent<Collider>() != null)
				screen += $"\n  {o.name} {Position(o.transform.position)}" + (well ? $" scale {o.transform.localScale.x:0.00}" : "");
		}
		return screen;
	}

	static string Position(Vector3 p) => $"{p.x:0.00}, {p.y:0.00}";
}
