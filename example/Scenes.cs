using UnityEngine;
using UnityEngine.UI;

// The game's two scenes, built in code as the editor would lay them out: no scene files, no art.
// The ground is layer 8, 40 wide with its top at y 0; the enemies' templates are the spawners' prefabs.
public static class Scenes
{
	const int groundLayer = 8;

	public static void Register()
	{
		Engine.Register("menu", Menu);
		Engine.Register("map1", Map1);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static void Menu()
	{
		var menu = Make("menu", 0, 0);
		menu.AddComponent<AudioSource>();
		menu.AddComponent<mainmenu>().playmap = "map1";
		var bestText = Make("best", 0, 2);
		bestText.AddComponent<Text>();
		bestText.AddComponent<best>();
		Make("ads", 0, 0).AddComponent<GoogleMobileAdsDemoScript>();
	}

	static void Map1()
	{
		var ground = Make("ground", 0, -0.5f);
		ground.layer = groundLayer;
		ground.AddComponent<Collider2D>().size = new Vector2(40, 1);

		var player = Make("pinkston", 0, 0.5f);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<Animator>();
		var pink = player.AddComponent<dieukhien>();
		pink.speed = 5;
		pink.jumpheigh = 8;
		pink.groundcheck = Make("chan", 0, -0.5f, player).transform;
		pink.daulaground = 1 << groundLayer;
		pink.groundcheckradius = 0.1f;
		pink.dan = Shot();
		// The frog that batech shows is child 1's fourth descendant.
		var hand = player;
		foreach (var part in new[] { "than", "vai", "tay", "bantay", "ech" })
			hand = Make(part, 0, 0, hand);
		hand.SetActive(false);

		Make("touch", 0, -3).AddComponent<touchcontroll>();
		var screen = Make("gameoverscreen", 0, 0);
		screen.AddComponent<gameover>().mapreset = "map1";
		screen.SetActive(false);
		var time = Make("time", 0, 8);
		time.AddComponent<Text>();
		var timing = time.AddComponent<dieukhienthoigian>();
		timing.startingtime = 120;
		timing.playmap = "menu";
		timing.gameoverscreen = screen;
		var score = Make("score", -8, 8);
		score.AddComponent<Text>();
		score.AddComponent<quanlydiem>();
		var buttons = Make("buttons", 8, 8);
		buttons.AddComponent<AudioSource>();
		buttons.AddComponent<mainmenu>();
		var fire = Make("lua", -5, 0.5f);
		fire.AddComponent<Collider2D>().isTrigger = true;
		fire.AddComponent<lua>();
		Make("naunuong", -9, 0.5f).AddComponent<naunuong>().thucan = Food();
		Make("ads", 0, 0).AddComponent<GoogleMobileAdsDemoScript>();

		var spawners = Make("spawners", 0, 0);
		Make("spawnai", 18, 0.5f, spawners).AddComponent<spawner3>().aicreep = Runner();
		Make("spawnai1", 11.5f, 12, spawners).AddComponent<spawner1>().aicreep = Diver();
		Make("spawnai3", 0, 10, spawners).AddComponent<spawner>().aicreep = Walker<dieukhienai3>("ai3", 1);
		Make("spawnai4", 19, 0.5f, spawners).AddComponent<spawner1>().aicreep = Walker<dieukhienai4>("ai4", 50);
		Make("spawnai6", 17, 0.5f, spawners).AddComponent<spawner3>().aicreep = Walker<dieukhienai6>("ai6", 50);
		Make("spawnnhen", 0, 0.5f, spawners).AddComponent<spawner>().aicreep = Spider();
	}

	static GameObject Shot()
	{
		var shot = Make("dan", 0, 0);
		shot.tag = "dan";
		shot.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
		var p = shot.AddComponent<dieukhienp>();
		p.tocdop = 2;
		p.tocdop2 = 20;
		return Engine.Prefab(shot);
	}

	// The food is a trigger to be eaten, with a solid box that the grabber runs into.
	static GameObject Food()
	{
		var food = Make("thucan", 0, 0);
		food.tag = "thucan";
		food.AddComponent<Collider2D>().isTrigger = true;
		food.AddComponent<Collider2D>();
		food.AddComponent<thucan>().addpoint = 5;
		return Engine.Prefab(food);
	}

	// A body that falls, a box, its animator and sound, and feet to check the ground with.
	static GameObject Enemy(string name, float gravityScale)
	{
		var enemy = Make(name, 0, 0);
		enemy.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		Make("chan", 0, -0.5f, enemy);
		return enemy;
	}

	static GameObject Runner()
	{
		var runner = Enemy("ai", 1);
		runner.tag = "creepy";
		var ai = runner.AddComponent<dieukhienai>();
		ai.speed = 6;
		ai.addpoint = 1;
		return Engine.Prefab(runner);
	}

	// It dives through the ground: no body.
	static GameObject Diver()
	{
		var diver = Make("ai1", 0, 0);
		diver.AddComponent<Collider2D>();
		var ai = diver.AddComponent<dieukhienai1>();
		ai.speed = 4;
		ai.addpoint = 1;
		return Engine.Prefab(diver);
	}

	// An enemy that checks the ground under its feet: the flyer, the grabber and the frog. The grabber and
	// the frog set their speed every frame, so a heavy body is what makes them drop off the ground's end.
	static GameObject Walker<T>(string name, float gravityScale) where T : MonoBehaviour, new()
	{
		var walker = Enemy(name, gravityScale);
		dynamic ai = walker.AddComponent<T>();
		ai.groundcheck = walker.transform.GetChild(0);
		ai.daulaground = (LayerMask)(1 << groundLayer);
		ai.groundcheckradius = 0.1f;
		return Engine.Prefab(walker);
	}

	static GameObject Spider()
	{
		var spider = Make("nhen", 0, 0);
		spider.AddComponent<Collider2D>().isTrigger = true;
		spider.AddComponent<spidermanager>();
		return Engine.Prefab(spider);
	}
}
