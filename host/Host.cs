/*
 * Starts a local GameServer unless --server names one, then resets the engine and the game's
 * static fields, builds the first scene and runs one second of frames. Command turns each text
 * line into an action on EngineHost, runs frames so the game can react, and returns a reply. Show
 * reports what is on screen. The quit flag is set by the quit command, or when the engine asks to
 * quit after frames run; Program stops reading lines once it is set. Engine log lines go through
 * Print into output and to the console.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part of a player: starts the server stand-in, builds the scenes, runs the frames
// and takes the typed commands (tap, click, gui, type, pause, resume, wait, show, quit).
public class Host
{
	/// <summary>
	/// Null when --server gives a URL; otherwise the GameServer started here, which Stop shuts
	/// down.
	/// </summary>
	public GameServer server;
	/// <summary>
	/// Holds every line the engine logs through Print for the whole run, as well as echoing it to
	/// the console.
	/// </summary>
	public StringBuilder output = new StringBuilder();
	public bool quit;
	/// <summary>
	/// Counts the entries of EngineHost.sounds that Show has already reported, so each Show lists
	/// only newer ones.
	/// </summary>
	private int soundsShown;

	public Host (params string[] args)
	{
		string url = null;
		string data = Path.Combine(Path.GetTempPath(), "game-save");
		string scene = "Init";
		int w = 640, h = 1136, seed = 0;
		// --competition takes no value, so it is removed before the pairs are read; left in, it
		// would put every later name and value out of step.
		List<string> options = new List<string>(args);
		bool competition = options.Remove("--competition");
		args = options.ToArray();
		// Arguments are read as name and value pairs. An unknown name skips its value, and a
		// trailing name with no value is ignored. For example, --screen 750x1334 gives w 750 and h
		// 1334.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			string v = args[i + 1];
			switch (args[i]) {
			case "--server": url = v; break;
			case "--data": data = v; break;
			case "--screen": w = int.Parse(v.Split('x')[0]); h = int.Parse(v.Split('x')[1]); break;
			case "--seed": seed = int.Parse(v); break;
			case "--scene": scene = v; break;
			}
		}
		if (url == null) {
			server = new GameServer(0);
			server.Start();
			url = server.url;
		}
		EngineHost.Reset();
		EngineHost.log = Print;
		Directory.CreateDirectory(data);
		EngineHost.dataPath = data;
		EngineHost.SetScreen(w, h);
		// Runs before the competition flag and the seed are set, so resetting the static fields
		// cannot undo them.
		ResetGame();
		RankersManager.competition = competition;
		UnityEngine.Random.InitState(seed);
		Scenes.serverURL = url;
		EngineHost.sceneBuilder = Scenes.Build;
		EngineHost.StartScene(scene);
		// One second of frames lets the first scene start before any command is read.
		EngineHost.Run(1f);
	}

	static Dictionary<FieldInfo, object> firstValues;

	// Puts every static field of the game's classes back to its first value, as a new process would have them.
	static void ResetGame ()
	{
		// The first call records the values; every call, the first included, then writes them
		// back.
		if (firstValues == null) {
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Type t in Types()) {
				// Open generic types are skipped, because their static fields cannot be read
				// without type arguments.
				if (t.IsGenericTypeDefinition) {
					continue;
				}
				// Running the class constructor first makes static initializers run, so the
				// recorded values are those a fresh start has.
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						firstValues[f] = f.GetValue(null);
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> v in firstValues) {
			// Writing back a recorded list would restore the same object the game has since
			// filled, so a list field gets a new instance of its type instead. Other values are
			// written back as recorded.
			v.Key.SetValue(null, v.Value is IList ? Activator.CreateInstance(v.Value.GetType()) : v.Value);
		}
	}

	static List<Type> Types ()
	{
		List<Type> types = new List<Type>(typeof(Init).Assembly.GetTypes());
		types.AddRange(typeof(WebViewObject).Assembly.GetTypes());
		return types;
	}

	void Print (string line)
	{
		output.AppendLine(line);
		Console.WriteLine(line);
	}

	public string Command (string line)
	{
		// Splits off the command word; the rest, trimmed, is its argument, which is empty when
		// there is none.
		string[] w = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		bool done = true;
		switch (w[0]) {
		case "tap":
			string[] xy = arg.Split(' ');
			float x, y;
			// Two numbers are taken as a screen point; anything else is the name of an object to
			// touch.
			if (xy.Length == 2 && float.TryParse(xy[0], out x) && float.TryParse(xy[1], out y)) {
				EngineHost.Touch(new Vector3(x, y, 0));
			} else {
				if (!EngineHost.TouchObject(arg)) {
					return "nothing named " + arg + " on the screen to tap\n";
				}
			}
			break;
		case "click": done = EngineHost.Click(arg); break;
		case "gui": EngineHost.GuiClick(arg); break;
		case "pause": EngineHost.Pause(true); break;
		case "resume": EngineHost.Pause(false); break;
		case "type":
			// The added space makes the split give two parts even with no text. "type Name  Bob"
			// sets Name's field to "Bob", and "type Name" sets it empty. Only the first active
			// object of that name with an InputField is changed.
			string[] nt = (arg + " ").Split(new char[] { ' ' }, 2);
			done = false;
			foreach (GameObject go in EngineHost.AllObjects()) {
				if (go.name == nt[0] && go.activeInHierarchy && go.GetComponent<InputField>() != null) {
					go.GetComponent<InputField>().text = nt[1].Trim();
					done = true;
					break;
				}
			}
			break;
		// wait runs the given seconds instead of the usual one; show and quit run no frames.
		case "wait": EngineHost.Run(float.Parse(arg)); return Quit();
		case "show": return Show();
		case "quit": quit = true; return "";
		case "": return "";
		default: return "unknown command: " + w[0] + "\n";
		}
		if (!done) {
			return "nothing named " + arg + " to " + w[0] + "\n";
		}
		// After an action, one second of frames lets the game react before the quit check.
		EngineHost.Run(1f);
		return Quit();
	}

	string Quit ()
	{
		if (EngineHost.quitRequested) {
			quit = true;
			return "the game quit\n";
		}
		return "";
	}

	// What a player would see: the objects on screen with their sprites and texts, the sounds since the last look, the web view.
	public string Show ()
	{
		StringBuilder sb = new StringBuilder("scene " + EngineHost.activeScene + "\n");
		foreach (GameObject go in EngineHost.AllObjects()) {
			if (!go.activeInHierarchy || !OnScreen(go)) {
				continue;
			}
			string s = "";
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr != null && sr.enabled && sr.sprite != null) {
				s += " sprite " + sr.sprite.name;
			}
			Image img = go.GetComponent<Image>();
			if (img != null && img.enabled && img.sprite != null) {
				s += " image " + img.sprite.name;
			}
			Text txt = go.GetComponent<Text>();
			if (txt != null && txt.enabled && !string.IsNullOrEmpty(txt.text)) {
				s += " text \"" + txt.text.Replace("\n", "\\n") + "\"";
			}
			// eulerAngles gives 0 to 360, so 359.6 rounds to 360 and the modulo turns it into 0,
			// which is not reported.
			int turn = Mathf.RoundToInt(go.transform.eulerAngles.z) % 360;
			// A turn is reported only for objects that show a sprite, image or text.
			if (s != "" && turn != 0) {
				s += " turned " + turn;
			}
			if (s != "") {
				sb.Append("  " + go.name + ":" + s + "\n");
			}
		}
		// For example, with 5 sounds and 3 already shown, entries 3 and 4 are listed and the count
		// becomes 5.
		if (EngineHost.sounds.Count > soundsShown) {
			sb.Append("sounds: " + string.Join(", ", EngineHost.sounds.GetRange(soundsShown, EngineHost.sounds.Count - soundsShown)) + "\n");
			soundsShown = EngineHost.sounds.Count;
		}
		if (EngineHost.guiButtons.Count > 0) {
			sb.Append("gui: " + string.Join(", ", EngineHost.guiButtons) + "\n");
		}
		WebViewObject web = UnityEngine.Object.FindObjectOfType<WebViewObject>();
		if (web != null && web.visible) {
			sb.Append("web view: " + web.url + "\n");
		}
		return sb.ToString();
	}

	static bool OnScreen (GameObject go)
	{
		// With no main camera, every object counts as on screen.
		return Camera.main == null || EngineHost.OnScreen(Camera.main.WorldToScreenPoint(go.transform.position));
	}

	public void Stop ()
	{
		if (server != null) {
			server.Stop();
		}
	}
}
