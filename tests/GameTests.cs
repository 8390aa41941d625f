using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test for each thing the game does, then the rules they rest on. Each starts from cleared PlayerPrefs
/// and a fresh load of the example's scene, and drives the engine stand-in's loop as the example does.
/// </summary>
public class GameTests {
	List<string> log = new List<string>();

	public GameTests () {
		PlayerPrefs.DeleteAll();
		MainScript.isGame = false;
		adBannerController.vaghteBannereAya = false;
		RevMobSampleAppCSharp.canShowFullscreenAd = true;
		RevMobSampleAppCSharp.flurryIntersitialIsAvailable = RevMobSampleAppCSharp.revmobIntersitialIsAvailable = false;
		Host.Output = log.Add;
		Reload();
	}

	/// <summary>
	/// Loading only runs Awake and OnEnable; Start runs in the first step, so one 0.02 s step is
	/// taken to leave every script started.
	/// </summary>
	static void Reload () {
		Host.Load(Scene.Build);
		Host.Run(Host.step);
	}

	static GameObject Find (string name) { return GameObject.Find(name); }
	static void Near (float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }
	static void At (float x, float y, GameObject g) { Near(x, g.transform.position.x); Near(y, g.transform.position.y); }
	static int Count (string name) { return Object.FindObjectsOfType<SpriteRenderer>().Count(r => r.name == name); }
	int Logged (string line) { return log.Count(l => l == line); }

	static void EndMenu () {
		Find("EndMenu").GetComponent<EndMenuController>().itsEndGame();
		Host.Run(1);
	}

	/// <summary>
	/// Sets isGame only for 1.04 s, just past the spawnDelay of 1 set in Scene.Build, so that
	/// exactly one bird exists; Single throws on any other count.
	/// </summary>
	static BirdsMove Bird () {
		MainScript.isGame = true;
		Host.Run(1.04);
		MainScript.isGame = false;
		return Object.FindObjectsOfType<BirdsMove>().Single();
	}

	// A copy of the bird poo template, as a bird drops it.
	static GameObject Poo (float x, float y) {
		return (GameObject)Object.Instantiate(Find("pooBird1"), new Vector3(x, y, 0f), Quaternion.identity);
	}

	// The digit's sprite and its x in the display, or "-" when it is hidden.
	static string Digit (string display, string digit) {
		Transform n = Find(display).transform.Find(digit);
		SpriteRenderer r = n.GetComponent<SpriteRenderer>();
		return r.enabled ? r.sprite.name + "@" + n.localPosition.x.ToString("0.0") : "-";
	}

	static string[] Icons (string on, string off) {
		Transform icons = Find("EndMenu").transform.Find("VolumeIcon");
		return new string[] { on, off }.Where(n => icons.Find(n).renderer.enabled && icons.Find(n).collider2D.enabled).ToArray();
	}

	string[] Banners () { return log.Where(l => l.StartsWith("comanyI : ")).ToArray(); }

	[Fact]
	public void CameraFitsTheScreen () {
		// With half-height 4.8 on the 640 by 960 screen, the half-width is 4.8 × 640 / 960 = 3.2.
		// The camera at 3.2, 6.4 therefore sees x 0 to 6.4 and y 1.6 to 11.2, and a tap at pixel
		// px, py lands at world px/100, 1.6 + py/100.
		Near(4.8f, Camera.main.orthographicSize);
	}

	[Fact]
	public void IntroPooRain () {
		// Pixel 320, 180 is world 3.2, 3.4, which is BackFTF at 0, -3 under FirstTimeFlow at 3.2,
		// 6.4.
		Host.Tap(320, 180);
		Host.Run(0.3);
		Assert.Equal(1, Count("pooFTF(Clone)"));
		Near(12f, Find("pooFTF(Clone)").transform.position.y);
		Host.Run(0.3);
		Assert.Equal(2, Count("pooFTF(Clone)"));
		Host.Run(6);
		At(3.2f, 6.4f, Find("StartMenu"));
		Assert.True(adBannerController.vaghteBannereAya);
		Assert.Null(Find("FirstTimeFlow"));
	}

	[Fact]
	public void StartARound () {
		Find("EndMenu").GetComponent<EndMenuController>().itsStartGame();
		// Pixel 320, 330 is world 3.2, 4.9, which is BackHome at 0, -1.5 once the start menu sits
		// at 3.2, 6.4; the round is expected to begin only some steps after the tap.
		Host.Tap(320, 330);
		At(30.2f, 6.4f, Find("StartMenu"));
		Assert.False(MainScript.isGame);
		Host.Run(0.1);
		Assert.True(MainScript.isGame);
	}

	[Fact]
	public void BirdsSpawnInOrder () {
		GameObject[] enemies = Find("Spawner").GetComponent<Spawner>().enemies;
		// Spawner raises birdNumber before reading it and wraps after 1000, so 999 leads to index
		// 1000, then 1001, then 1. birdsOrder holds 1 to the number of kinds, hence the minus one
		// when indexing enemies.
		MainScript.birdNumber = 999;
		MainScript.isGame = true;
		Host.Run(1.04);
		BirdsMove first = Object.FindObjectsOfType<BirdsMove>().Single();
		Assert.Equal(enemies[MainScript.birdsOrder[1000] - 1].name + "(Clone)", first.name);
		Host.Run(1);
		Assert.Single(Object.FindObjectsOfType<BirdsMove>());
		first.transform.position = new Vector3(1.2f, 3.5f, 0f);
		Host.Run(0.5);
		BirdsMove[] birds = Object.FindObjectsOfType<BirdsMove>();
		Assert.Equal(2, birds.Length);
		Assert.Equal(enemies[MainScript.birdsOrder[1001] - 1].name + "(Clone)", birds[1].name);
		Assert.Equal(1, MainScript.birdNumber);
		Object.Destroy(birds[1].gameObject);
		Host.Run(0.5);
		Assert.Equal(2, Object.FindObjectsOfType<BirdsMove>().Length);
	}

	[Fact]
	public void BirdsFly () {
		BirdsMove bird = Bird();
		// birdsSpeed holds 1 to 5, so the expected force is 13 to 21. For speed 3 the force is 17,
		// and one 0.02 s step of the stub's mass-1 physics gives a velocity of 17 × 0.02 = 0.34.
		Near(13f + 2f * (MainScript.birdsSpeed[MainScript.birdNumber] - 1), bird.force1.x);
		bird.transform.position = new Vector3(0f, bird.baseH - 0.1f, 0f);
		Host.Run(Host.step);
		Near(bird.force1.x * Host.step, bird.rigidbody2D.velocity.x);
		Near(0.2f, bird.sounds[4].volume);
		Assert.True(bird.sounds[4].isPlaying);
		// At x 16.1 the bird is destroyed within one step. A destroyed object's reference stays
		// set, so == null, which the stub answers true for destroyed objects, is used instead of
		// Assert.Null.
		bird.transform.position = new Vector3(16.1f, 3.5f, 0f);
		Host.Run(Host.step);
		Assert.True(bird == null);
	}

	[Theory]
	[InlineData("8a", "pooBird2", 5.38f)]
	[InlineData("5a", "pooBird3", 5.36f)]
	[InlineData("3a", "pooBird1", 5.38f)]
	public void BirdsDropPoo (string head, string template, float x) {
		BirdsMove bird = Bird();
		bird.transform.Find("head").GetComponent<SpriteRenderer>().sprite = new Sprite(head);
		bird.transform.position = new Vector3(5.7f, 3.5f, 0f);
		Host.Run(0.1);
		GameObject poo = Find(template + "(Clone)");
		Assert.Equal(1, Count("pooBird1(Clone)") + Count("pooBird2(Clone)") + Count("pooBird3(Clone)"));
		Near(x, poo.transform.position.x);
		Near(-3.5f, poo.rigidbody2D.velocity.y);
		Assert.True(bird.sounds[3].isPlaying);
		Assert.Equal(0, Score.score);
	}

	[Fact]
	public void HitABird () {
		BirdsMove bird = Bird();
		// The copy overlaps the bird, and the bird has a Rigidbody2D, so the stub's Physics sends
		// OnCollisionEnter2D to both objects.
		GameObject poo = Poo(bird.transform.position.x, bird.transform.position.y);
		Host.Run(Host.step);
		Assert.True(bird.sounds[0].isPlaying);
		Assert.True(Find("Flappy").GetComponent<Animator>().GetBool("isHappy"));
		Assert.True(poo == null);
		Assert.Equal(1, Score.score);
		Assert.Equal(0, bird.HP);
		Host.Run(Host.step);
		Assert.Same(bird.damagedEnemy, bird.transform.Find("head").GetComponent<SpriteRenderer>().sprite);
		Poo(bird.transform.position.x, bird.transform.position.y);
		Host.Run(Host.step);
		Assert.True(bird.sounds[1].isPlaying);
		Assert.Equal(1, Score.score);
	}

	[Fact]
	public void PooHitsThePlayer () {
		MainScript.isGame = true;
		Score.score = 2;
		// Flappy's 0.4 box at 5, 2.7 overlaps a 0.2 poo placed on it, since the gap of 0 is within
		// (0.4 + 0.2) / 2 = 0.3.
		Poo(5f, 2.7f);
		Host.Run(Host.step);
		Assert.True(Find("AudioLosing").audio.isPlaying);
		Assert.True(MainScript.isEnd);
		Assert.False(MainScript.isGame);
		Near(50f, Find("Flappy").rigidbody2D.angularVelocity);
		Near(0.005f, Find("Flappy").rigidbody2D.gravityScale);
		Assert.False(Find("poo").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
		Host.Run(1);
		At(3.2f, 6.4f, Find("EndMenu"));
	}

	[Fact]
	public void ScoreDisplays () {
		PlayerPrefs.SetInt("BestScore", 42);
		Reload();
		Host.Run(Host.step);
		Assert.Equal(42, Score.bestScore);
		Assert.Equal(new[] { "-", "4@0.0", "2@0.8" }, new[] { Digit("BestScore", "N-1"), Digit("BestScore", "N-2"), Digit("BestScore", "N-3") });
	}

	[Fact]
	public void EndMenuAndRestart () {
		SpriteRenderer prompt = Find("TapToRestart").GetComponent<SpriteRenderer>();
		// The prompt blinks each second, so each check compares with the state it started in
		// rather than a fixed value.
		bool shown = prompt.enabled;
		Host.Run(1);
		Assert.Equal(!shown, prompt.enabled);
		Host.Run(1);
		Assert.Equal(shown, prompt.enabled);
		EndMenu();
		GameObject menu = Find("EndMenu");
		// Pixel 220, 330 is world 2.2, 4.9, the Back1 button. The reload that follows builds a new
		// EndMenu, back at its built place of 15.2, 6.4.
		Host.Tap(220, 330);
		Assert.Contains("comanyII : 2", log);
		Assert.NotSame(menu, Find("EndMenu"));
		At(15.2f, 6.4f, Find("EndMenu"));
	}

	[Fact]
	public void SoundSettings () {
		EndMenu();
		// Pixel 220, 120 is world 2.2, 2.8, which is VOL1 at -1 under VolumeIcon at 0, -3.6. The
		// extra step lets the icons and the volumes follow the change.
		Host.Tap(220, 120);
		Host.Run(Host.step);
		Assert.False(MainScript.volume1isOn);
		Assert.Equal(0, PlayerPrefs.GetInt("volume1isOn", 1));
		Assert.Equal(new[] { "VOL1-off" }, Icons("VOL1-on", "VOL1-off"));
		Assert.Equal(0f, Find("AudioLosing").audio.volume);
		Assert.Equal(0f, Find("BackAudio").audio.volume);
		Reload();
		Assert.False(MainScript.volume1isOn);
	}

	[Fact]
	public void Share () {
		EndMenu();
		Host.Tap(420, 330);
		Assert.Contains("ads: banner hidden", log);
		Assert.Contains(log, l => l.StartsWith("share: feed post link: https://www.game-studio.example name: ") && l.Contains(" caption: caption1 description: "));
	}

	[Fact]
	public void BannerRotation () {
		adBannerController.vaghteBannereAya = true;
		Host.Run(7);
		Assert.Equal(new[] { "comanyI : 4", "comanyI : 3", "comanyI : 4" }, Banners());
	}

	[Fact]
	public void FullScreenAd () {
		adBannerController ads = Find("AdObject-Main").GetComponent<adBannerController>();
		// Only RevMob is marked ready, and the stub's show call clears that flag, so the second
		// call finds no network ready and logs nothing more.
		RevMobSampleAppCSharp.revmobIntersitialIsAvailable = true;
		ads.showIntersitial();
		Assert.Equal("23", Find("Score3").guiText.text);
		Assert.Equal("canShowFullscreenAd : True", Find("Score4").guiText.text);
		Assert.Equal(1, Logged("ads: RevMob full-screen ad shown"));
		ads.showIntersitial();
		Assert.Equal(1, Logged("ads: RevMob full-screen ad shown"));
		Assert.DoesNotContain(log, l => l.Contains("interstitial shown"));
	}

	[Fact]
	public void FlurryInterstitialRelay () {
		// The delegates are called directly, so some script must have set them during the load, or
		// these calls throw; the stub's own failure would arrive only after 5 s.
		FlurryAdAgent.OnReceiveAdInterstitial();
		Assert.Equal("Fluryy 555: recieved", Find("Score5").guiText.text);
		Assert.True(RevMobSampleAppCSharp.flurryIntersitialIsAvailable);
		int asked = Logged("ads: Flurry interstitial asked for");
		FlurryAdAgent.OnFailedToReceiveAdInterstitial("none served");
		Assert.Equal("Fluryy 555 : failed", Find("Score5").guiText.text);
		Assert.Equal(asked + 1, Logged("ads: Flurry interstitial asked for"));
	}

	[Fact]
	public void Clouds () {
		cloudMove[] clouds = Object.FindObjectsOfType<cloudMove>();
		foreach (cloudMove c in clouds) {
			Assert.InRange(c.transform.position.x, -2.01f, 6.01f);
			Assert.InRange(c.transform.position.y, 5f, 12f);
			Assert.InRange(System.Math.Abs(c.rigidbody2D.velocity.x), 0.1f, 0.2f);
		}
		clouds[0].moveSpeed = 0.15f;
		clouds[0].transform.position = new Vector3(8.5f, 6f, 0f);
		Host.Run(1);
		Assert.True(clouds[0].transform.position.x < 8.4f);
		clouds[0].transform.position = new Vector3(-4.5f, 6f, 0f);
		Host.Run(1);
		Assert.True(clouds[0].transform.position.x > -4.4f);
	}

	[Fact]
	public void TapLog () {
		// Pixel 50, 900 is world 0.5, 10.6, the PlayButton. Pixel 600, 50 is world 6, 2.1, where
		// no box lies, so no further Hit line is expected.
		Host.Tap(50, 900);
		Assert.Equal(2, log.Count(l => l.StartsWith("mouse pos ")));
		Assert.Equal(2, log.Count(l => l.StartsWith("Hit PlayButton x")));
		Assert.Equal(1, Logged("MOUSEDOWN"));
		Host.Tap(600, 50);
		Assert.Equal(4, log.Count(l => l.StartsWith("mouse pos ")));
		Assert.Equal(2, log.Count(l => l.StartsWith("Hit ")));
	}

	// The rules and branches that those rest on.

	[Fact]
	public void ScoreShowsOneTwoOrThreeDigits () {
		string[] Shown () { return new[] { Digit("ScoreDisplay", "N-1"), Digit("ScoreDisplay", "N-2"), Digit("ScoreDisplay", "N-3") }; }
		Score.score = 347;
		Host.Run(0.04);
		Assert.Equal(new[] { "3@0.0", "4@0.8", "7@1.6" }, Shown());
		Score.score = 42;
		Host.Run(0.04);
		Assert.Equal(new[] { "-", "4@0.0", "2@0.8" }, Shown());
		Score.score = 7;
		Host.Run(0.04);
		Assert.Equal(new[] { "-", "-", "7@0.0" }, Shown());
	}

	[Fact]
	public void BestScoreIsSavedOnlyWhenBeaten () {
		Score.bestScore = 5;
		Score.score = 3;
		Find("EndMenu").GetComponent<EndMenuController>().itsEndGame();
		Assert.Equal(5, Score.bestScore);
		Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void HopVolumeRisesToXFiveThenFallsAndIsSilentAtHPZero () {
		BirdsMove bird = Bird();
		// Each hop puts the bird just under baseH at the given x. The expected volume rises from
		// 0.2 at x 0 to 0.55 at x 5, falls by 0.275 per unit to 0 at x 7, and is 0 whenever HP is
		// 0.
		float Hop (float x) {
			bird.transform.position = new Vector3(x, bird.baseH - 0.1f, 0f);
			Host.Run(Host.step);
			return bird.sounds[4].volume;
		}
		Near(0.55f, Hop(5f));
		Near(0.275f, Hop(6f));
		Near(0f, Hop(7f));
		bird.HP = 0;
		Near(0f, Hop(2f));
	}

	[Fact]
	public void BannerNetworkOneIsReplacedByTwo () {
		adBannerController ads = Find("AdObject-Main").GetComponent<adBannerController>();
		typeof(adBannerController).GetField("randomOrder1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ads, "134");
		adBannerController.vaghteBannereAya = true;
		Host.Run(7);
		Assert.Equal(new[] { "comanyI : 2", "comanyI : 4", "comanyI : 2" }, Banners());
	}

	[Fact]
	public void FullScreenAdTakesTheFirstReadyNetworkAndNoneWhenNotAllowed () {
		adBannerController ads = Find("AdObject-Main").GetComponent<adBannerController>();
		RevMobSampleAppCSharp.flurryIntersitialIsAvailable = RevMobSampleAppCSharp.revmobIntersitialIsAvailable = true;
		ads.showIntersitial();
		Assert.Equal(1, Logged("ads: Flurry interstitial shown"));
		Assert.True(RevMobSampleAppCSharp.revmobIntersitialIsAvailable);
		RevMobSampleAppCSharp.canShowFullscreenAd = false;
		ads.showIntersitial();
		Assert.Equal("canShowFullscreenAd : false", Find("Score4").guiText.text);
		Assert.Equal(0, Logged("ads: RevMob full-screen ad shown"));
	}

	[Fact]
	public void EachSoundToggleGoesBothWaysAndIsReadBack () {
		EndMenu();
		Host.Tap(220, 120);
		Host.Run(Host.step);
		Host.Tap(220, 120);
		Host.Tap(420, 120);
		Host.Run(Host.step);
		Assert.True(MainScript.volume1isOn);
		Assert.Equal(1, PlayerPrefs.GetInt("volume1isOn"));
		Assert.Equal(new[] { "VOL1-on" }, Icons("VOL1-on", "VOL1-off"));
		Near(0.8f, Find("AudioLosing").audio.volume);
		Near(0.7f, Find("BackAudio").audio.volume);
		Assert.False(MainScript.volume2isOn);
		Assert.Equal(new[] { "VOL2-off" }, Icons("VOL2-on", "VOL2-off"));
		Reload();
		Assert.True(MainScript.volume1isOn);
		Assert.False(MainScript.volume2isOn);
		EndMenu();
		Host.Tap(420, 120);
		Reload();
		Assert.True(MainScript.volume2isOn);
	}

	[Fact]
	public void PooOnThePlayerOutsideARoundEndsNoRound () {
		Poo(5f, 2.7f);
		Host.Run(1.02);
		Assert.True(MainScript.isEnd);
		Assert.DoesNotContain("End MAtch", log);
		At(15.2f, 6.4f, Find("EndMenu"));
	}

	[Fact]
	public void MissedPooFallsAgainAndTriggerPooIsDestroyedLow () {
		// The stub's Physics pairs only solid colliders, so what happens to the two trigger copies
		// comes from the poo's own script: the low one is gone after one step and the high one
		// stays. The solid copy at 5.38 misses Flappy and is expected back at 5, 10.
		GameObject missed = Poo(5.38f, 2.4f);
		GameObject low = Poo(1f, 0.4f);
		low.collider2D.isTrigger = true;
		GameObject high = Poo(2f, 2.4f);
		high.collider2D.isTrigger = true;
		Host.Run(Host.step);
		At(5f, 10f, missed);
		Assert.True(low == null);
		At(2f, 2.4f, high);
	}
}
