// The start: does the host's part for the game's scripts, and no more. It builds the scenes they
// load (engine scenes are not written: it makes the objects and sets their public fields, with
// blank placeholder sprites and textures), runs frames and feeds typed input, one command a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Reads one command a line until input ends or Engine.quit is set. Quit is checked before each
	/// read, so nothing after a quitting command runs.
	/// </summary>
	static void Main()
	{
		Begin();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// Reflection wraps the exception of a method it calls, so the innermost message is
				// printed and the next line is still read.
				Console.WriteLine("Failed: " + e.GetBaseException().Message);
			}
		}
	}

	// Registers the scenes by build index, then starts from a splash object whose scene is 0
	public static void Begin()
	{
		Engine.scenes[0] = () => Make("Menu").AddComponent<gMenu>();
		Engine.scenes[1] = LevelSelect;
		for (int i = 2; i <= 11; i++)
			Engine.scenes[i] = Level;
		Make("Splash").AddComponent<SceneLoad>().scene = 0;
		// A LoadLevel request is only built at the start of the next frame, so this second frame
		// loads any scene asked for during the first.
		Engine.Frame();
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// A blank line gives a null command, which matches no branch and prints nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.FirstOrDefault();
		GameObject o = w.Length > 1 ? GameObject.Find(w[1]) : null;
		Component[] parts = o?.GetComponents<Component>() ?? new Component[0];
		// The first component, in the order added, that has a public member of exactly that name.
		Component target = parts.FirstOrDefault(c => w.Length > 2 && c.GetType().GetMember(w[2]).Length > 0);
		if (command == "click" && target != null)
		{
			// as a UI button's OnClick calls it
			MethodInfo m = target.GetType().GetMethod(w[2]);
			// The words after the method name become its arguments in order, each converted to its
			// parameter's type: "SetPause true" passes a bool and "LoadGame 4" an int.
			object result = m.Invoke(target, w.Skip(3).Select((a, i) => Convert.ChangeType(a, m.GetParameters()[i].ParameterType)).ToArray());
			if (result != null)
				Console.WriteLine(result);
			// This frame turns a LoadLevel request into the loaded scene, so "click Menu
			// LoadLevels" leaves scene 1 loaded.
			Engine.Frame();
		}
		else if (command == "set" && target != null && w.Length > 3)
		{
			// No frame runs here; the new value is seen by the next command that runs one.
			FieldInfo f = target.GetType().GetField(w[2]);
			f.SetValue(target, Convert.ChangeType(w[3], f.FieldType));
		}
		else if (command == "inspect" && o != null)
		{
			foreach (Component c in parts)
				foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.DeclaringType == c.GetType()))
					Console.WriteLine(c.GetType().Name + "." + f.Name + " = " + f.GetValue(c));
		}
		else if ((command == "press" || command == "drag" || command == "release") && w.Length > 2)
		{
			// Frame copies held into was at its end. A press therefore reads as button-down for
			// one frame, and a release as button-up for one frame.
			Input.held = command != "release";
			Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			Engine.Frame();
		}
		else if (command == "wait" && w.Length > 1)
		{
			// Sixty frames a second: "wait 1" runs 60 frames, or fewer if a frame quits.
			for (int i = 0; i < float.Parse(w[1]) * 60 && !Engine.quit; i++)
				Engine.Frame();
		}
		else if (command == "show")
		{
			Console.WriteLine("scene " + Application.loadedLevel);
			foreach (GameObject a in Engine.objects.Where(a => a.activeInHierarchy))
				Console.WriteLine("  " + a.transform.parent?.gameObject.name + "/" + a.name + " " + a.GetComponent<Text>()?.text + " " + a.GetComponent<Image>()?.sprite);
		}
		else if (o == null && w.Length > 1 && (command == "click" || command == "set" || command == "inspect"))
			Console.WriteLine("No active object " + w[1]);
		else if (command != null)
			Console.WriteLine("Not understood: " + line);
	}

	static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		// Hiding a parent hides its children too, since activeInHierarchy walks up through the
		// parents.
		o.transform.parent = parent?.transform;
		return o;
	}

	static Sprite Art(string name) => new Sprite { name = name };

	static void LevelSelect()
	{
		gLevels levels = Make("Levels").AddComponent<gLevels>();
		// Order matters: star0 to star3 by index, then starLocked at index 4.
		levels.star = new[] { Art("star0"), Art("star1"), Art("star2"), Art("star3"), Art("starLocked") };
		levels.blocked = Art("blocked");
		levels.load = Make("Loading", false);
		levels.btn = new GameObject[6];
		for (int n = 0; n < 6; n++)
		{
			levels.btn[n] = Make("Button" + (n + 1));
			levels.btn[n].AddComponent<Image>().sprite = Art("button");
			Make("Image", true, levels.btn[n]).AddComponent<Image>();
			Make("Text", true, levels.btn[n]).AddComponent<Text>().text = (n + 1).ToString();
		}
		LevelsLoad panel = Make("LevelsLoad").AddComponent<LevelsLoad>();
		panel.panellevel = Make("Panel");
		panel.LoadIND = Make("LoadIND", false);
		// Money is a child of Panel, so hiding Panel also hides Money from GameObject.Find.
		panel.YOURMANY = Make("Money", true, panel.panellevel).AddComponent<Text>();
		for (int n = 2; n <= 10; n++)
			typeof(LevelsLoad).GetField("Level" + n).SetValue(panel, Make("Level" + n, false, panel.panellevel));
	}

	// The game scene of every level: gGame reads which level from the saved values
	static void Level()
	{
		GameObject cam = Make("Camera");
		gGame game = cam.AddComponent<gGame>();
		cam.AddComponent<Camera>();
		game.screenGame = Make("GameScreen");
		game.screenPause = Make("PauseScreen", false);
		game.screenWin = Make("WinScreen", false);
		game.screenLose = Make("LoseScreen", false);
		game.player = Make("Player");
		game.player.AddComponent<FPSController>();
		// The gun zooms the player's own camera, whose field of view starts at 60.
		game.player.AddComponent<GunHanddle>().cam = game.player.AddComponent<Camera>();
		FPSInputController input = game.player.AddComponent<FPSInputController>();
		// Areas use GUI coordinates, with y counted down from the top. Input (1800, 120) is GUI y
		// 1080 - 120 = 960, inside the shoot area's 860 to 1060. Input (1800, 380) is GUI y 700,
		// inside the zoom area's 600 to 800.
		input.touchAim = new TouchScreenVal { area = new Rect(0, 0, Screen.width, Screen.height) };
		input.touchShoot = new TouchScreenVal { area = new Rect(1700, 860, 200, 200), texture = new Texture2D { name = "shoot" } };
		input.touchZoom = new TouchScreenVal { area = new Rect(1700, 600, 200, 200), texture = new Texture2D { name = "zoom" } };
		MenuLoad menu = Make("InGameMenu").AddComponent<MenuLoad>();
		menu.readygo = Make("ReadyGo");
		menu.ScorestoWin = 10;
	}
}
