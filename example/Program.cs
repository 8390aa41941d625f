// The host's part, which Unity would play: builds the game's one scene (engine scenes are not written, so this
// stands for it, with blank placeholder sprites) and drives the engine stand-in's frame loop from typed commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene {
	static Sprite[] digits = new Sprite[10];

	static GameObject Make (string name, GameObject parent, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	static SpriteRenderer Show (GameObject g, string sprite) {
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(sprite);
		return r;
	}

	static Collider2D Box (GameObject g, float width, float height) {
		Collider2D c = g.AddComponent<Collider2D>();
		c.size = new Vector2(width, height);
		return c;
	}

	static GameObject Button (string name, GameObject parent, float x, float y) {
		GameObject g = Make(name, parent, x, y);
		Show(g, name);
		Box(g, 0.8f, 0.8f).isTrigger = true;
		return g;
	}

	// Three digits, "N-1" on the left, each a sprite and a NumberScript.
	static void Digits (GameObject display) {
		for (int i = 1; i <= 3; i++) {
			GameObject n = Make("N-" + i, display, 0.8f * (i - 1), 0f);
			Show(n, "0");
			n.AddComponent<NumberScript>().numberSprite = digits;
		}
	}

	static void VolumeIcons (GameObject parent) {
		GameObject icons = Make("VolumeIcon", parent, 0f, -3.6f);
		foreach (string name in new string[] { "VOL1-on", "VOL1-off", "VOL2-on", "VOL2-off" }) Button(name, icons, name.StartsWith("VOL1") ? -1f : 1f, 0f);
		icons.AddComponent<VolumeIcon>();
	}

	static GameObject Bird (string name, string head) {
		GameObject bird = Make(name, null, 0f, 0f);
		bird.tag = "AngryBirds";
		Show(bird, "bird");
		Show(Make("head", bird, 0f, 0.2f), head);
		for (int i = 0; i < 5; i++) bird.AddComponent<AudioSource>();
		bird.AddComponent<Rigidbody2D>();
		Box(bird, 0.6f, 0.6f);
		bird.AddComponent<BirdsMove>().damagedEnemy = new Sprite(head + "-hit");
		return Host.Prefab(bird);
	}

	/// <summary>The level's builder: the objects that the scripts look up by name, with their components.</summary>
	public static void Build () {
		for (int d = 0; d < 10; d++) digits[d] = new Sprite(d.ToString());
		GameObject camera = Make("Main Camera", null, 3.2f, 6.4f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraAspectRatio>();
		Make("MainScript", null, 0f, 0f).AddComponent<MainScript>();
		Make("Score", null, 0f, 0f).AddComponent<Score>();
		GameObject score = Make("ScoreDisplay", null, 2.4f, 10.4f);
		Digits(score);
		score.AddComponent<Score2>();

		GameObject endMenu = Make("EndMenu", null, 15.2f, 6.4f);
		endMenu.AddComponent<EndMenuController>();
		Button("Back1", endMenu, -1f, -1.5f);
		Button("facebook", endMenu, 1f, -1.5f);
		Show(Make("TapToRestart", endMenu, 0f, -2.5f), "TapToRestart");
		GameObject best = Make("BestScore", endMenu, -0.8f, 1.5f);
		Digits(best);
		best.AddComponent<Score3>();
		VolumeIcons(endMenu);

		GameObject startMenu = Make("StartMenu", null, 30.2f, 6.4f);
		Button("BackHome", startMenu, 0f, -1.5f);
		VolumeIcons(startMenu);

		GameObject intro = Make("FirstTimeFlow", null, 3.2f, 6.4f);
		intro.AddComponent<FirstTimeFlow>();
		GameObject box = Make("Box", intro, 0f, 2f);
		Show(box, "Box");
		box.AddComponent<Rigidbody2D>().gravityScale = 0.2f;
		Button("BackFTF", intro, 0f, -3f);

		// Templates that the scripts copy, hidden above the view.
		Show(Make("pooFTF", null, 0f, 20f), "poo").enabled = false;
		for (int i = 1; i <= 3; i++) {
			GameObject poo = Make("pooBird" + i, null, i, 20f);
			poo.tag = "Poo";
			Show(poo, "pooBird" + i).enabled = false;
			Box(poo, 0.2f, 0.2f);
			poo.AddComponent<PooFalling>();
		}

		Spawner spawner = Make("Spawner", null, -0.5f, 3.5f).AddComponent<Spawner>();
		spawner.spawnDelay = 1f;
		spawner.spawnTime = 0.5f;
		spawner.enemies = new GameObject[] { Bird("bird1", "8a"), Bird("bird2", "5a"), Bird("bird3", "3a") };

		// Flappy stands left of the birds' drop at x 5.38, under the column at x 5 where a missed poo falls again.
		GameObject flappy = Make("Flappy", null, 5f, 2.7f);
		flappy.tag = "Player";
		Show(flappy, "Flappy");
		flappy.AddComponent<Animator>();
		Box(flappy, 0.4f, 0.4f);
		flappy.AddComponent<Rigidbody2D>().gravityScale = 0f;
		Show(Make("poo", null, 5f, 3.05f), "poo");

		for (int i = 1; i <= 3; i++) {
			GameObject cloud = Make("cloud" + i, null, 0f, 0f);
			Show(cloud, "cloud");
			cloud.AddComponent<Rigidbody2D>().gravityScale = 0f;
			cloud.AddComponent<cloudMove>();
		}

		GameObject sounds = Make("Sounds", null, 0f, 0f);
		Make("AudioLosing", sounds, 0f, 0f).AddComponent<AudioSource>();
		Make("BackAudio", sounds, 0f, 0f).AddComponent<AudioSource>();
		sounds.AddComponent<muteControll>();

		GameObject ads = Make("AdObject-Main", null, 0f, 0f);
		ads.AddComponent<adBannerController>();
		ads.AddComponent<RevMobSampleAppCSharp>();
		ads.AddComponent<CBUIManager2>();
		ads.AddComponent<iAdBannerAd>();
		ads.AddComponent<iAdBanner>();
		Make("FlurryAdListener", null, 0f, 0f).AddComponent<FlurryAdListener>();
		// The ad scripts write debug text here.
		for (int i = 2; i <= 5; i++) Make("Score" + i, null, 0f, 0f).AddComponent<GUIText>();

		Button("PlayButton", null, 0.5f, 10.6f).AddComponent<PlayButton>();
	}
}

public static class Program {
	// Commands, one a line: "tap X Y" (screen pixels, origin at the bottom left), "wait S" (seconds of game
	// time), "look" (what the camera sees).
	public static void Main () {
		Host.Output = line => Console.WriteLine(Host.time.ToString("0.00", CultureInfo.InvariantCulture) + "  " + line);
		Host.Load(Scene.Build);
		string command;
		while ((command = Console.ReadLine()) != null) {
			string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0f, y = 0f;
			bool numbers = word.Length > 1 && Number(word[1], out x) && (word.Length < 3 || Number(word[2], out y));
			if (word.Length == 3 && word[0] == "tap" && numbers) {
				Host.Tap(x, y);
			} else if (word.Length == 2 && word[0] == "wait" && numbers) {
				Host.Run(x);
			} else if (word.Length == 1 && word[0] == "look") {
				Look();
			} else if (word.Length > 0) {
				Console.WriteLine("can't read: " + command);
			}
		}
	}

	static bool Number (string word, out float value) {
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The renderer's stand-in: each enabled sprite inside the camera's view.
	static void Look () {
		Camera camera = Camera.main;
		Vector3 low = camera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 high = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()) {
			Vector3 p = r.transform.position;
			if (r.enabled && p.x >= low.x && p.x <= high.x && p.y >= low.y && p.y <= high.y) Console.WriteLine("  look: " + r.name + " " + (r.sprite ? r.sprite.name : "-") + " " + p);
		}
	}
}
