// Does Unity's part for the scripts: builds the garage (level 1) and the race (level 2), runs frames,
// takes commands from standard input and prints what the scripts draw.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Levels {
	// Registers both levels with the stand-in engine, as Unity's scenes would hold them.
	public static void Register() {
		// Level 1 is the garage: its menu holds the garage-mode options script and the car
		// selector, and a spawn point shows the chosen car.
		Host.levels[1] = () => {
			GameObject menu = Add(new GameObject("menu"));
			menuoptions options = menu.AddComponent<menuoptions>();
			options.garage = true;
			options.customSkin = new GUISkin();
			menu.AddComponent<movenumbcar>().customSkin = new GUISkin();
			Common(menu);
			Spawn();
		};
		// Level 2 is the race: a pause menu, the cars, a painted bot, two poles and a props
		// holder.
		Host.levels[2] = () => {
			GameObject menu = Add(new GameObject("menu"));
			menu.AddComponent<menupause>().customSkin = new GUISkin();
			Common(menu);
			Spawn();
			GameObject bot = Add(new GameObject("bot"));
			bot.transform.position = new Vector3(3, 0, 0);
			random_color paint = bot.AddComponent<random_color>();
			// Body puts each part in the scene with its own MeshRenderer, so the bot's two parts
			// have separate materials.
			paint.body = new GameObject[] { Body("bot body"), Body("bot roof") };
			paint.col = new Color[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) };
			// The poles are tagged "stolb" and stand at (-5, 0, 0) with no turn, and at (-5, 0,
			// 20) turned 90 degrees about y.
			for (int i = 0; i < 2; i++) {
				GameObject pole = Add(new GameObject("pole " + i));
				pole.tag = "stolb";
				pole.transform.position = new Vector3(-5, 0, 20 * i);
				pole.transform.rotation = Quaternion.Euler(0, 90 * i, 0);
			}
			// The lamp is never added to the scene, so no frame runs it; only remake's field a
			// holds it.
			GameObject lamp = new GameObject("lamp");
			lamp.AddComponent<MeshRenderer>();
			Add(new GameObject("props")).AddComponent<remake>().a = lamp;
		};
	}

	static void Common(GameObject menu) {
		menu.AddComponent<loadskr>();
		menu.AddComponent<timeAd>();
		menu.AddComponent<seefps>();
	}

	static void Spawn() {
		GameObject[] cars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The cars are not added to the scene, so frames never run them. spawn copies one into
			// the scene, and Instantiate resets Awake and Start on each copied component.
			cars[i] = new GameObject("car " + i);
			cars[i].AddComponent<Rigidbody>();
			cars[i].AddComponent<realspeed>();
			cars[i].AddComponent<MeshRenderer>();
		}
		GameObject point = Add(new GameObject("spawn"));
		point.transform.position = new Vector3(0, 0, 5);
		point.AddComponent<spawn>().cars = cars;
	}

	static GameObject Body(string name) {
		GameObject body = Add(new GameObject(name));
		body.AddComponent<MeshRenderer>();
		return body;
	}

	static GameObject Add(GameObject o) {
		Host.scene.Add(o);
		return o;
	}
}

public static class Program {
	public static void Main(string[] args) {
		// float.Parse and the printed numbers use the invariant culture, so "0.5" reads as one
		// half on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		// The level comes from the first argument and defaults to 1. A level with no registered
		// builder throws KeyNotFoundException.
		Host.Load(args.Length > 0 ? int.Parse(args[0]) : 1);
		// The first frame runs Awake, Start and OnGUI, so there is a screen to print and buttons
		// to click.
		Host.Frame();
		PrintScreen();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			// The line splits at its first space only, so "click Quality: Fast" keeps the space
			// inside the button text.
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			KeyCode key;
			switch (words[0]) {
			case "click":
				// A miss prints a note and skips the screen print through continue.
				if (!Host.Click(rest)) {
					Console.WriteLine("no button shows \"" + rest + "\"");
					continue;
				}
				// The first frame takes the click and the second draws the screen it leads to.
				Frames(2);
				break;
			case "key":
				if (!Enum.TryParse(rest, out key)) {
					Console.WriteLine("no key " + rest);
					continue;
				}
				// The key stays down only until the end of the next frame.
				Host.Press(key);
				Frames(2);
				break;
			case "wait":
				// Each second is 60 frames, and the product is truncated: "wait 0.5" runs 30
				// frames and "wait 0.01" runs none.
				Frames((int)(float.Parse(rest) * 60));
				break;
			case "velocity":
				// This needs three numbers. It sets every Rigidbody in the scene, which means the
				// spawned car copies.
				string[] v = rest.Split(' ');
				Vector3 velocity = new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
				foreach (GameObject o in Host.scene) {
					Rigidbody body = o.GetComponent<Rigidbody>();
					if (body != null) body.velocity = velocity;
				}
				Frames(2);
				break;
			case "scene":
				PrintScene();
				break;
			// Unknown words and blank lines print the command list.
			default:
				Console.WriteLine("commands: click TEXT, key NAME, wait SECONDS, velocity X Y Z, scene");
				continue;
			}
			PrintScreen();
		}
	}

	static void Frames(int count) {
		for (int i = 0; i < count && !Application.quit; i++) Host.Frame();
	}

	static void PrintScreen() {
		Console.WriteLine("--- screen");
		foreach (Drawn d in Host.drawn) {
			// GUILayout labels have no rect of their own, so none is printed for them.
			Console.WriteLine(d.kind + " \"" + d.text + "\"" + (d.kind == "GUILayout.Label" ? "" : " " + d.rect));
		}
	}

	static void PrintScene() {
		Console.WriteLine("--- scene");
		foreach (GameObject o in Host.scene) {
			string text = o.name + " [" + o.tag + "] at " + o.transform.position;
			MeshRenderer renderer = o.GetComponent<MeshRenderer>();
			if (renderer != null) {
				foreach (Material m in renderer.materials) text += " " + m.color;
			}
			Console.WriteLine(text);
			foreach (Component c in o.components) {
				text = "  " + c.GetType().Name;
				// GetFields returns public static and instance fields alike, and only int, float
				// and bool values are printed.
				foreach (FieldInfo f in c.GetType().GetFields()) {
					object value = f.GetValue(c);
					if (value is int || value is float || value is bool) text += " " + f.Name + "=" + value;
				}
				Console.WriteLine(text);
			}
		}
	}
}
