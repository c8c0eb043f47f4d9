/*
 * Checks the game across starts: the splash and first main menu, the save written on quit and read
 * at the next start, the save layouts of older versions, and the day's log file. Each Session has
 * its own data folder, and Dispose resets the static engine state. ProgressTests opens a second
 * Session on the same folder to see what survives a restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashThenMainMenuWithTheDataReadAndAFreshSave()
	{
		using( Session s = new Session() )
		{
			// Escape on the splash does not leave it; the main menu only comes after 210 frames in
			// all.
			Assert.Contains("quaderiosplash_1024x1024", s.Run("frames 1", "key Escape"));
			Assert.Equal(GameMain.GAME_STATE_SPLASH_SCREEN, s.Game.GameState);
			string screen = s.Run("frames 209");
			Assert.Equal(GameMain.GAME_STATE_MAIN_MENU, s.Game.GameState);
			foreach( string text in new string[] { "\"Play\"", "\"Garage\"", "\"Options\"", "\"Credits\"", "\"5,000\"" } )
				Assert.Contains(text, screen);
			Assert.Equal("Field Hand 60", s.Game.Traktors[0].sType);
			Assert.Equal("Delivery", s.Game.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE]);
			Assert.Equal("loc_cowshed", s.Game.LevelHaulage[0].Scenarios[0].sEndLoc);
			// A save file already exists on first start, before any quit.
			Assert.True(File.Exists(Path.Combine(s.dataPath, "FarmDriver.dat")));
		}
	}
}

public class ProgressTests
{
	[Fact]
	public void ProgressIsSavedOnQuitAndReadAtTheNextStart()
	{
		string dataPath;
		using( Session s = new Session() )
		{
			dataPath = s.dataPath;
			s.Run(Session.MainMenu);
			GameMain game = s.Game;
			game.CoinNum = 777;
			// Values are changed directly on GameMain, then Escape at the main menu quits and
			// saves them.
			game.buyedTractor[3] = 1;
			game.LevelHaulage[4].SetUnlockState(true);
			game.LevelHaulage[4].SetStarNum(2);
			game.Traktors[1].iCurrentFuel = 42.5f;
			game.SoundFxValue = 33;
			game.MusicValue = 66;
			game.bFuelUnlimited = true;
			game.HqTerrain = false;
			game.bEnableAccelerator = true;
			s.Run("key Escape");
			// The second Session opens the same folder, so its start reads the saved file; music
			// 66 and sound 33 come back as volumes 0.66 and 0.33. Its Dispose deletes the folder,
			// so the outer Dispose finds nothing to delete.
			using( Session next = new Session(dataPath) )
			{
				next.Run(Session.MainMenu);
				game = next.Game;
				Assert.Equal(777, game.CoinNum);
				Assert.True(game.isTractorBuyed(3));
				Assert.False(game.isTractorBuyed(2));
				Assert.True(game.LevelHaulage[4].isUnlocked());
				Assert.Equal(2, game.LevelHaulage[4].GetStarNum());
				Assert.False(game.LevelHaulage[5].isUnlocked());
				Assert.Equal(42.5f, game.Traktors[1].iCurrentFuel);
				Assert.Equal(33, game.SoundFxValue);
				Assert.Equal(0.66f, GameObject.Find("MainMusic").audio.volume, 2);
				Assert.Equal(0.33f, GameObject.Find("ConnectSound").audio.volume, 2);
				Assert.True(game.bFuelUnlimited);
				Assert.False(game.HqTerrain);
				Assert.True(game.bEnableAccelerator);
			}
		}
	}

	/// <summary>Writes a save file as an older version of the game did, up to its version string.</summary>
	static BinaryWriter OldSave(Session s, string version)
	{
		// Writes the fields in the order the loader reads them, up to the version string. They are
		// the coins, ten tractor flags with the first two set, four values per delivery level, one
		// fuel per tractor, two doubles, three flags, a time string and a flag. Each test then
		// appends the fields its version adds.
		BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(s.dataPath, "FarmDriver.dat")));
		w.Write(9000);
		for( int i = 0; i < 10; i++ )
			w.Write(i < 2 ? 1 : 0);
		foreach( LevelDescriptor level in s.Game.LevelHaulage )
		{
			w.Write(false);
			w.Write(false);
			w.Write(1);
			w.Write(true);
		}
		foreach( TraktorAttribute tractor in s.Game.Traktors )
			w.Write(10.0);
		w.Write(40.0);
		w.Write(60.0);
		w.Write(false);
		w.Write(false);
		w.Write(false);
		w.Write(System.DateTime.UtcNow.ToString());
		w.Write(true);
		w.Write(version);
		return w;
	}

	[Fact]
	public void LoadReadsTheFieldsOfEachSaveVersion()
	{
		using( Session s = new Session() )
		{
			s.Run("frames 1");
			// Created so File.Create can open the save even if the game has not written one yet.
			Directory.CreateDirectory(s.dataPath);
			using( BinaryWriter w = OldSave(s, "version 1.8") )
				w.Write(true);
			s.Game.Load();
			Assert.Equal(9000, s.Game.CoinNum);
			Assert.True(s.Game.isTractorBuyed(1));
			Assert.True(s.Game.LevelHaulage[14].isUnlocked());
			Assert.Equal(10f, s.Game.Traktors[4].iCurrentFuel);
			Assert.True(s.Game.bFuelUnlimited);
			Assert.True(s.Game.bShowHelpScreen);

			using( BinaryWriter w = OldSave(s, "version 1.9") )
			{
				w.Write(false);
				w.Write(false);
			}
			s.Game.Load();
			Assert.False(s.Game.bFuelUnlimited);
			Assert.False(s.Game.bShowHelpScreen);
			Assert.True(s.Game.HqTerrain);

			// The 1.10 record holds the low-pass width as a double and the 1.11 record holds it as
			// a float; the loader must get 0.25 and 0.5 back from them.
			using( BinaryWriter w = OldSave(s, "version 1.10") )
			{
				w.Write(true);
				w.Write(true);
				w.Write(false);
				w.Write(true);
				w.Write(0.25);
			}
			s.Game.Load();
			Assert.False(s.Game.HqTerrain);
			Assert.True(s.Game.bEnableAccelerator);
			Assert.Equal(0.25f, s.Game.LowPassKernelWidthInSeconds);
			Assert.False(s.Game.bNewFutureShowed);

			using( BinaryWriter w = OldSave(s, "version 1.11") )
			{
				w.Write(false);
				w.Write(true);
				w.Write(true);
				w.Write(false);
				w.Write(0.5f);
				w.Write(true);
			}
			s.Game.Load();
			Assert.True(s.Game.HqTerrain);
			Assert.Equal(0.5f, s.Game.LowPassKernelWidthInSeconds);
			Assert.True(s.Game.bNewFutureShowed);
		}
	}
}

public class LogTests
{
	[Fact]
	public void TheDaysLogGetsTheSessionsEntriesInTwentyFourHourTimeAndOldLogsGo()
	{
		// The logger's static file field is cleared by reflection, so this Session starts logging
		// without a file held from an earlier test.
		typeof(AssemblyCSharp.TSLogger).GetField("mLogFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		using( Session s = new Session() )
		{
			Directory.CreateDirectory(s.dataPath);
			File.WriteAllText(Path.Combine(s.dataPath, "FarmDriver_20200101.log"), "old");
			// The hour is taken both before and after the run, so the prefix check holds even if
			// the hour changes meanwhile.
			string hour = System.DateTime.Now.ToString("yyyy.MM.dd HH");
			s.Run(Session.MainMenu, "pause");
			string log = Path.Combine(s.dataPath, string.Format("FarmDriver_{0:yyyyMMdd}.log", System.DateTime.Now));
			Assert.True(new FileInfo(log).Length > 0);
			Assert.False(File.Exists(Path.Combine(s.dataPath, "FarmDriver_20200101.log")));
			s.Run("resume", "key Escape");
			string[] lines = File.ReadAllLines(log);
			Assert.Contains(lines, line => line.EndsWith("|DEBUG|ONPauseEvent|application_paused"));
			Assert.Contains(lines, line => line.EndsWith("|DEBUG|Quit|HomeButtonQuit"));
			Assert.Contains(lines, line => line.EndsWith("|DEBUG|ONPauseEvent|application_resumed"));
			Assert.All(lines, line => Assert.True(line.StartsWith(hour) || line.StartsWith(System.DateTime.Now.ToString("yyyy.MM.dd HH")), line));
		}
	}
}
