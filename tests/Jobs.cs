using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of ../shared/JOBS.md, run as the example runs it, on its typed commands
public class Jobs
{
	// A new run of the example from its splash, with these values saved before it
	static void Begin(params (string key, int value)[] saved)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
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

	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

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
		Run("press 960 540", "drag 1200 700", "release 1800 380");
		Assert.Equal(22.5f, view.localEulerAngles.y, 3);
		Assert.True(view.localEulerAngles.x < 0);
		Assert.Equal(60f, gun.cam.fieldOfView);
		Run("press 1800 120", "release 1800 120");
		Assert.Equal(29, gun.rounds);
		Run("press 1800 380", "release 1800 380");
		Assert.Equal(gun.zoomView, gun.cam.fieldOfView);
		Run("click Camera SetPause true", "press 1800 120", "drag 960 540", "release 960 540");
		Assert.Equal(29, gun.rounds);
		Assert.Equal(22.5f, view.localEulerAngles.y, 3);
	}
}
