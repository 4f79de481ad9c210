// The scenes, built in code as Unity's Inspector would wire them: each object the scripts find
// by name or are handed in a field, with its components, children, tags and field values.
// Missing art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every GameObject joins Host.scene as it is constructed, so a builder's objects are live as soon
/// as it returns. Prefab takes an object and its children back out.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These names are what Load, the first argument and Application.LoadLevel must use;
	/// registering a name again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Host.Register("splash", Splash);
		Host.Register("tuto", Tuto);
		Host.Register("BloubBloubFISH", Game);
		Host.Register("Platformer", Platformer);
	}

	/// <summary>
	/// A new object starts at the origin, and setting the parent keeps its world position. A child
	/// made under a parent that has already moved therefore gets the opposite offset: under a
	/// parent at (6, 3) its local position is (-6, -3).
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool ui = false)
	{
		var g = new GameObject(name) { tag = tag };
		// This must come before parenting. AddComponent swaps in a RectTransform with no parent or
		// children, so a parent set first would be lost.
		if (ui) g.AddComponent<RectTransform>();
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

	/// <summary>
	/// Names run from name + "0" upward: Sprites("bulleHelp", 8) gives bulleHelp0 to bulleHelp7.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = name + i };
		return sprites;
	}

	/// <summary>
	/// Returns its argument so that a prefab can be made inline. The object and all its children
	/// leave the scene until Instantiate copies them.
	/// </summary>
	static GameObject Prefab(GameObject g) { Host.Prefab(g); return g; }

	// Child 0 a Light, child 1 a ParticleSystem, as the fish scripts index them.
	static void LightAndParticles(GameObject g, float range)
	{
		// The children are numbered in the order they are made, so the Light is 0 and the
		// Particles 1.
		Add<Light>(Make("Light", parent: g)).range = range;
		Add<ParticleSystem>(Make("Particles", parent: g));
	}

	/// <summary>
	/// The fish stays in the scene unless the caller passes it to Prefab; bulle is the bubble
	/// prefab it is handed.
	/// </summary>
	static GameObject Fish(string name, string tag, int taille, GameObject bulle)
	{
		var fish = Make(name, tag);
		Add<SpriteRenderer>(fish);
		Add<CircleCollider2D>(fish);
		Add<Rigidbody2D>(fish);
		var script = Add<PoissonScript>(fish);
		script.taille = taille;
		script.bulle = bulle;
		LightAndParticles(fish, 3);
		return fish;
	}

	static GameObject Bulle()
	{
		var bulle = Make("Bulle");
		Add<SpriteRenderer>(bulle);
		Add<bulleScript>(bulle);
		return Prefab(bulle);
	}

	/// <summary>
	/// With the stub's AddForce at 1/60 s, a force of 1 changes the velocity by about 0.83 at this
	/// mass, against about 0.017 at the default mass of 1.
	/// </summary>
	static GameObject Player(GameObject gameOver)
	{
		var player = Make("Player", "Player");
		Add<SpriteRenderer>(player);
		Add<CircleCollider2D>(player);
		Add<Rigidbody2D>(player).mass = 0.02f;
		Add<AudioSource>(player);
		var script = Add<PlayerScript>(player);
		script.taille = 8;
		script.canvasGameover = gameOver;
		script.Miam = new AudioClip { name = "Miam" };
		script.couic = new AudioClip { name = "couic" };
		LightAndParticles(player, 5);
		return player;
	}

	static void Splash()
	{
		Add<LornevikScript>(Make("Lornevik"));
	}

	/// <summary>
	/// The tutorial fish are built under the Camera's script fields and then deactivated, so
	/// GameObject.Find does not return them until they are activated.
	/// </summary>
	static void Tuto()
	{
		var camera = Make("Camera", "MainCamera");
		Add<Camera>(camera);
		var ecran = Add<EcranTutoScript>(camera);
		var bulleTuto = Make("BulleTuto", ui: true);
		Add<Image>(bulleTuto);
		Add<Animator>(bulleTuto);
		Add<Button>(bulleTuto);
		var player = Player(Make("GameOver", ui: true));
		// The player carries both PlayerScript and Playertutocontrol.
		Add<Playertutocontrol>(player);
		var bulle = Bulle();
		ecran.bullesTuto = Sprites("bulleTuto", 7);
		ecran.bulleTuto = bulleTuto;
		ecran.poissonJaune = Fish("PoissonJaune", "BadFish", 4, bulle);
		// The position is set after LightAndParticles, so the fish's Light and Particles move with
		// it.
		ecran.poissonJaune.transform.localPosition = new Vector3(6, 3, -1);
		ecran.poissonJaune.SetActive(false);
		ecran.poissonRouge = Fish("PoissonRouge", "BadFish", 14, bulle);
		ecran.poissonRouge.transform.localPosition = new Vector3(-8, -4, -1);
		ecran.poissonRouge.SetActive(false);
	}

	static GameObject Minion(string name, GameObject boss)
	{
		// A minion is tagged "Minions" and made a child of its boss, so it counts among the boss's
		// children.
		var minion = Make(name, "Minions", boss);
		Add<SpriteRenderer>(minion);
		Add<CircleCollider2D>(minion);
		Add<Light>(minion);
		Add<MinionsScript>(minion);
		Add<ParticleSystem>(Make("Particles", parent: minion));
		return minion;
	}

	/// <summary>
	/// A bare boss with a body and a collider, but no script; each caller adds its own.
	/// </summary>
	static GameObject Boss(string name)
	{
		var boss = Make(name, "Boss");
		Add<SpriteRenderer>(boss);
		Add<PolygonCollider2D>(boss);
		Add<Rigidbody2D>(boss);
		return boss;
	}

	// A boss that charges: child 0 its burst, then the parts its Start and death index, then the
	// weak points, whose loss leaves nbPointsFaibles children and kills it.
	static Boss1ChevalDeMer Charger(string name, GameObject bulle, int parts, int weakPoints)
	{
		var boss = Boss(name);
		Add<Light>(boss);
		Add<ParticleSystem>(Make("Particles", parent: boss));
		// Lobster parts are named Pince, all others Tete. Each part is made before the weak
		// points, so the children run: Particles, then the parts, then the weak points.
		for (int i = 0; i < parts; i++)
		{
			var part = Make(name == "homard" ? "Pince" : "Tete", parent: boss);
			Add<BoxCollider2D>(part);
			Add<ParticleSystem>(Make("Particles", parent: part));
		}
		for (int i = 0; i < weakPoints; i++) Minion("PointFaible", boss);
		var script = Add<Boss1ChevalDeMer>(boss);
		script.name = name;
		// Example: cheval has 1 part and 3 weak points, so 5 children. nbPointsFaibles is 2, which
		// is what remains once all 3 weak points are gone.
		script.nbPointsFaibles = 1 + parts;
		script.reactivite = 2;
		script.bulle = bulle;
		return script;
	}

	/// <summary>
	/// The Camera's PopFishScript is given, at the end, every object and prefab the level draws on.
	/// </summary>
	static void Game()
	{
		var camera = Make("Camera", "MainCamera");
		Add<Camera>(camera);
		Add<AudioSource>(camera);
		var pop = Add<PopFishScript>(camera);

		var gameOver = Make("GameOver", ui: true);
		Add<Text>(Make("Score", parent: gameOver, ui: true));
		var lastScore = Make("LastScore", parent: gameOver, ui: true);
		Add<Text>(lastScore);
		Add<LastScoreScript>(lastScore);
		var tableau = Make("TableauDeChasse", parent: gameOver, ui: true);
		Add<Image>(tableau);
		Add<TableauDeChasseScript>(tableau);
		// The player is built after the GameOver panel's children, and that panel is handed to it
		// as canvasGameover.
		var player = Player(gameOver);
		Add<PlayerControlScript>(player);

		var menu = Make("Menu", ui: true);
		var buttons = Add<MenuButtonScript>(menu);
		buttons.credits = Make("Credits", parent: menu, ui: true);
		Add<Text>(buttons.credits);
		// The credits start hidden, and Find does not return them while inactive.
		buttons.credits.SetActive(false);
		buttons.soundFish = Make("SoundFish", parent: menu, ui: true);
		Add<Image>(buttons.soundFish);
		buttons.help = Make("Help", parent: menu, ui: true);
		Add<Image>(buttons.help);
		buttons.helpButton = Make("HelpButton", parent: menu, ui: true);
		Add<Button>(buttons.helpButton);
		buttons.rate = Make("Rate", parent: menu, ui: true);
		Add<Image>(buttons.rate);
		Add<RateMyAppScript>(buttons.rate);
		var bestScore = Make("BestScore", parent: menu, ui: true);
		Add<Text>(bestScore);
		Add<bestScoreScript>(bestScore);
		var bulleMenu = Make("BulleMenu", parent: menu, ui: true);
		Add<Image>(bulleMenu);
		Add<bulleMenuSCript>(bulleMenu).timermax = 5;
		var tutoText = Make("TutoText", parent: menu, ui: true);
		Add<Text>(tutoText);

		// LevelText is made after this move, so it sits at local (-0.5, -0.8), which is the world
		// origin.
		var levelUp = Make("LevelUp");
		levelUp.transform.localPosition = new Vector3(0.5f, 0.8f, 0);
		Add<GUITexture>(levelUp);
		var banner = Add<LevelUpScript>(levelUp);
		banner.imageLevel = new Texture { name = "imageLevel" };
		banner.imageBoss = new Texture { name = "imageBoss" };
		Add<GUIText>(Make("LevelText", parent: levelUp));

		var helper = Make("Helper", ui: true);
		Add<Image>(helper);
		Add<Animator>(helper);
		Add<BulleHelpScript>(helper).bulles = Sprites("bulleHelp", 8);

		var background = Make("Background");
		Add<SpriteRenderer>(background);
		var fader = Make("Fader", ui: true);
		// Alpha 0, so the fade starts clear.
		Add<Image>(fader).color = new Color(0, 0, 0, 0);
		Add<fader>(fader);
		var water = Add<lightWater>(Make("LightWater"));
		Add<Light>(water.gameObject);
		water.c1 = new Color(0, 0.3f, 0.6f, 1);
		water.c2 = new Color(0, 0.6f, 0.8f, 1);
		var spot = Make("SpotLightWater");
		Add<Light>(spot).intensity = 6;
		Add<spotLightWater>(spot);

		var bulle = Bulle();
		// Two separate Tutorial objects: one stays live in the scene, the other becomes a prefab.
		pop.tuto = Tutorial(bulle);
		pop.tutoPrefab = Prefab(Tutorial(bulle));
		// Three bad-fish prefabs, each with taille 4 and the same shared bubble prefab.
		pop.fishPrefabs = new[] { Prefab(Fish("Poisson", "BadFish", 4, bulle)), Prefab(Fish("Thon", "BadFish", 4, bulle)), Prefab(Fish("Sardine", "BadFish", 4, bulle)) };
		var green = Fish("GreenFish", "GreenFish", 4, bulle);
		green.GetComponent<PoissonScript>().etat = "idleGreen";
		green.GetComponent<PoissonScript>().vitesse = 2;
		pop.greenFish = Prefab(green);

		// 0 parts and 2 weak points give children Particles, PointFaible, PointFaible, and
		// nbPointsFaibles 1. It stays in the scene until the loop below turns it into a prefab.
		var sousmarin = Charger("sousmarin", bulle, 0, 2);
		var missile = Make("missile", "missile");
		Add<SpriteRenderer>(missile);
		Add<CircleCollider2D>(missile);
		Add<Rigidbody2D>(missile);
		Add<missileScript>(missile);
		Add<BossSousMarinMissile>(sousmarin.gameObject).missile = Prefab(missile);

		var baleine = Boss("baleine");
		Add<Light>(baleine);
		var whale = Add<BaleineBossScript>(baleine);
		whale.bulle = bulle;
		// Plankton is built as a scene object and only then removed by Prefab, so it is never live
		// in this level.
		whale.plankton = Make("Plankton", "Plankton");
		Add<SpriteRenderer>(whale.plankton);
		Add<CircleCollider2D>(whale.plankton);
		Add<Rigidbody2D>(whale.plankton);
		Add<PlanktonScript>(whale.plankton);
		Prefab(whale.plankton);

		var meduses = Make("meduses", "Boss");
		Add<Rigidbody2D>(meduses);
		// The jellyfish group has a body but no collider or sprite of its own; its 7 Meduse
		// minions carry those.
		for (int i = 0; i < 7; i++) Minion("Meduse", meduses);

		pop.bossPrefabs = new[] { Charger("cheval", bulle, 1, 3).gameObject, Charger("homard", bulle, 2, 2).gameObject, sousmarin.gameObject, Charger("shark", bulle, 1, 3).gameObject, baleine, meduses };
		// Each of the six bosses leaves the scene here, children included.
		foreach (GameObject boss in pop.bossPrefabs) Prefab(boss);

		pop.cthuluh = Make("Cthulu 1", "Boss");
		Add<SpriteRenderer>(pop.cthuluh);
		Add<CircleCollider2D>(pop.cthuluh);
		Add<CthuluBossScript>(pop.cthuluh);
		for (int i = 0; i < 3; i++)
		{
			var orbe = Make("Orbe", parent: pop.cthuluh);
			// i = 0, 1, 2 gives x = -12, 0 and 12, all at y 10. The parent is at the origin and
			// the position is set after parenting, so these offsets hold as written.
			orbe.transform.localPosition = new Vector3(12 * i - 12, 10, 0);
			Add<SpriteRenderer>(orbe);
			Add<CircleCollider2D>(orbe);
			Add<OrbeChtuluScript>(orbe);
		}
		// Cthulhu is made a prefab on its own and kept out of bossPrefabs.
		Prefab(pop.cthuluh);

		pop.player = player;
		pop.menu = menu;
		pop.tutotext = tutoText;
		pop.background = background;
		pop.fader = fader;
		pop.helper = helper;
		pop.musiqueLevel = new AudioClip { name = "musiqueLevel" };
		pop.MusiqueBoss = new AudioClip { name = "MusiqueBoss" };
	}

	// The menu's tutorial fish; its particles are its own child.
	static GameObject Tutorial(GameObject bulle)
	{
		var tuto = Make("Tuto");
		// The position is set before the children are attached, so Light and Particles get local
		// (0.5, -2.25) and stay at the world origin.
		tuto.transform.localPosition = new Vector3(-0.5f, 2.25f, 0);
		Add<SpriteRenderer>(tuto);
		LightAndParticles(tuto, 3);
		// Child 1 is the Particles object that LightAndParticles makes second.
		Add<TutoScript>(tuto).particules = tuto.transform.GetChild(1).gameObject;
		return tuto;
	}

	static void Platformer()
	{
		var character = Make("Character", "Player");
		Add<Rigidbody2D>(character);
		Add<BoxCollider2D>(character);
		Add<PlatformerCharacter2D>(character);
		Add<Platformer2DUserControl>(character);
		var restarter = Make("Restarter");
		// The restarter sits 20 units below the origin, where the character starts.
		restarter.transform.localPosition = new Vector3(0, -20, 0);
		Add<BoxCollider2D>(restarter);
		Add<Restarter>(restarter);
	}
}
