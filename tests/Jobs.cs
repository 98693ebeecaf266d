/*
 * Each test starts from an empty prefs file and reset engine settings. It drives the scene with
 * the host's own commands through Program.Command, then checks it by object name, by reflection on
 * the scripts' public fields, and by what was printed. The console is redirected into a buffer for
 * the test's whole life, so stub sound lines, ad lines and logged exceptions can be asserted on
 * and cleared by Printed. Level turns the spawners off, and Spawn copies a spawner's enemy
 * template itself, so enemies appear only where and when a test says. Waits run whole frames of
 * 0.02 s.
 */
using System;
using System.IO;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/jobs.md, through the example's scenes and commands, then the rules
// that the jobs rest on. The engine's state is static: each test resets it and has its own prefs.
public class Jobs : IDisposable
{
	/// <summary>
	/// Indices into the children of the spawners object, in the order Scenes.Map1 makes them:
	/// spawnai, spawnai1, spawnai3, spawnai4, spawnai6 and spawnnhen.
	/// </summary>
	const int runner = 0, diver = 1, flyer = 2, grabber = 3, frog = 4, spider = 5;
	/// <summary>
	/// The real writer is kept so Dispose can put it back; everything printed during the test,
	/// Debug.Log included, goes to output.
	/// </summary>
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Set only by Level, so Spawn works only after Level and throws on null otherwise.
	/// </summary>
	GameObject spawners;

	public Jobs()
	{
		// GetTempFileName creates the file empty, so reads find no keys and GetInt gives 0 until a
		// test sets one.
		PlayerPrefs.path = Path.GetTempFileName();
		// Reset restores only the time scale, the volume and the quit flag; the old scene's
		// objects go with the Engine.Load that every test starts with.
		Engine.Reset();
		Scenes.Register();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	static GameObject Player { get { return GameObject.Find("pinkston"); } }
	static bool RunEnded { get { return Object.FindObjectOfType<dieukhienthoigian>().pinkdie; } }
	/// <summary>
	/// Needs the player still active: if Player is null, this throws instead of giving false.
	/// </summary>
	static bool Killed { get { return GameObject.Find("touch") == null && Player.GetComponent<Animator>().GetBool("chetroi"); } }

	/// <summary>
	/// Commands use the host's parser, so a line that does not split into exactly two words is
	/// silently ignored; a press runs one frame, and a wait runs round(seconds / 0.02) frames.
	/// </summary>
	static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
	}

	/// <summary>
	/// Throws if no active object has that name, since Find gives null for inactive or destroyed
	/// objects.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// GetField with no binding flags finds only public fields; for any other name it gives null,
	/// and this throws.
	/// </summary>
	static T Field<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name).GetValue(o);
	}

	// What was printed since the last call.
	string Printed()
	{
		var printed = output.ToString();
		// Clearing after reading makes each call see only the new output, which Job23 relies on to
		// count banner lines between calls.
		output.GetStringBuilder().Clear();
		return printed;
	}

	static void Menu()
	{
		Engine.Load("menu");
		// 0.1 s is 5 frames, so every behaviour's Start has run before a test presses anything.
		Do("wait 0.1");
	}

	// The level without its spawners: an enemy comes only where a test puts it.
	void Level()
	{
		Engine.Load("map1");
		spawners = GameObject.Find("spawners");
		// Deactivated before any frame, so the spawners' behaviours get no Start or Update; their
		// children are still reachable through the transform for Spawn.
		spawners.SetActive(false);
		Do("wait 0.1");
	}

	// The enemy of that spawner, made at (x, y) as the spawner makes it.
	GameObject Spawn(int enemy, float x, float y)
	{
		// GetComponent<MonoBehaviour> gives the spawner script, because the Transform is not a
		// MonoBehaviour and each spawner carries one script.
		var prefab = Field<GameObject>(spawners.transform.GetChild(enemy).GetComponent<MonoBehaviour>(), "aicreep");
		// The copy joins the scene at once, and its behaviours start on the next frame.
		return Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
	}

	[Fact]
	public void Job1_GameStart_loads_map1_and_zeroes_the_saved_score()
	{
		PlayerPrefs.SetInt("datadiem", 7);
		Menu();
		Do("menu GameStart");
		Assert.NotNull(Player);
		Assert.Equal(0, PlayerPrefs.GetInt("datadiem"));
		// The menu object's AudioSource prints "Sound: menu" when it plays.
		Assert.Contains("Sound: menu", Printed());
	}

	[Fact]
	public void Job2_GameReset_zeroes_the_saved_best_that_the_best_text_shows()
	{
		PlayerPrefs.SetInt("diemcaox", 9);
		Menu();
		Assert.Equal("9", Text("best"));
		Do("menu GameReset");
		Assert.Equal(0, PlayerPrefs.GetInt("diemcaox"));
		Assert.Equal("0", Text("best"));
		Assert.Contains("Sound: menu", Printed());
	}

	[Fact]
	public void Job3_GameSound_toggles_the_volume_that_each_scene_starts_at_0()
	{
		Menu();
		// Engine.Reset left the volume at 1, so the 0 here comes from the loaded scene.
		Assert.Equal(0, AudioListener.volume);
		Do("menu GameSound");
		Assert.Equal(1, AudioListener.volume);
		Do("menu GameSound");
		Assert.Equal(0, AudioListener.volume);
		// The third press turns the volume back to 1, so the 0 after Level shows that a reload
		// sets it again.
		Do("menu GameSound");
		Level();
		Assert.Equal(0, AudioListener.volume);
		Do("buttons GameSound");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Job4_QuitGame_ends_the_program()
	{
		Menu();
		Do("menu QuitGame");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Job5_PauseGame_stops_time_until_pressed_again()
	{
		Level();
		// The player is set moving first, so an unchanged x under pause shows that time stopped.
		Do("touch benphai", "buttons PauseGame");
		Assert.Equal(0, Time.timeScale);
		var x = Player.transform.position.x;
		// At time scale 0, deltaTime is 0 and Step skips FixedUpdate and physics, so 50 frames
		// move nothing and the countdown stays at 120.
		Do("wait 1");
		Assert.Equal(x, Player.transform.position.x);
		Assert.Equal("120", Text("time"));
		Do("buttons PauseGame", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Player.transform.position.x > x + 4);
		Assert.Equal("119", Text("time"));
	}

	[Fact]
	public void Job6_GameMain_goes_back_to_the_menu()
	{
		Level();
		Do("buttons GameMain");
		Assert.NotNull(GameObject.Find("menu"));
		Assert.Contains("Sound: buttons", Printed());
	}

	[Fact]
	public void Job7_the_touch_buttons_run_right_left_and_stop()
	{
		Menu();
		Do("menu GameStart", "touch benphai", "wait 1");
		// At speed 5, one second from x 0 gives about 5; two seconds left then give about 5 - 10 =
		// -5.
		Assert.InRange(Player.transform.position.x, 4.5f, 5.5f);
		Do("touch bentrai", "wait 2");
		Assert.InRange(Player.transform.position.x, -5.5f, -4.5f);
		Do("touch nhanut");
		var x = Player.transform.position.x;
		Do("wait 1");
		Assert.Equal(x, Player.transform.position.x);
	}

	[Fact]
	public void Job8_one_jump_from_the_ground_one_more_in_the_air_and_no_third_until_landing()
	{
		Level();
		var body = Player.GetComponent<Rigidbody2D>();
		Do("touch nhay", "wait 0.3");
		Assert.True(Player.transform.position.y > 1);
		Do("touch nhay");
		var second = body.velocity.y;
		Assert.True(second > 7);
		Do("touch nhay");
		Assert.True(body.velocity.y < second);
		Do("wait 3");
		// The player lands with its centre at 0.5: the ground's top at 0 plus half the 1-high box.
		Assert.Equal(0.5f, Player.transform.position.y, 2);
		Do("touch nhay", "wait 0.3", "touch nhay");
		Assert.True(body.velocity.y > 7);
	}

	[Fact]
	public void Job9_fire_makes_a_shot_at_the_player_that_flies_and_goes_out_of_its_band()
	{
		Level();
		Do("touch fire");
		var shot = Object.FindObjectOfType<dieukhienp>();
		Assert.InRange(shot.transform.position.x, 0, 1);
		Do("wait 1");
		Assert.True(shot.transform.position.x > 15);
		Do("wait 20");
		// The shot's bool turns false once it is destroyed.
		Assert.False(shot);
	}

	[Fact]
	public void Job10_a_player_who_walks_off_the_ground_falls_and_is_removed_below_the_band()
	{
		Level();
		var player = Player;
		// At speed 5, 4.5 s takes the player to about 22.5, past the ground's end at 20 (40 wide,
		// centred on 0).
		Do("touch benphai", "wait 4.5");
		Assert.True(player.transform.position.y < 0);
		Assert.False(RunEnded);
		Do("wait 3");
		Assert.False(player);
		Assert.True(RunEnded);
	}

	[Fact]
	public void Job11_the_countdown_loads_the_menu_at_0_and_removes_the_ads()
	{
		Level();
		Do("wait 1");
		Assert.Equal("119", Text("time"));
		// 1 + 119.5 = 120.5 s, past the starting time of 120.
		Do("wait 119.5");
		Assert.NotNull(GameObject.Find("menu"));
		Assert.Contains("Ads: interstitial destroyed", Printed());
	}

	[Fact]
	public void Job12_about_a_second_after_a_kill_time_stops_and_the_game_over_screen_and_ads_show()
	{
		Level();
		// The spider is placed on the player itself, so they touch on the first physics step.
		Spawn(spider, 0, 0.5f);
		Do("wait 0.1");
		Assert.True(Killed);
		Do("wait 0.8");
		// The inactive screen is not found, so null here means it is not shown yet; it must appear
		// between 0.9 s and 1.1 s after the spawn.
		Assert.Null(GameObject.Find("gameoverscreen"));
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("gameoverscreen"));
		Assert.Contains("Ads: banner shown", Printed());
	}

	[Fact]
	public void Job13_GameAgain_reloads_map1_from_the_saved_score()
	{
		Level();
		// A diver far below leaves its band and scores 1 before the kill, so the reload can be
		// checked against a saved score of 1.
		Spawn(diver, -10, -29);
		Spawn(spider, 0, 0.5f);
		Do("wait 2", "gameoverscreen GameAgain", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(RunEnded);
		Assert.Equal("1", Text("score"));
		// "119" after one second shows that the countdown restarted from 120.
		Assert.Equal("119", Text("time"));
	}

	[Fact]
	public void Job14_an_enemy_out_of_its_band_scores_and_the_saved_best_only_rises()
	{
		PlayerPrefs.SetInt("diemcaox", 2);
		Level();
		// One point leaves the saved best of 2 alone; two more make 3, and the best rises to 3.
		Spawn(diver, -10, -29);
		Do("wait 0.5");
		Assert.Equal("1", Text("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("datadiem"));
		Assert.Equal(2, PlayerPrefs.GetInt("diemcaox"));
		Spawn(diver, -10, -29);
		Spawn(diver, -12, -29);
		Do("wait 0.5");
		Assert.Equal("3", Text("score"));
		Assert.Equal(3, PlayerPrefs.GetInt("diemcaox"));
	}

	[Fact]
	public void Job15_the_runner_runs_left_kills_on_touch_and_scores_off_its_band()
	{
		Level();
		Spawn(runner, -19, 0.5f);
		Do("wait 3");
		Assert.Equal("1", Text("score"));
		var creep = Spawn(runner, 3, 0.5f);
		Do("wait 0.4");
		// Starting 3 units to the player's right, the runner must get below x 1 within 0.4 s.
		Assert.True(creep.transform.position.x < 1);
		Assert.True(Killed);
		Assert.True(RunEnded);
	}

	[Fact]
	public void Job16_the_diver_goes_left_and_down_kills_on_touch_and_scores_off_its_band()
	{
		Level();
		Spawn(diver, -10, -25);
		Do("wait 1.5");
		Assert.Equal("1", Text("score"));
		var dive = Spawn(diver, 4, 4.5f);
		Do("wait 0.5");
		Assert.True(dive.transform.position.x < 3 && dive.transform.position.y < 3.5f);
		Do("wait 0.5");
		Assert.True(Killed);
		Assert.True(RunEnded);
	}

	[Fact]
	public void Job17_the_flyer_flies_off_after_5s_on_the_ground_and_catches_only_from_the_air()
	{
		Level();
		var walker = Spawn(flyer, -10, 2);
		// After one second the player walks left for 1.8 s, to about -9, beside the flyer that
		// landed at -10, and is not caught.
		Do("wait 1", "touch bentrai", "wait 1.8", "touch nhanut");
		Assert.InRange(walker.transform.position.y, 0.4f, 0.6f);
		Assert.False(RunEnded);
		Do("wait 3");
		Assert.True(walker.transform.position.y > 5);
		Do("wait 11");
		Assert.Equal("1", Text("score"));
		var player = Player.transform;
		// Dropped from 6 above the player, the flyer reaches it from the air.
		Spawn(flyer, player.position.x, 6);
		Do("wait 1.5");
		Assert.True(RunEnded);
		// player holds the Transform: its bool checks the destroyed object, but position still
		// reads, since only GameObject.transform throws; above 40 shows it was carried up.
		Assert.False(player);
		Assert.True(player.position.y > 40);
		// The stub's MissingReferenceException would show in the output, by type name, if any
		// script touched the destroyed player's transform.
		Assert.DoesNotContain("MissingReferenceException", Printed());
	}

	[Fact]
	public void Job18_the_grabber_catches_the_player_dies_to_shots_and_food_and_scores_2()
	{
		Level();
		Spawn(grabber, -19, 0.5f);
		Do("wait 7");
		Assert.Equal("2", Text("score"));
		var shot = Spawn(grabber, 8, 0.5f);
		Do("touch fire", "wait 0.5");
		Assert.False(shot);
		Assert.Null(Object.FindObjectOfType<dieukhienp>());
		var fed = Spawn(grabber, 8, 0.5f);
		// The food is copied from the naunuong template, between the grabber at 8 and the player
		// at 0.
		var food = Object.Instantiate(Object.FindObjectOfType<naunuong>().thucan, new Vector3(4, 0.5f), Quaternion.identity);
		Do("wait 0.5");
		Assert.False(fed);
		Assert.False(food);
		var grab = Spawn(grabber, 3, 0.5f);
		Do("wait 0.5");
		Assert.True(RunEnded);
		Assert.True(Player.transform.position.x < 0);
		// The same x shows the player is held by the grabber.
		Assert.Equal(grab.transform.position.x, Player.transform.position.x);
	}

	[Fact]
	public void Job19_the_frog_goes_to_the_player_who_touches_it_and_flies_off_when_a_creepy_hits_it()
	{
		Level();
		Spawn(frog, 3, 0.5f);
		Do("wait 0.5");
		Assert.Null(Object.FindObjectOfType<dieukhienai6>());
		// "ech" is also the name of the hidden child that Scenes.Map1 gives the player, which the
		// next assertion finds active.
		Assert.Equal("ech", Player.GetComponent<dieukhien>().items);
		Assert.NotNull(GameObject.Find("ech"));
		var hit = Spawn(frog, -8, 0.5f);
		// The runner starts 1.5 to the frog's right and runs left into it.
		var creep = Spawn(runner, -6.5f, 0.5f);
		Do("wait 1");
		Assert.False(creep);
		Assert.True(hit.transform.position.y > 10);
	}

	[Fact]
	public void The_frog_is_not_given_when_a_creepy_hits_it_as_it_touches_the_player()
	{
		Level();
		var hit = Spawn(frog, 0.5f, 0.5f);
		// The frog at 0.5 and the runner at 1.2 both touch the player's box in the same frames.
		Spawn(runner, 1.2f, 0.5f);
		Do("wait 0.5");
		Assert.True(hit);
		Assert.NotEqual("ech", Player.GetComponent<dieukhien>().items);
	}

	[Fact]
	public void Job20_the_spider_kills_on_touch_and_goes_after_5s()
	{
		Level();
		var away = Spawn(spider, -10, 0.5f);
		Do("wait 4.9");
		Assert.True(away);
		Do("wait 0.2");
		Assert.False(away);
		Spawn(spider, 0, 0.5f);
		Do("wait 0.1");
		Assert.True(Killed);
		Assert.True(RunEnded);
	}

	[Fact]
	public void Job21_each_spawner_spawns_at_its_place_after_a_random_time_in_its_range_then_at_its_interval()
	{
		for (var i = 0; i < 6; i++)
		{
			Engine.Load("map1");
			// Raised above the longest wait, so the countdown never loads the menu mid-loop.
			Object.FindObjectOfType<dieukhienthoigian>().startingtime = 300;
			// With the player inactive, no enemy can end the run while the spawner is timed.
			Player.SetActive(false);
			var all = GameObject.Find("spawners").transform;
			for (var j = 0; j < 6; j++)
				all.GetChild(j).gameObject.SetActive(i == j);
			// One frame runs each active Start, after which the spawner's first time and interval
			// are read.
			Engine.Step();
			var s = all.GetChild(i).GetComponent<MonoBehaviour>();
			// The upper bound depends on the spawner's type: 100 for spawner, 50 for spawner1 and
			// 10 for spawner3.
			float first = Field<float>(s, "xuathien"), delay = Field<float>(s, "delay"), most = s is spawner ? 100 : s is spawner1 ? 50 : 10;
			Assert.InRange(first, 3, most);
			Assert.InRange(delay, 3, most);
			var name = Field<GameObject>(s, "aicreep").name;
			// Copies carry the template's name and are appended last, so FindLast gives the latest
			// spawn.
			Func<GameObject> newest = () => Engine.Active().FindLast(g => g.name == name);
			// Running to first - 0.1 s and then 0.2 s more brackets the first spawn to within a
			// tenth of a second either way.
			Engine.Run(first - 0.1f);
			Assert.Null(newest());
			Engine.Run(0.2f);
			var one = newest();
			Assert.InRange((one.transform.position - s.transform.position).x, -2.5f, 2.5f);
			Engine.Run(delay - 0.2f);
			Engine.Run(0.2f);
			var two = newest();
			Assert.NotSame(one, two);
			Assert.InRange((two.transform.position - s.transform.position).x, -2.5f, 2.5f);
		}
	}

	[Fact]
	public void Job22_the_frog_carried_into_the_fire_is_grilled_into_food_eaten_only_after_10s()
	{
		Level();
		Spawn(frog, 2, 0.5f);
		// Walking left for 0.9 s at speed 5 takes the player, carrying the frog, to about -4.5,
		// touching the fire at -5.
		Do("wait 0.5", "touch bentrai", "wait 0.9", "touch nhanut");
		Assert.Equal("none", Player.GetComponent<dieukhien>().items);
		Assert.Null(GameObject.Find("ech"));
		var food = Object.FindObjectOfType<thucan>();
		Assert.Equal(-9, food.transform.position.x);
		// About 0.8 s further left reaches the food at -9, which must still be there.
		Do("touch bentrai", "wait 0.8", "touch nhanut");
		Assert.True(food);
		// After more than 10 s, the food is eaten on the next touch and adds its 5 points.
		Do("touch benphai", "wait 0.5", "touch nhanut", "wait 10", "touch bentrai", "wait 0.5", "touch nhanut");
		Assert.False(food);
		Assert.Equal("5", Text("score"));
	}

	[Fact]
	public void Job23_no_banner_in_play_one_at_game_over_and_none_after_play_again()
	{
		Level();
		Do("wait 1");
		Assert.DoesNotContain("banner", Printed());
		Spawn(spider, 0, 0.5f);
		Do("wait 2");
		var printed = Printed();
		// Splitting on the line gives 2 parts only when the banner was shown exactly once.
		Assert.Equal(2, printed.Split("Ads: banner shown").Length);
		Assert.Contains("Ads: interstitial shown", printed);
		Do("gameoverscreen GameAgain");
		Assert.Contains("Ads: banner destroyed", Printed());
	}

	[Fact]
	public void Job24_the_interstitial_buys_android_test_purchased_and_refuses_other_skus()
	{
		Menu();
		// The interstitial's client is the stub's own, cast back so the test can call Purchase.
		var store = (StandInAdClient)Object.FindObjectOfType<GoogleMobileAdsDemoScript>().interstitial.client;
		// A SKU the handler refuses returns false before anything finishes the purchase.
		Assert.False(store.Purchase("android.test.canceled"));
		Assert.False(store.PurchaseFinished);
		Assert.True(store.Purchase("android.test.purchased"));
		Assert.True(store.PurchaseFinished);
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
	}
}
