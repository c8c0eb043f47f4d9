// The engine's part of the game: builds the scene that the scripts look up by name, with the
// components and inspector values a scene file would hold, and registers the prefabs and textures
// that Resources.Load asks for. Art is a blank placeholder; nothing here is game logic.
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds, in one Build call, the scene the scripts look up. Objects are made by name with their
/// transforms, components and the field values a scene file would set, so GameObject.Find,
/// GetComponent and the scripts' fields find what they expect. Objects meant as prefabs are built
/// the same way and then handed to Resources.Register, which takes them out of the scene so they
/// serve only as templates for copies. Most of it is driven by tables; arrays used side by side are
/// read with the same index, so their orders must match. Every texture is a blank Texture named
/// after its asset.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Trailer i gets hitch i and, in the scene, trailerSpots row i, so all three lists must keep
	/// the same order and length; for example, Ut06_milk gets vontato_utanfuto_06Milk.
	/// </summary>
	static readonly string[] trailers = { "Ut01", "Ut02", "Ut03", "Ut04", "Ut05", "Ut06_gas", "Ut06_milk", "Ut06_water" };
	static readonly string[] hitches = { "vontato_utanfuto_01", "vontato_utanfuto_02", "vontato_utanfuto_03", "vontato_utanfuto_04",
		"vontato_utanfuto_05", "vontato_utanfuto_06Gas", "vontato_utanfuto_06Milk", "vontato_utanfuto_06Water" };
	// Where the trailers stand in practice: x, z
	static readonly float[,] trailerSpots = { { -30, 30 }, { -20, 40 }, { -10, 50 }, { 10, 50 }, { 20, 40 }, { 30, 30 }, { 40, 20 }, { -40, 20 } };
	// The scene locations GameData.xml names: name, x, z, yaw
	static readonly object[,] locations = { { "loc_central", 0f, 20f, 0f }, { "loc_cowshed", 60f, 90f, 90f },
		{ "loc_piggery", -60f, 80f, 270f }, { "loc_sawmill", 90f, -40f, 180f }, { "loc_dairy", -80f, -50f, 0f } };
	// Cargo prefabs: name, piece name, pieces (the MaxCargoNum of the scenes that carry it)
	static readonly object[,] cargos = { { "Lucerna", "bale", 4 }, { "tragya", "heap", 3 } };
	/// <summary>
	/// Each name becomes an object with an AudioSource, and Build later wires three of them into
	/// GameMain and GuiMain by name.
	/// </summary>
	static readonly string[] sounds = { "MainMusic", "buttonSound", "ConnectSound", "LevelOverSound", "CoinSound", "Audio_Target_finished" };
	// HUD buttons, screen rect from the bottom left: name, x, y, width, height, message sent to Player
	static readonly object[,] deliveryHud = { { "iranyitonyil_balra", 10, 10, 90, 90, null }, { "iranyitonyil_jobbra", 110, 10, 90, 90, null },
		{ "iranyitonyil_brake", 644, 10, 90, 90, null }, { "iranyitonyil_gas", 754, 10, 90, 90, null },
		{ "ingame_connect", 10, 150, 80, 80, "UnJoinCargo" }, { "ingame_help", 10, 390, 80, 80, "showHelp" },
		{ "ingame_fuel", 380, 10, 90, 90, "showGetFuel" }, { "ingame_pause", 674, 390, 80, 80, "showPause" },
		{ "ingame_restart", 764, 390, 80, 80, "showRestart" } };
	/// <summary>
	/// The brake and gas rows reuse the delivery HUD's names while the others end in 1; a row with
	/// a null message gets no TouchButton.
	/// </summary>
	static readonly object[,] practiceHud = { { "iranyitonyil_balra1", 10, 10, 90, 90, null }, { "iranyitonyil_jobbra1", 110, 10, 90, 90, null },
		{ "iranyitonyil_brake", 644, 10, 90, 90, null }, { "iranyitonyil_gas", 754, 10, 90, 90, null },
		{ "ingame_connect1", 10, 150, 80, 80, "UnJoinCargo" }, { "ingame_pause1", 674, 390, 80, 80, "showPause" },
		{ "ingame_restart1", 764, 390, 80, 80, "showRestart" } };
	static readonly string[] credits = { "TRACTOR DELIVERY", "", "Game design", "The farm team", "", "Programming", "The farm team",
		"", "Music and sound", "The farm team", "", "Thanks for playing!" };

	public static void Build(string gameDataFile)
	{
		// Paths are the exact strings Resources.Load is asked for; a path that is registered
		// nowhere loads as null.
		Resources.Register("level/Textures/target_to", Blank("target_to"));
		Resources.Register("level/Textures/target_from", Blank("target_from"));
		Resources.Register("terrain/detailtexture/tractor_detail2", Blank("tractor_detail2"));

		GameObject player = Obj("Player", null, 0, 0, 0);
		GameMain gameMain = player.AddComponent<GameMain>();
		GuiMain guiMain = player.AddComponent<GuiMain>();
		player.AddComponent<LoadXmlData>().GameAsset = new TextAsset(File.ReadAllText(gameDataFile));
		// The scene's own trailers stand under Player at their practice spots, one unit up and not
		// hitched.
		for( int i = 0; i < trailers.Length; i++ )
			Trailer(trailers[i], hitches[i], player, trailerSpots[i, 0], trailerSpots[i, 1], false);

		for( int i = 0; i < sounds.Length; i++ )
			Obj(sounds[i], null, 0, 0, 0).AddComponent<AudioSource>();
		gameMain.ConnectSound = GameObject.Find("ConnectSound").audio;
		guiMain.LevelOverSound = GameObject.Find("LevelOverSound").audio;
		guiMain.LevelOverCoin = GameObject.Find("CoinSound").audio;
		guiMain.intro = credits;
		guiMain.OffsetDamping = 3f;
		// Every public GUISkin field of GuiMain gets a fresh skin named after the field, with 3
		// blank custom styles for MenuGuiSkin and 4 for the rest, so indexing customStyles below
		// that count finds a style.
		foreach( FieldInfo f in typeof(GuiMain).GetFields() )
			if( f.FieldType == typeof(GUISkin) )
			{
				GUISkin skin = new GUISkin();
				skin.name = f.Name;
				skin.customStyles = new GUIStyle[f.Name == "MenuGuiSkin" ? 3 : 4];
				for( int i = 0; i < skin.customStyles.Length; i++ )
					skin.customStyles[i] = new GUIStyle();
				f.SetValue(guiMain, skin);
			}

		Obj("PlayerCar", null, 0, 0, 0).AddComponent<PlayerCar>();
		GameObject checker = Obj("checker", null, 0, 0, 0);
		// This makes a square pen: a floor and four walls 6 units out on each side.
		Obj("Plane", checker, 0, 0, 0).AddComponent<Collider>();
		Obj("Wall01", checker, 0, 1, 6).AddComponent<Collider>();
		Obj("Wall02", checker, 6, 1, 0).AddComponent<Collider>();
		Obj("Wall03", checker, 0, 1, -6).AddComponent<Collider>();
		Obj("Wall04", checker, -6, 1, 0).AddComponent<Collider>();
		Obj("path_arrow", null, 0, 3, 0).AddComponent<pathArrow>();
		// The garage stands 200 units back, and its two cameras at z -210 sit 10 units behind it.
		GameObject garage = Obj("Garage", null, 0, 0, -200);
		GameObject turntable = Obj("garage_turntable", garage, 0, 0, 0);
		turntable.AddComponent<GarageCarRotate>().mainTransform = turntable.transform;
		Picture("bckgrnd_garage", garage);
		Obj("tractor_terrain1", null, 0, 0, 0).AddComponent<MeshRenderer>();
		for( int i = 0; i < locations.GetLength(0); i++ )
		{
			// The table holds boxed floats, so these casts unbox them; an int literal in it would
			// throw InvalidCastException.
			GameObject loc = Obj((string)locations[i, 0], null, (float)locations[i, 1], 0, (float)locations[i, 2]);
			loc.transform.rotation = Quaternion.Euler(0, (float)locations[i, 3], 0);
			loc.AddComponent<MeshRenderer>();
		}
		Coin("Coin01", -10, 10);
		Coin("Coin02", 15, 15);
		Coin("Coin03", 0, -15);

		GameObject mainCamera = Obj("Main Camera", null, 0, 8, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		mainCamera.AddComponent<CameraAttacher>();
		Obj("GarageCamera", null, 0, 3, -210).AddComponent<Camera>();
		Obj("LevelTrakiCamera", null, 0, 3, -210).AddComponent<Camera>();

		GameObject splash = Obj("SplashScreen", null, 0, 0, 0);
		Picture("quaderiosplash_1024x1024", splash);
		Picture("tapjoy_1024", splash);
		Picture("bckgrnd_mainmenu", Obj("MainMenuGui", null, 0, 0, 0));
		Obj("PlayMenu", null, 0, 0, 0);
		Picture("levelBuyTraktorbg", Obj("PlayMenuLevelNewTractor", null, 0, 0, 0));

		GameObject hud = Obj("ingameGUI", null, 0, 0, 0);
		Buttons(deliveryHud, hud);
		foreach( string text in new string[] { "Timer", "Timer_black", "TaskCounter", "MphourText", "Gui_FPS" } )
			Obj(text, hud, 0, 0, 0).AddComponent<GUIText>();
		// The needle's GUITexture is disabled, so Print does not list it, and GuiTextRotate draws
		// its texture turned in OnGUI.
		GameObject needle = Obj("FuelMutato", hud, 0, 0, 0);
		GUITexture needleTexture = needle.AddComponent<GUITexture>();
		needleTexture.pixelInset = new Rect(250, 20, 60, 60);
		needleTexture.texture = Blank("fuel_needle");
		needleTexture.enabled = false;
		needle.AddComponent<GuiTextRotate>();
		GameObject practiceHudObj = Obj("ingameGUIPractice", null, 0, 0, 0);
		Buttons(practiceHud, practiceHudObj);
		foreach( string text in new string[] { "FarmcoinNum", "MphourText", "Gui_FPS" } )
			Obj(text, practiceHudObj, 0, 0, 0).AddComponent<GUIText>();

		for( int i = 1; i <= 5; i++ )
			Tractor("Traktor0" + i + "_join");
		// Each trailer is registered twice: the plain one, and NAME_b, which is hitched and so
		// also has UtColliderMessage, a Collider and mainTransform set.
		for( int i = 0; i < trailers.Length; i++ )
		{
			Resources.Register("prefabs/" + trailers[i], Trailer(trailers[i], hitches[i], null, 0, 0, false));
			Resources.Register("prefabs/" + trailers[i] + "_b", Trailer(trailers[i] + "_b", hitches[i], null, 0, 0, true));
		}
		for( int i = 0; i < cargos.GetLength(0); i++ )
		{
			GameObject cargo = Obj((string)cargos[i, 0], null, 0, 0, 0);
			for( int p = 0; p < (int)cargos[i, 2]; p++ )
			{
				// Pieces fill a two-wide grid 1.2 apart: even p at x -0.6, odd p at 0.6, and z
				// from integer division. Lucerna's bale1 to bale4 stand at (-0.6, -0.6), (0.6,
				// -0.6), (-0.6, 0.6) and (0.6, 0.6) in x and z, and tragya's third heap at (-0.6,
				// 0.6).
				GameObject piece = Obj((string)cargos[i, 1] + (p + 1), cargo, p % 2 == 0 ? -0.6f : 0.6f, 0, p / 2 * 1.2f - 0.6f);
				piece.tag = "szalitmany";
				piece.AddComponent<Rigidbody>();
				piece.AddComponent<RakomanyProp>();
				piece.AddComponent<Collider>();
			}
			Resources.Register("prefabs/" + cargo.name, cargo);
		}
		Resources.Register("prefabs/Bonus01-coin", Obj("Bonus01-coin", null, 0, 0, 0));
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if( parent != null )
			go.transform.parent = parent.transform;
		// x, y and z are local to the parent when there is one.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Texture Blank(string name)
	{
		Texture texture = new Texture();
		texture.name = name;
		return texture;
	}

	static void Picture(string name, GameObject parent)
	{
		GUITexture texture = Obj(name, parent, 0, 0, 0).AddComponent<GUITexture>();
		// With the transform at the viewport centre and an empty pixelInset, the screen rect is at
		// (427, 240) with zero size, so HitTest never hits it.
		texture.transform.position = new Vector3(0.5f, 0.5f, 0);
		texture.texture = Blank(name);
	}

	static void Buttons(object[,] table, GameObject parent)
	{
		for( int i = 0; i < table.GetLength(0); i++ )
		{
			GameObject go = Obj((string)table[i, 0], parent, 0, 0, 0);
			GUITexture texture = go.AddComponent<GUITexture>();
			// With the transform at the origin, the screen rect is pixelInset itself, measured
			// from the bottom left: ingame_pause covers 674 to 754 by 390 to 470, so a tap presses
			// (714, 430). The cells must hold ints, since they are unboxed as int.
			texture.pixelInset = new Rect((int)table[i, 1], (int)table[i, 2], (int)table[i, 3], (int)table[i, 4]);
			texture.texture = Blank(go.name);
			if( table[i, 5] != null )
				go.AddComponent<TouchButton>().message = (string)table[i, 5];
		}
	}

	static GameObject Trailer(string name, string hitch, GameObject parent, float x, float z, bool joined)
	{
		GameObject trailer = Obj(name, parent, x, 1, z);
		trailer.AddComponent<Rigidbody>();
		UtProperties properties = trailer.AddComponent<UtProperties>();
		// The hitch sits 2.5 units ahead of the trailer's centre, in the trailer's own frame.
		Obj(hitch, trailer, 0, 0, 2.5f).AddComponent<Collider>();
		if( joined )
		{
			properties.mainTransform = trailer.transform;
			trailer.AddComponent<UtColliderMessage>();
			trailer.AddComponent<Collider>();
		}
		return trailer;
	}

	static void Tractor(string name)
	{
		GameObject tractor = Obj(name, null, 0, 0, 0);
		tractor.AddComponent<Rigidbody>();
		tractor.AddComponent<AudioSource>();
		tractor.AddComponent<Collider>();
		CarControll control = tractor.AddComponent<CarControll>();
		control.GearRatio = new float[] { 4f, 3f, 2f, 1.5f };
		// This matches the TrJoin child placed below, 2.5 units behind the tractor's centre.
		control.charJoinPos = new Vector3(0, 0.5f, -2.5f);
		control.FrontLeftWheel = Obj("WheelFL", tractor, -1, 0, 1.5f).AddComponent<WheelCollider>();
		control.FrontRightWheel = Obj("WheelFR", tractor, 1, 0, 1.5f).AddComponent<WheelCollider>();
		control.BackLeftWheel = Obj("WheelBL", tractor, -1, 0, -1.5f).AddComponent<WheelCollider>();
		control.BackRightWheel = Obj("WheelBR", tractor, 1, 0, -1.5f).AddComponent<WheelCollider>();
		Obj("TrJoin", tractor, 0, 0.5f, -2.5f);
		// Registering takes the tractor out of the scene, so it exists only as a prefab.
		Resources.Register("prefabs/" + name, tractor);
	}

	static void Coin(string name, float x, float z)
	{
		GameObject coin = Obj(name, null, x, 1, z);
		CoinScript script = coin.AddComponent<CoinScript>();
		script.coinName = name;
		script.coinValue = 100;
		script.respawnTime = 10f;
		coin.AddComponent<MeshRenderer>();
		coin.AddComponent<AudioSource>();
		coin.AddComponent<Collider>();
	}
}
