// The start of the game: does the engine's part. It builds the scene, runs the frame loop and
// turns typed commands (one per line on standard input) into frames, clicks, touches and keys,
// then prints what the screen shows. Usage: dotnet run --project host [-- --data DIR]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Drives the game from standard input. Main takes the save folder from --data, or savedata under
/// the working directory by default. Start builds the scene and wakes its scripts, and each later
/// line goes to Execute until input ends or Application.Quit sets Engine.quit. Execute turns a
/// command into input state for the engine (mouse, touches, keys, axes, tilt) or into a direct
/// call, and runs the frames it needs. It then prints what the last OnGUI pass drew, the enabled
/// GUITextures, the GUITexts and the Player's GameMain state. Input that stands for one press is
/// set before Frames and cleared after it, so scripts see it only in those frames.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "savedata");
		// The loop stops one short of the end so args[i + 1] exists; a trailing --data with no
		// folder is ignored, and the last --data given wins.
		for( int i = 0; i + 1 < args.Length; i++ )
			if( args[i] == "--data" )
				dataPath = Path.GetFullPath(args[i + 1]);
		Start(dataPath, Console.Out);
		string line;
		// Engine.quit is tested before reading, so a quit during one command ends the program
		// without waiting for another line.
		while( !Engine.quit && (line = Console.ReadLine()) != null )
			Execute(line);
		return 0;
	}

	/// <summary>Builds the scene with the saved progress in dataPath and wakes its scripts.</summary>
	public static void Start(string dataPath, TextWriter output)
	{
		Engine.Reset();
		Engine.output = output;
		Application.persistentDataPath = dataPath;
		Scene.Build(Path.Combine(AppContext.BaseDirectory, "GameData.xml"));
		Engine.Start();
	}

	/// <summary>Runs one command, then prints the screen.</summary>
	public static void Execute(string line)
	{
		string[] w = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if( w.Length == 0 || w[0].StartsWith("#") )
			return;
		TextWriter output = Engine.output;
		output.WriteLine("> " + line.Trim());
		// This is the text after the command word with its inner spaces kept, so a name or drawn
		// text with spaces reaches Click and Where whole.
		string rest = line.Trim().Substring(w[0].Length).Trim();
		try
		{
			switch( w[0] )
			{
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "click":
				Click(rest);
				break;
			case "tap":
				Touch(w[1], 1);
				break;
			case "hold":
				Touch(w[1], int.Parse(w[2]));
				break;
			case "key":
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Frames(1);
				Input.keysDown.Clear();
				Frames(1);
				break;
			case "axis":
				// An axis keeps its value after the frame until another axis command or
				// Engine.Reset changes it.
				Input.axes[w[1]] = Number(w[2]);
				Frames(1);
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
				Frames(1);
				break;
			case "move":
				// The last three words are x, y and z, and every word between the command and them
				// is the name: "move Coin01 5 1 0" moves Coin01 to (5, 1, 0). No frame runs.
				Object(string.Join(" ", w, 1, w.Length - 4)).transform.position = new Vector3(Number(w[w.Length - 3]), Number(w[w.Length - 2]), Number(w[w.Length - 1]));
				break;
			case "where":
				Where(Object(rest));
				break;
			case "trigger":
				string message = w[1] == "enter" ? "OnTriggerEnter" : w[1] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
				Object(w[2]).SendMessage(message, Object(w[3]).GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				Frames(1);
				break;
			case "pause":
			case "resume":
				// No frame runs; every script with an OnApplicationPause method gets true for
				// pause and false for resume.
				Engine.SendAll("OnApplicationPause", w[0] == "pause", true);
				break;
			default:
				output.WriteLine("unknown command; see README.md");
				return;
			}
		}
		catch( Exception e )
		{
			// Malformed numbers, unknown key names or missing words print the short message, and
			// other failures, such as an object not found, print their own message. Either way the
			// screen is not printed. Exceptions inside scripts are caught by Engine.Send and never
			// get here.
			output.WriteLine(e is ArgumentException || e is FormatException || e is IndexOutOfRangeException ? "bad command; see README.md" : e.Message);
			return;
		}
		Print(output);
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Object(string name)
	{
		GameObject go = GameObject.Find(name);
		if( go == null )
			throw new InvalidOperationException("no active object " + name);
		return go;
	}

	static void Frames(int n)
	{
		for( int i = 0; i < n && !Engine.quit; i++ )
			Engine.Frame();
	}

	/// <summary>A GUI click at a point, or at the centre of the last drawn text; the mouse goes down and up with it.</summary>
	static void Click(string target)
	{
		string[] xy = target.Split(' ');
		float x, y;
		if( xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) )
		{
			// The last drawn item whose text matches exactly wins, else the last one containing
			// the target; a button drawn at (100, 50, 200, 40) is clicked at (200, 70).
			GUI.Drawn found = GUI.drawn.FindLast(d => d.text == target) ?? GUI.drawn.FindLast(d => d.text.Contains(target));
			if( found == null )
				throw new InvalidOperationException("nothing drawn reads " + target);
			x = found.rect.x + found.rect.width / 2;
			y = found.rect.y + found.rect.height / 2;
		}
		GUI.click = new Vector2(x, y);
		// GUI y runs down from the top and mouse y up from the bottom, so y 70 on the 480-high
		// screen gives 410.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseButton = true;
		Frames(1);
		Input.mouseButton = false;
		Frames(1);
	}

	/// <summary>A touch on a GUITexture's centre for the given frames, then its release.</summary>
	static void Touch(string name, int frames)
	{
		GUITexture texture = Object(name).guiTexture;
		Rect r = texture.GetScreenRect();
		Vector2 centre = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		for( int i = 0; i < frames; i++ )
		{
			// The first frame is Began and the rest Stationary, then one frame is Ended, so tap
			// spends two frames and "hold X 3" spends four.
			Input.touchList.Add(new UnityEngine.Touch(centre, i == 0 ? TouchPhase.Began : TouchPhase.Stationary));
			Frames(1);
			Input.touchList.Clear();
		}
		Input.touchList.Add(new UnityEngine.Touch(centre, TouchPhase.Ended));
		Frames(1);
		Input.touchList.Clear();
	}

	static void Where(GameObject go)
	{
		string extra = "";
		if( go.audio )
			extra += string.Format(" volume {0:0.##}{1}", go.audio.volume, go.audio.isPlaying ? " playing" : "");
		WheelCollider wheel = go.GetComponent<WheelCollider>();
		if( wheel )
			extra += string.Format(" steer {0:0.##} motor {1:0.##} brake {2:0.##}", wheel.steerAngle, wheel.motorTorque, wheel.brakeTorque);
		if( go.renderer )
			extra += string.Format(" shader {0} detail {1}{2}", go.renderer.material.shader == null ? "-" : go.renderer.material.shader.name,
				go.renderer.material.textures.ContainsKey("_Detail") ? go.renderer.material.textures["_Detail"] : null, go.renderer.enabled ? "" : " hidden");
		Engine.output.WriteLine("{0} at {1} turned {2}{3}", go.name, go.transform.position, go.transform.rotation.eulerAngles, extra);
	}

	static void Print(TextWriter output)
	{
		foreach( GUI.Drawn d in GUI.drawn )
		{
			if( d.rect.width <= 0 || d.rect.height <= 0 )
				continue;
			if( d.kind == "label" && d.text == "" )
				output.WriteLine("  image {0}", d.rect);
			else if( d.kind == "label" )
				output.WriteLine("  \"{0}\"", d.text.Replace("\n", " / "));
			else
				output.WriteLine("  [{0}] \"{1}\" {2}", d.kind, d.text.Replace("\n", " / "), d.rect);
		}
		List<string> textures = new List<string>();
		List<string> texts = new List<string>();
		foreach( UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)) )
			if( ((GUITexture)o).enabled )
				textures.Add(o.name);
		foreach( UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)) )
			texts.Add(string.Format("{0} \"{1}\"", o.name, ((GUIText)o).text));
		if( textures.Count > 0 )
			output.WriteLine("  GUITextures: " + string.Join(", ", textures));
		if( texts.Count > 0 )
			output.WriteLine("  GUITexts: " + string.Join(", ", texts));
		GameObject player = GameObject.Find("Player");
		GameMain game = player.GetComponent<GameMain>();
		output.WriteLine("state: GameState={0} GameMode={1} coins={2} level={3} joined={4}", game.GameState, game.GameMode,
			game.CoinNum, game.CurrentHaulageLevel + 1, game.bCargoJoined);
	}
}
