/*
 * Checks the game through Host.Run's typed commands, the same ones the example reads, and asserts
 * on loaded scenes, saved values and object states. Each test starts with Begin, which points
 * PlayerPrefs at a temporary file, clears that file and the engine, seeds saved values and runs
 * the splash to the main menu. Play goes on from there through the level panel into a level. All
 * tests share the static Engine, Input, Time and PlayerPrefs state, so parallel runs are turned
 * off.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, each run as the example runs it, on its typed commands
public class Jobs
{
	// A new run of the example from its splash, with these values saved before it
	static void Begin(params (string key, int value)[] saved)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		// The file is deleted, then Reset drops the cached values, so the next read starts empty.
		// Seeding comes after Reset so the seeded values are not dropped along with the old cache.
		File.Delete(PlayerPrefs.path);
		Engine.Reset();
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		Host.Begin();
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	// Level n started from the level panel, a second into its clock
	static gGame Play(int level, params (string key, int value)[] saved)
	{
		Begin(saved);
		// "wait 1" is 60 frames, one second into the level's clock.
		Run("click Menu LoadLevels", "click LevelsLoad LoadLV" + level, "wait 1");
		return Find<gGame>("Camera");
	}

	/// <summary>
	/// Throws if no active object has that name, so tests check for absent objects with
	/// GameObject.Find directly.
	/// </summary>
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	static string Sprite(string button, string child) => GameObject.Find(button).transform.FindChild(child).GetComponent<Image>().sprite.name;

	[Fact]
	public void Splash_loads_the_main_menu()
	{
		Begin();
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find<gMenu>("Menu"));
	}

	[Fact]
	public void Player_turns_shoots_and_zooms_only_while_unpaused()
	{
		Begin();
		Run("click Menu LoadLevels", "click Levels LoadGame 1", "wait 1");
		Transform view = GameObject.Find("Player").transform;
		GunHanddle gun = Find<GunHanddle>("Player");
		// The drag moves (240, 160), right and up, so yaw grows, and since Aim subtracts y, pitch
		// goes below zero. The release lands in the zoom area, but a release counts only for the
		// area its press began in, so zoom stays at 60.
		Run("press 960 540", "drag 1200 700", "release 1800 380");
		Assert.Equal(22.5f, view.localEulerAngles.y, 3);
		Assert.True(view.localEulerAngles.x < 0);
		Assert.Equal(60f, gun.cam.fieldOfView);
		// GUI y 960 is inside the shoot area, so one round is spent: 30 down to 29.
		Run("press 1800 120", "release 1800 120");
		Assert.Equal(29, gun.rounds);
		Run("press 1800 380", "release 1800 380");
		Assert.Equal(gun.zoomView, gun.cam.fieldOfView);
		// After pausing, the same shoot press and drag must change nothing.
		Run("click Camera SetPause true", "press 1800 120", "drag 960 540", "release 960 540");
		Assert.Equal(29, gun.rounds);
		Assert.Equal(22.5f, view.localEulerAngles.y, 3);
	}

	[Fact]
	public void Main_menu_quits()
	{
		Begin();
		Run("click Menu AppQuit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Level_select_shows_saved_stars_and_starts_only_open_levels()
	{
		// Levels 1 and 2 have 3 and 1 saved stars and level 3 has none. Level 4 is expected to be
		// locked and not to start.
		Begin(("pelevel", 2), ("lvl1", 3), ("lvl2", 1));
		Run("click Menu LoadLevels");
		Assert.Equal("star3", Sprite("Button1", "Image"));
		Assert.Equal("star1", Sprite("Button2", "Image"));
		Assert.Equal("star0", Sprite("Button3", "Image"));
		Assert.Equal("starLocked", Sprite("Button4", "Image"));
		Assert.Equal("blocked", Find<Image>("Button4").sprite.name);
		Assert.False(GameObject.Find("Button4").transform.FindChild("Text").gameObject.activeSelf);
		GameObject load = Find<gLevels>("Levels").load;
		Run("click Levels LoadGame 4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(load.activeSelf);
		Run("click Levels LoadGame 3");
		Assert.True(load.activeSelf);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, Find<gGame>("Camera").GetLevel());
	}

	[Fact]
	public void Level_panel_shows_the_level_a_win_unlocks_and_the_money()
	{
		Play(1, ("pmoney", 25));
		// Winning level 1 is expected to reveal Level2 only, and to show the seeded 25 money as
		// text.
		Run("click Camera AddScore 2", "click Camera LoadLevelsMenu");
		Assert.NotNull(GameObject.Find("Level2"));
		Assert.Null(GameObject.Find("Level3"));
		Assert.Equal("25", Find<Text>("Money").text);
		Run("click LevelsLoad shopON");
		Assert.Null(GameObject.Find("Money"));
		Run("click LevelsLoad levelON");
		Assert.NotNull(GameObject.Find("Money"));
	}

	[Fact]
	public void LoadLV3_plays_level_3_with_a_need_of_6()
	{
		gGame game = Play(3);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(3, game.GetLevel());
		// Five points leave level 3 going; the sixth reaches its need of 6 and wins.
		Run("click Camera AddScore 5");
		Assert.False(game.isPaused());
		Run("click Camera AddScore 1");
		Assert.NotNull(GameObject.Find("WinScreen"));
	}

	[Fact]
	public void NextLvl_after_winning_level_1_plays_level_2()
	{
		Play(1);
		Run("click Camera AddScore 2", "click Camera NextLvl", "wait 1");
		gGame game = Find<gGame>("Camera");
		Assert.Equal(2, game.GetLevel());
		Assert.True(game.p_Time < 10000);
	}

	[Theory]
	[InlineData(9921, 3)]
	[InlineData(9920, 2)]
	[InlineData(9870, 1)]
	[InlineData(9800, 0)]
	public void A_win_earns_stars_by_the_time_left(int timeLeft, int stars)
	{
		gGame game = Play(1);
		Run("set Camera p_Time " + timeLeft, "click Camera AddScore 2");
		Assert.Equal(stars, PlayerPrefs.GetInt("lvl1"));
		Assert.Equal(1, PlayerPrefs.GetInt("pelevel"));
		Assert.NotNull(GameObject.Find("WinScreen"));
		Assert.Null(GameObject.Find("Player"));
		Assert.True(game.isPaused());
	}

	[Fact]
	public void A_replay_keeps_the_best_stars_and_the_furthest_level()
	{
		Play(1, ("lvl1", 3), ("pelevel", 3));
		// A zero-star win with p_Time 0 must not lower the saved 3 stars or the saved level 3.
		Run("set Camera p_Time 0", "click Camera AddScore 2");
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
		Assert.Equal(3, PlayerPrefs.GetInt("pelevel"));
	}

	[Fact]
	public void The_clock_at_zero_loses_once_and_pauses()
	{
		gGame game = Play(1);
		// 10030 seconds is 601800 frames, enough for the clock to reach zero, which the test
		// expects.
		Run("wait 10030");
		Assert.NotNull(GameObject.Find("LoseScreen"));
		Assert.Null(GameObject.Find("Player"));
		Assert.True(game.isPaused());
		Run("click Camera SetPause false", "wait 1");
		Assert.False(game.isPaused());
	}

	[Fact]
	public void The_in_game_menu_wins_once_past_ScorestoWin_and_hides_the_sign()
	{
		Play(1);
		// Console output is captured so the win message can be counted, then restored before
		// asserting.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// 12 is past the ScorestoWin of 10 set by the example. A tenth of a second later, exactly
		// one "Finished level" line is expected.
		Run("click InGameMenu go", "set InGameMenu Scores 12", "wait 0.1");
		Console.SetOut(console);
		Assert.Null(GameObject.Find("ReadyGo"));
		Assert.NotNull(GameObject.Find("WinScreen"));
		Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("Finished level"));
	}

	// The path to each menu's object: the main menu, the level select, a level, the level won, the next level
	static readonly string[] path = { "click Menu LoadLevels", "click LevelsLoad LoadLV1", "click Camera AddScore 2", "click Camera NextLvl" };

	[Theory]
	[InlineData(0, "click Menu LoadLevels", 1)]
	[InlineData(1, "click Levels LoadMenu", 0)]
	[InlineData(1, "click LevelsLoad LoadMenu", 0)]
	[InlineData(2, "click InGameMenu MLoad", 0)]
	[InlineData(2, "click InGameMenu TheseLoad", 2)]
	[InlineData(3, "click Camera NextLvl", 3)]
	[InlineData(3, "click Camera ReloadLevel", 2)]
	[InlineData(3, "click Camera LoadMenu", 1)]
	[InlineData(3, "click Camera LoadLevelsMenu", 1)]
	[InlineData(4, "click Camera ReloadLevel", 3)]
	public void Each_menu_loads_its_scene_unpaused(int steps, string click, int scene)
	{
		Begin();
		// path[..steps] runs the first steps commands: 0 stays on the main menu, and 3 ends with
		// level 1 won.
		Run(path[..steps]);
		Run(click);
		Assert.Equal(scene, Application.loadedLevel);
		// A win pauses, so loading a scene from any menu, including the win screen, is expected to
		// restore timeScale to 1.
		Assert.Equal(1, Time.timeScale);
	}
}
