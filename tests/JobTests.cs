// One short test a job of ../shared/jobs.md, then the rules those jobs rest on; each goes through
// the scenes the start (example/) builds, driven as a user and the engine would.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through text commands given to Program.Run and through Host, which delivers
/// collisions, range entries and exits and scene loads. The tests then check the scene objects,
/// PlayerPrefs and console output that the scripts leave behind. Every test starts from Launch or a
/// helper built on it: NewGame starts play, PlayTo advances levels, and BossLevel repeats both
/// until the wanted boss is drawn. xUnit makes a new instance per test, so the constructor
/// registers the scenes and redirects the console afresh each time. Tests that relaunch with false
/// keep the prefs from earlier launches in the same test.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Job11 searches this for the OpenURL lines that the link and rate buttons print.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		Scenes.Register();
		System.Console.SetOut(output);
	}

	// Starts the program at a scene; a first launch has no prefs.
	static void Launch(string scene, bool firstLaunch = true)
	{
		// Deleting the prefs file resets the launch count, the tutorial flag and the scores.
		// Passing false keeps them, as Job1, Job11 and the best-score rule need.
		if (firstLaunch) File.Delete("PlayerPrefs.txt");
		Program.Run("release");
		// Host's held keys and axes are static, so they are cleared here so that they don't carry
		// over from an earlier launch.
		Host.keys.Clear();
		Host.axes.Clear();
		Host.Load(scene);
	}

	static void Run(params string[] lines) { foreach (string line in lines) Program.Run(line); }
	static void Frames(int n) { Run("frames " + n); }
	/// <summary>
	/// Looks the object up by name on each call, so a new Get finds an object that replaced a
	/// destroyed one, as in Job18.
	/// </summary>
	static T Get<T>(string name) where T : Component { return Program.Find(name).GetComponent<T>(); }
	static PopFishScript Pop { get { return Get<PopFishScript>("Camera"); } }
	static PlayerScript Player { get { return Get<PlayerScript>("Player"); } }
	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	static string Level { get { return Get<GUIText>("LevelText").text; } }

	// A new game, past the player's first untouchable blink.
	static void NewGame()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Run("click Camera StartGame");
		// Job4 sees isIndestructible right after the start, and the first rule test sees a
		// collision refused then. 130 frames in, collisions count.
		Frames(130);
	}

	// A fish bigger, or smaller, than the player.
	static GameObject Bigger() { return Tagged("BadFish").First(f => f.GetComponent<PoissonScript>().taille > Player.taille); }
	/// <summary>
	/// First throws if no fish qualifies. Job4 counts 4 of the 12 starting fish below the player's
	/// taille of 8.
	/// </summary>
	static GameObject Smaller() { return Tagged("BadFish").First(f => f.GetComponent<PoissonScript>().taille < Player.taille); }

	static void EatSmallest()
	{
		// Only fish whose collider is still enabled are candidates, so eaten fish that are not yet
		// destroyed are skipped. This is the same test the level checks use to count live fish.
		GameObject fish = Tagged("BadFish").Where(f => f.GetComponent<CircleCollider2D>().enabled).OrderBy(f => f.GetComponent<PoissonScript>().taille).First();
		// Collide must report a contact, so an eat that the game ignores fails here rather than as
		// a stalled level later.
		Assert.True(Host.Collide(Player.gameObject, fish));
		Frames(1);
	}

	static void WaitForLevel(int level, int frames)
	{
		// Steps single frames and stops as soon as the level is reached. The assert then fails
		// both on a timeout and on a level that went past the target.
		for (int i = 0; i < frames && Pop.level < level; i++) Frames(1);
		Assert.Equal(level, Pop.level);
	}

	// Plays on to the level: eats fish on odd levels, beats the boss on even ones.
	static void PlayTo(int level)
	{
		while (Pop.level < level)
		{
			int at = Pop.level;
			// The same 310-frame wait that the boss tests leave before touching weak points or
			// minions.
			Frames(310);
			// Each eat advances one frame, so the inner loop ends on the eat that raises the
			// level: the third on level 1, the fourth on level 3.
			if (at % 2 == 1)
				while (Pop.level == at) EatSmallest();
			else
			{
				// Touching the minions ends the charger and jellyfish fights, and six plankton end
				// the whale fight. Any other boss must end by itself within WaitForLevel's 400
				// frames, as the submarine's missile does.
				Assert.Single(Tagged("Boss"));
				foreach (GameObject minion in Tagged("Minions")) Host.Collide(Player.gameObject, minion);
				foreach (GameObject plankton in Tagged("Plankton").Take(6)) Host.Collide(Tagged("Boss")[0], plankton);
			}
			WaitForLevel(at + 1, 400);
		}
	}

	// A new game up to the second level's boss, as many times as the draw takes.
	static GameObject BossLevel(string boss)
	{
		// Each try is a whole new game played through level 1, so a rarely drawn boss costs many
		// tries. After 200 misses the test fails with the boss's name.
		for (int tries = 0; tries < 200; tries++)
		{
			NewGame();
			PlayTo(2);
			Frames(1);
			if (Tagged("Boss")[0].name == boss + "(Clone)") return Tagged("Boss")[0];
		}
		throw new Xunit.Sdk.XunitException("no " + boss);
	}

	static Color LightColor(GameObject fish) { return fish.transform.GetChild(0).GetComponent<Light>().color; }

	[Fact]
	public void Job1_SplashGoesToTheTutorialOnceThenToTheGame()
	{
		Launch("splash");
		// The splash is still showing at 110 frames. By 130 frames a first launch has moved on to
		// the tutorial.
		Frames(110);
		Assert.Equal("splash", Application.loadedLevelName);
		Frames(20);
		Assert.Equal("tuto", Application.loadedLevelName);
		Frames(1);
		Launch("BloubBloubFISH", false);
		Frames(1);
		Launch("splash", false);
		Frames(130);
		Assert.Equal("BloubBloubFISH", Application.loadedLevelName);
	}

	[Fact]
	public void Job2_TutorialStepsOnToTheGame()
	{
		Launch("tuto");
		Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("tuto"));
		Image bubble = Get<Image>("BulleTuto");
		Run("click Camera click", "frames 1");
		Assert.Equal("bulleTuto1", bubble.sprite.name);
		// Holding the pointer for 170 frames does not advance the bubble yet. 190 frames and a
		// release do.
		Run("mouse 600 300", "frames 170");
		Assert.Equal("bulleTuto1", bubble.sprite.name);
		Run("frames 20", "release");
		Assert.Equal("bulleTuto2", bubble.sprite.name);
		Run("click Camera click", "frames 1");
		Assert.Equal("bulleTuto3", bubble.sprite.name);
		// Touching the yellow fish leaves step 3 showing at 30 frames. By 70 frames step 4 is
		// showing and the red fish is active.
		Run("hit Player PoissonJaune", "frames 30");
		Assert.Equal("bulleTuto3", bubble.sprite.name);
		Frames(40);
		Assert.Equal("bulleTuto4", bubble.sprite.name);
		Assert.True(Host.IsActive(Program.Find("PoissonRouge")));
		// Step 4 lasts past 280 more frames and gives way to step 5 within 22 after that.
		Frames(280);
		Assert.Equal("bulleTuto4", bubble.sprite.name);
		Frames(22);
		Assert.Equal("bulleTuto5", bubble.sprite.name);
		Run("click Camera click", "frames 1");
		Assert.Equal("bulleTuto6", bubble.sprite.name);
		Run("click Camera click", "frames 1");
		Assert.Equal("BloubBloubFISH", Application.loadedLevelName);
	}

	[Fact]
	public void Job3_ThePointerPullsTheFish()
	{
		NewGame();
		Rigidbody2D body = Player.rigidbody2D;
		// A touch at 400 600 gives a y velocity of 10 and a 90-degree turn about z. Only the z
		// parts of the rotations are compared, to 3 places.
		Run("touch 400 600", "frames 90");
		Assert.Equal(10, body.velocity.y);
		Assert.Equal(Quaternion.AngleAxis(90, Vector3.forward).z, Player.transform.rotation.z, 3);
		Run("release", "mouse 0 300", "frames 60");
		Assert.Equal(-10, body.velocity.x);
		Assert.True(Player.transform.position.x < 0);

		// The same pull works in the tutorial scene, here to the right with no y velocity.
		Launch("tuto");
		Run("touch 800 300", "frames 90");
		Assert.Equal(10, Get<Rigidbody2D>("Player").velocity.x);
		Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.y);
	}

	[Fact]
	public void Job4_StartGameSpawnsTheFirstLevel()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Run("click Camera StartGame", "frames 1");
		Assert.False(Host.IsActive(Program.Find("Menu")));
		Assert.True(Host.IsActive(Program.Find("Background")));
		Assert.True(Get<fader>("Fader").end);
		// Vectors are compared as strings, which round to two decimals, so float noise below that
		// does not fail the test.
		Assert.Equal(new Vector3(0, 0, -1).ToString(), Player.transform.position.ToString());
		Assert.Equal(8, Player.taille);
		Assert.True(Player.isIndestructible);
		int[] tailles = Tagged("BadFish").Select(f => f.GetComponent<PoissonScript>().taille).ToArray();
		Assert.Equal(12, tailles.Length);
		Assert.Equal(4, tailles.Count(t => t < 8));
		Assert.Single(Tagged("GreenFish"));
		Assert.Equal("bulleHelp7", Get<Image>("Helper").sprite.name);
	}

	[Fact]
	public void Job5_SmallerFishIsEatenBiggerKills()
	{
		NewGame();
		GameObject small = Smaller();
		// The eat takes effect within the Collide call, with no frame run: the count, the hidden
		// sprite and the particle child at index 1.
		Host.Collide(Player.gameObject, small);
		Assert.Equal(1, Player.poissonMange);
		Assert.False(small.GetComponent<SpriteRenderer>().enabled);
		Assert.True(small.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
		Frames(61);
		Assert.True(small == null);

		Host.Collide(Player.gameObject, Bigger());
		// Death saves the scores at once. The score is the level reached, 1 here.
		Assert.Equal(1, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
		// 88 frames after the death GameOver is still inactive. Three frames more and the Score
		// text shows the level.
		Frames(88);
		Assert.False(Host.IsActive(Program.Find("GameOver")));
		Frames(3);
		Assert.Equal("Niveau: 1", Get<Text>("Score").text);
	}

	[Fact]
	public void Job6_EatenFishRaiseTheLevel()
	{
		NewGame();
		EatSmallest();
		EatSmallest();
		// Two fish leave level 1 in place. The third, in the same call, raises the level to 2,
		// grows the player to taille 9 and spawns the boss.
		Assert.Equal(1, Pop.level);
		EatSmallest();
		Assert.Equal(2, Pop.level);
		Assert.Equal(9, Player.taille);
		Assert.Single(Tagged("Boss"));
		Frames(1);
		Assert.Equal("Level 2 BOSS!", Level);
		float x = Program.Find("LevelUp").transform.position.x;
		Frames(60);
		// The LevelUp banner moves 0.5 units left over 60 frames.
		Assert.Equal(x - 0.5f, Program.Find("LevelUp").transform.position.x, 2);
		PlayTo(3);
		Frames(1);
		Assert.Equal("Level 3", Level);
		Assert.Equal(16, Tagged("BadFish").Count(f => f.GetComponent<CircleCollider2D>().enabled));
	}

	[Fact]
	public void Job7_EnemyFishAttackOrFleeInRange()
	{
		NewGame();
		GameObject big = Bigger();
		GameObject small = Smaller();
		Color idle = LightColor(big);
		Host.Enter(big, Player.gameObject);
		Host.Enter(small, Player.gameObject);
		// At 110 frames the states have changed but the light has not. By 130 frames the attacker
		// glows red and the fleeing fish yellow.
		Frames(110);
		Assert.Equal("attack", big.GetComponent<PoissonScript>().etat);
		Assert.Equal("run", small.GetComponent<PoissonScript>().etat);
		Assert.Equal(idle, LightColor(big));
		Frames(20);
		Assert.Equal(Color.red, LightColor(big));
		Assert.Equal(Color.yellow, LightColor(small));
		// Leaving range resets the state and the light within the call.
		Host.Leave(big, Player.gameObject);
		Assert.Equal("idle", big.GetComponent<PoissonScript>().etat);
		Assert.Equal(idle, LightColor(big));

		PoissonScript fish = big.GetComponent<PoissonScript>();
		// Size drives the body. For a fish of taille 10, the x scale is -2.2 (mirrored), the mass
		// is 2 and vitesse is 50.
		Assert.Equal(-fish.taille * 0.22f, big.transform.localScale.x, 3);
		Assert.Equal(0.2f * fish.taille, big.GetComponent<Rigidbody2D>().mass, 3);
		Assert.Equal(5 * fish.taille, fish.vitesse);
		Assert.All(Tagged("BadFish"), f => Assert.InRange(f.GetComponent<Rigidbody2D>().velocity.x, -5, 5));
	}

	[Fact]
	public void Job8_GreenFishEatsTheFishItTouches()
	{
		NewGame();
		GameObject green = Tagged("GreenFish")[0];
		// The player's touch does not remove the green fish. 10 frames later its collider radius
		// is past 1.
		Host.Collide(Player.gameObject, green);
		Frames(10);
		Assert.True(green.GetComponent<CircleCollider2D>().radius > 1);
		GameObject big = Bigger();
		// A fish the green one touches is eaten even when it is bigger than the player, and it
		// counts in poissonMange.
		Host.Collide(green, big);
		Assert.False(big.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(1, Player.poissonMange);
		Frames(62);
		Assert.True(green == null);
		Assert.True(big == null);
	}

	[Fact]
	public void Job9a_ChargerDiesWithItsWeakPoints()
	{
		GameObject boss = BossLevel("cheval");
		Assert.Equal("bulleHelp0", Get<Image>("Helper").sprite.name);
		// Past its first charge, reactivite (2 s) after it came.
		Frames(125);
		Vector3 toPlayer = Player.transform.position - boss.transform.position;
		toPlayer.z = 0; // the boss moves in the plane; the player sits at z = -1
		toPlayer = toPlayer.normalized;
		Vector3 velocity = ((Vector3)boss.GetComponent<Rigidbody2D>().velocity).normalized;
		Assert.Equal(toPlayer.x, velocity.x, 2);
		Frames(195);
		// 320 frames in, touching every weak point leaves the player alive. 62 frames later the
		// boss is dead, and level 3 follows within 250 frames.
		foreach (GameObject minion in Tagged("Minions")) Host.Collide(Player.gameObject, minion);
		Assert.Equal("vivant", Player.PoissonEtat);
		Frames(62);
		Assert.Equal("couic", boss.GetComponent<Boss1ChevalDeMer>().etat);
		WaitForLevel(3, 250);
	}

	[Fact]
	public void Job9a_LobsterFollowsThePlayersSize()
	{
		GameObject boss = BossLevel("homard");
		// At level 2 the player's taille is 9 (Job6), and the lobster's x scale is expected to be
		// 0.9.
		Assert.Equal(0.9f, boss.transform.localScale.x, 3);
	}

	[Fact]
	public void Job9b_WhaleSwellsOnSixPlankton()
	{
		GameObject whale = BossLevel("baleine");
		GameObject[] plankton = Tagged("Plankton");
		Assert.Equal(10, plankton.Length);
		// Five plankton swell the whale, giving light intensity 11 and a y scale past 7, but the
		// level stays at 2. The sixth ends the fight within its Collide call.
		for (int i = 0; i < 5; i++) Host.Collide(whale, plankton[i]);
		Frames(60);
		Assert.Equal(11, whale.GetComponent<Light>().intensity);
		Assert.True(whale.transform.localScale.y > 7);
		Assert.Equal(2, Pop.level);
		Host.Collide(whale, plankton[5]);
		Assert.Equal(3, Pop.level);
	}

	[Fact]
	public void Job9c_MissileEndsTheSubmarineFight()
	{
		GameObject submarine = BossLevel("sousmarin");
		GameObject missile = Tagged("missile")[0];
		// The missile cannot hit at 200 frames but can at 250. The level turns to 3 between 110
		// and 130 frames after the hit.
		Frames(200);
		Assert.False(Host.Collide(missile, submarine));
		Frames(50);
		Assert.True(Host.Collide(missile, submarine));
		Frames(110);
		Assert.Equal(2, Pop.level);
		Frames(20);
		Assert.Equal(3, Pop.level);
	}

	[Fact]
	public void Job9d_SevenJellyfishEndTheFight()
	{
		BossLevel("meduses");
		Frames(310);
		GameObject[] jellyfish = Tagged("Minions");
		// Six of the seven jellyfish leave the level at 2. The seventh raises it on the next
		// frame.
		for (int i = 0; i < 6; i++) Host.Collide(Player.gameObject, jellyfish[i]);
		Frames(1);
		Assert.Equal(2, Pop.level);
		Host.Collide(Player.gameObject, jellyfish[6]);
		Frames(1);
		Assert.Equal(3, Pop.level);
	}

	[Fact]
	public void Job9e_CthuluComesOnTheTenthLevel()
	{
		NewGame();
		PlayTo(10);
		Frames(1);
		Assert.Equal("Cthulu 1(Clone)", Tagged("Boss").Single().name);
		Assert.Equal("bulleHelp6", Get<Image>("Helper").sprite.name);
		Assert.Equal(new Vector3(0, 0, -1).ToString(), Player.transform.position.ToString());
		Frames(310);
		// Orbs are found by name, not by tag. ToArray takes a snapshot first, so the loop does not
		// enumerate Host.Objects while the collisions run.
		foreach (GameObject orbe in Host.Objects.Where(o => o.name == "Orbe").ToArray()) Host.Collide(Player.gameObject, orbe);
		Frames(1);
		Assert.Equal(11, Pop.level);
	}

	[Fact]
	public void Job10_StopGoesBackToTheMenu()
	{
		GameObject whale = BossLevel("baleine");
		Frames(310);
		Host.Collide(Player.gameObject, whale);
		// After touching the whale, holding the pointer leaves the player's velocity at zero.
		Run("mouse 700 300", "frames 30", "release");
		Assert.Equal(Vector2.zero, Player.rigidbody2D.velocity);
		Frames(70);
		// Within 31 frames, Stop clears every enemy, boss and plankton, brings back the menu and
		// its tutorial fish, and resets the level to 1.
		Run("click Camera Stop", "frames 31");
		Assert.Empty(Tagged("BadFish"));
		Assert.Empty(Tagged("Boss"));
		Assert.Empty(Tagged("Plankton"));
		Assert.True(Host.IsActive(Program.Find("Menu")));
		Assert.True(Host.IsActive(Program.Find("Tuto(Clone)")));
		Assert.Equal(1, Pop.level);
	}

	[Fact]
	public void Job11_MenuButtons()
	{
		Launch("BloubBloubFISH");
		Frames(2);
		Run("click Menu Sound", "frames 1");
		Assert.Equal(Color.gray, Get<Image>("SoundFish").color);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Get<AudioSource>("Camera").isPlaying);
		Run("click Menu Sound", "frames 1");
		Assert.Equal(Color.white, Get<Image>("SoundFish").color);
		Assert.True(Get<AudioSource>("Camera").isPlaying);
		Run("click Menu Credits");
		Assert.True(Host.IsActive(Program.Find("Credits")));
		Run("click Menu Credits");
		Assert.False(Host.IsActive(Program.Find("Credits")));
		// The link buttons print OpenURL lines, and the constructor's StringWriter captures them.
		Run("click Menu Facebook", "click Menu Twitter", "tap Rate");
		Assert.Contains("OpenURL fb://", output.ToString());
		Assert.Contains("OpenURL twitter://", output.ToString());
		Assert.Contains("OpenURL market://", output.ToString());
		Run("click Menu Help", "frames 1");
		Assert.Equal("tuto", Application.loadedLevelName);

		// The prefs survive these launches, so the count carries on from the first one. Rate shows
		// only on the sixth launch.
		for (int launch = 2; launch <= 7; launch++)
		{
			Launch("BloubBloubFISH", false);
			Frames(1);
			Assert.Equal(launch == 6, Host.IsActive(Program.Find("Rate")));
		}
		// Muted, then the tutorial and back: the menu starts with the sound on again.
		Run("click Menu Sound", "click Menu Help", "frames 1");
		// Loading the scene directly, with no new launch, still restores volume 1.
		Host.Load("BloubBloubFISH");
		Frames(1);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Job12_MenuTutorialFish()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Text text = Get<Text>("TutoText");
		Assert.Equal("Red fish wants to eat you!", text.text);
		Run("click Tuto NextStepTuto");
		Assert.Equal("You must eat the yellow fish!", text.text);
		Run("click Tuto LastStepTUto");
		Assert.Equal("Use the green item to defeat the red!", text.text);
		Run("click Tuto Kill");
		Assert.False(Get<SpriteRenderer>("Tuto").enabled);
		Assert.True(Program.Find("Tuto").transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
		Run("click Tuto EndTuto");
		Assert.Equal("Press play to begin!", text.text);
		Assert.False(Host.IsActive(Program.Find("Tuto")));
		Run("click Tuto StartTuto");
		Assert.True(Host.IsActive(Program.Find("Tuto")));
		Assert.Equal("Red fish wants to eat you!", text.text);
	}

	[Fact]
	public void Job13_ScoresAfterADeath()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Assert.Equal("", Get<Text>("BestScore").text);
		Run("click Camera StartGame", "frames 130");
		Host.Collide(Player.gameObject, Bigger());
		Frames(95);
		Assert.Equal("Score: 1", Get<Text>("LastScore").text);
		// Dying at level 1 gives a last score of 1 and scales TableauDeChasse to 0.1 on x. Stop
		// then writes the saved best into the menu.
		Assert.Equal(0.1f, Program.Find("TableauDeChasse").transform.localScale.x, 3);
		Run("click Camera Stop", "frames 1");
		Assert.Equal("Max Level: 1", Get<Text>("BestScore").text);
	}

	[Fact]
	public void Job14_HelpBubbleShowsForASecond()
	{
		Launch("BloubBloubFISH");
		BulleHelpScript helper = Get<BulleHelpScript>("Helper");
		// The requested bubble shows and is active at 55 frames, and has switched itself off by
		// 65.
		Run("click Helper help 3", "frames 55");
		Assert.Equal("bulleHelp3", Get<Image>("Helper").sprite.name);
		Assert.True(helper.activated);
		Frames(10);
		Assert.False(helper.activated);
		// With wannaHelp off, a new request changes neither the sprite nor the activation.
		helper.wannaHelp = false;
		Run("click Helper help 5", "frames 1");
		Assert.Equal("bulleHelp3", Get<Image>("Helper").sprite.name);
		Assert.False(helper.activated);
	}

	[Fact]
	public void Job15_MusicFollowsTheLevel()
	{
		NewGame();
		AudioSource music = Get<AudioSource>("Camera");
		Assert.Equal("musiqueLevel", music.clip.name);
		Assert.Equal(0.13f, music.volume, 3);
		Assert.True(music.isPlaying);
		PlayTo(2);
		Frames(10);
		Assert.Equal("MusiqueBoss", music.clip.name);
		// On the boss level the clip becomes the boss music, at volume 0.02 instead of 0.13.
		Assert.Equal(0.02f, music.volume, 3);
		Run("click Menu Sound", "frames 1");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void Job16_FaderFadesOnEachStart()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Image image = Get<Image>("Fader");
		Assert.Equal(0, image.color.a);
		Run("click Camera StartGame", "frames 30");
		// StartGame fades the alpha to about 0.5 at 30 frames and back to 0 by 61. Stop after a
		// death fades the same way.
		Assert.Equal(0.5f, image.color.a, 1);
		Frames(31);
		Assert.Equal(0, image.color.a);
		Assert.False(Get<fader>("Fader").end);
		Host.Collide(Player.gameObject, Bigger());
		Run("frames 100", "click Camera Stop", "frames 30");
		Assert.Equal(0.5f, image.color.a, 1);
	}

	[Fact]
	public void Job17_WaterLightsAndBubbles()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Light water = Get<Light>("LightWater"), spot = Get<Light>("SpotLightWater");
		RectTransform menuBubble = Get<RectTransform>("BulleMenu");
		Color before = water.color;
		float start = menuBubble.localPosition.y;
		Frames(1);
		Assert.NotEqual(before, water.color);
		// One frame changes the water light's colour, lowers the spot from 6 by 0.06 and lifts the
		// menu bubble by 1.
		Assert.Equal(6 - 0.06f, spot.intensity, 3);
		Assert.Equal(start + 1, menuBubble.localPosition.y, 3);
		float lowest = spot.intensity, highest = spot.intensity;
		// The minimum and maximum are read before each frame step, across 400 frames.
		for (int i = 0; i < 400; i++, Frames(1))
		{
			lowest = System.Math.Min(lowest, spot.intensity);
			highest = System.Math.Max(highest, spot.intensity);
		}
		Assert.InRange(lowest, 2.9f, 3f);
		Assert.InRange(highest, 9f, 9.1f);
		Assert.InRange(menuBubble.localPosition.y, start, start + 120);

		Run("click Camera StartGame", "frames 200");
		GameObject bubble = Host.Objects.First(o => o.name == "Bulle(Clone)");
		float y = bubble.transform.position.y;
		Frames(1);
		// The in-game bubble rises 0.1 per frame and is destroyed within 310 more frames.
		Assert.Equal(y + 0.1f, bubble.transform.position.y, 3);
		Frames(310);
		Assert.True(bubble == null);
	}

	[Fact]
	public void Job18_PlatformerCharacter()
	{
		Launch("Platformer");
		GameObject character = Program.Find("Character");
		Rigidbody2D body = character.GetComponent<Rigidbody2D>();
		Run("axis Horizontal 1", "frames 2");
		Assert.Equal(10, body.velocity.x);
		Run("press Jump", "frames 2");
		float rising = body.velocity.y;
		Assert.True(rising > 0);
		Run("press Jump", "frames 2");
		// A second jump two frames later leaves the y velocity unchanged.
		Assert.Equal(rising, body.velocity.y);
		Run("key LeftControl", "frames 1");
		Assert.Equal(0, body.velocity.x);
		// The Restarter reloads the scene: the old character is destroyed and a new one is found
		// by name.
		Run("near Restarter Character", "frames 1");
		Assert.Equal("Platformer", Application.loadedLevelName);
		Assert.True(character == null);
		Assert.NotNull(Program.Find("Character"));
	}

	[Fact]
	public void Rule_EqualIsEatenBiggerKillsUntouchableIsNotHit()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		Run("click Camera StartGame", "frames 1");
		GameObject[] big = Tagged("BadFish").Where(f => f.GetComponent<PoissonScript>().taille >= 8).ToArray();
		// The player is still untouchable, so Collide reports no contact.
		Assert.False(Host.Collide(Player.gameObject, big[0]));
		Frames(130);
		// Setting the sizes by hand tests the bound: an equal taille is eaten, and taille + 1
		// kills.
		big[0].GetComponent<PoissonScript>().taille = Player.taille;
		Host.Collide(Player.gameObject, big[0]);
		Assert.Equal(1, Player.poissonMange);
		Assert.Equal("vivant", Player.PoissonEtat);
		big[1].GetComponent<PoissonScript>().taille = Player.taille + 1;
		Host.Collide(Player.gameObject, big[1]);
		Assert.Equal("couic", Player.PoissonEtat);
	}

	[Fact]
	public void Rule_LevelThresholdAndBossLevels()
	{
		NewGame();
		PlayTo(3);
		Frames(310);
		// On level 3, three fish leave the level in place and the fourth makes it 4, a boss level
		// with no live fish.
		for (int i = 0; i < 3; i++) EatSmallest();
		Assert.Equal(3, Pop.level);
		EatSmallest();
		Assert.Equal(4, Pop.level);
		Assert.Single(Tagged("Boss"));
		Assert.Empty(Tagged("BadFish").Where(f => f.GetComponent<CircleCollider2D>().enabled));
	}

	[Fact]
	public void Rule_BestScoreIsSavedOnlyWhenHigher()
	{
		NewGame();
		PlayTo(3);
		Frames(310);
		Host.Collide(Player.gameObject, Bigger());
		Assert.Equal(3, PlayerPrefs.GetInt("bestScore"));
		Launch("BloubBloubFISH", false);
		Run("frames 1", "click Camera StartGame", "frames 130");
		// A later death at level 1 updates lastScore but keeps the higher bestScore of 3.
		Host.Collide(Player.gameObject, Bigger());
		Assert.Equal(1, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void Rule_BossBodyAndMissileKillWeakPointsDoNot()
	{
		GameObject boss = BossLevel("cheval");
		Frames(310);
		// A weak point is harmless to touch, while the boss body and the submarine's missile kill.
		Host.Collide(Player.gameObject, Tagged("Minions")[0]);
		Assert.Equal("vivant", Player.PoissonEtat);
		Host.Collide(Player.gameObject, boss);
		Assert.Equal("couic", Player.PoissonEtat);

		BossLevel("sousmarin");
		Frames(310);
		Assert.True(Host.Collide(Player.gameObject, Tagged("missile")[0]));
		Assert.Equal("couic", Player.PoissonEtat);
	}

	[Fact]
	public void Rule_EveryKindOfFishCanSpawn()
	{
		Launch("BloubBloubFISH");
		Frames(1);
		var kinds = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 5; i++)
		{
			// Each start spawns 12 fish, so five starts give the draw room to show all three
			// kinds.
			Run("click Camera StartGame", "frames 1");
			kinds.UnionWith(Tagged("BadFish").Select(f => f.name));
		}
		Assert.Equal(3, kinds.Count);
	}
}
