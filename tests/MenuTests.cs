/*
 * Drives the menu screens through Session's host commands and checks both the printed screen text
 * and GameMain's state. Each test starts a fresh Session and waits past the splash with
 * Session.MainMenu, then clicks labels or screen points. Run returns only what its last command
 * printed, so each assertion sees the screen left by one step. Coins start at 5,000, and the
 * purchase tests subtract from that or add to it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuCreditsLinksEscapeBackAndQuit()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu, "click Credits");
			Assert.Contains("\"Thanks for playing!\"", s.Run("frames 900"));
			Assert.Contains("\"Play\"", s.Run("click BACK"));
			Assert.Contains("OpenURL market://", s.Run("click 167 267"));
			Assert.Contains("OpenURL https://www.facebook.com/", s.Run("click 694 267"));
			s.Run("click Options");
			Assert.Equal(GameMain.GAME_STATE_OPTIONS, s.Game.GameState);
			s.Run("key Escape");
			Assert.Equal(GameMain.GAME_STATE_MAIN_MENU, s.Game.GameState);
			// Coins are set just before quitting so the save written on quit can be checked: its
			// first Int32 must be this 1234.
			s.Game.CoinNum = 1234;
			s.Run("key Escape");
			Assert.True(Engine.quit);
			Assert.True(s.Game.bAppInstalled);
			Assert.Equal(1234, new BinaryReader(File.OpenRead(Path.Combine(s.dataPath, "FarmDriver.dat"))).ReadInt32());
		}
	}

	[Fact]
	public void OptionsSetVolumesTerrainAndTilt()
	{
		using( Session s = new Session() )
		{
			// Both clicks land at the same x on the Options screen; the asserts below expect music
			// at 50 and both the music and button sound sources at volume 0.5.
			s.Run(Session.MainMenu, "click Options", "click 429.5 150", "click 429.5 210");
			Assert.Equal(50, s.Game.MusicValue, 0);
			Assert.Equal(0.5f, GameObject.Find("MainMusic").audio.volume, 2);
			Assert.Equal(0.5f, GameObject.Find("buttonSound").audio.volume, 2);
			// The material is fetched once and kept, so the two clicks at 320 240 can be seen
			// switching its shader. The first gives Mobile/Diffuse with HqTerrain off, and the
			// second gives Diffuse Detail with its detail texture back.
			Material terrain = GameObject.Find("tractor_terrain1").renderer.material;
			s.Run("click 320 240");
			Assert.False(s.Game.HqTerrain);
			Assert.Equal("Mobile/Diffuse", terrain.shader.name);
			s.Run("click 320 240");
			Assert.Equal("Diffuse Detail", terrain.shader.name);
			Assert.Equal("tractor_detail2", terrain.textures["_Detail"].name);
			Assert.DoesNotContain("SENSITIVITY", s.Run("frames 1"));
			Assert.Contains("SENSITIVITY", s.Run("click 320 280"));
			string bar = s.Run("tilt -0.5 0 0", "frames 100");
			Assert.True(s.Game.AcceleratorValue < -0.4f);
			Assert.Contains("image (354,321 67x8)", bar);
			s.Run("click Back");
			Assert.Equal(GameMain.GAME_STATE_MAIN_MENU, s.Game.GameState);
			s.Run("click Play", "click Next", "click Next", "click OK");
			Assert.Contains("steer 10", s.Run("tilt -0.4 0 0", "frames 30", "where WheelFL"));
		}
	}

	[Fact]
	public void GarageBrowsesBuysAndRefusesTooFewCoins()
	{
		using( Session s = new Session() )
		{
			Assert.Contains("\"Field Hand 60\"", s.Run(Session.MainMenu, "click Garage"));
			string second = s.Run("click 744 275");
			foreach( string text in new string[] { "\"Harvester 80\"", "\"Speed: 35km/h\"", "\"Fuel in tank: 150\"", "\"Power: 80 hp\"", "\"4,500\"", "\"Buy\"" } )
				Assert.Contains(text, second);
			// Harvester 80 costs 4,500, so buying it from the starting 5,000 leaves 500, too few
			// for Ranger 110 next.
			s.Run("click Buy");
			Assert.Equal(500, s.Game.CoinNum);
			Assert.True(s.Game.isTractorBuyed(1));
			Assert.Contains("\"Ranger 110\"", s.Run("click 744 275"));
			Assert.Contains("Complete more mission", s.Run("click Buy"));
			Assert.Equal(500, s.Game.CoinNum);
			Assert.False(s.Game.isTractorBuyed(2));
			Assert.DoesNotContain("Complete more mission", s.Run("click OK"));
			s.Run("click Back");
			Assert.Equal(GameMain.GAME_STATE_MAIN_MENU, s.Game.GameState);
		}
	}

	[Fact]
	public void CoinPacksAskBillingAndOnlyAPaidAnswerAddsCoins()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu, "click UNLIMITED FUEL", "click BUY", "click BUY COINS");
			Assert.Equal(GameMain.GAME_STATE_COINSHOP, s.Game.GameState);
			// Billing answers unpaid by default, so the first pack leaves the 5,000 coins as they
			// were.
			Assert.Contains("purchase farm_coins_a: unpaid", s.Run("click 288 233"));
			Assert.Equal(5000, s.Game.CoinNum);
			// answerPaid is static, so finally restores it and later tests still get unpaid
			// answers.
			try
			{
				IABAndroid.answerPaid = true;
				s.Run("click 456 233");
				Assert.Equal(45000, s.Game.CoinNum);
				Assert.True(s.Game.bCoinBuyed);
			}
			finally
			{
				IABAndroid.answerPaid = false;
			}
		}
	}

	[Fact]
	public void UnlimitedFuelCostsTwentyFiveThousandAndKeepsTheTankFull()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu, "click UNLIMITED FUEL");
			Assert.Contains("\"BUY COINS\"", s.Run("click BUY"));
			Assert.False(s.Game.bFuelUnlimited);
			s.Run("click LATER");
			// 30,000 minus the 25,000 price leaves the 5,000 checked below.
			s.Game.CoinNum = 30000;
			s.Run("click UNLIMITED FUEL", "click BUY");
			Assert.True(s.Game.bFuelUnlimited);
			Assert.Equal(5000, s.Game.CoinNum);
			Assert.DoesNotContain("UNLIMITED FUEL", s.Run("frames 1"));
			// Starts delivery level 1 and lets 500 frames pass; the needle angle and a tank still
			// at 120 show no fuel was used.
			string hud = s.Run(new string[] { "click Play", "click 554 280", "click Next", "click Next", "click OK", "click NO" }, "frames 500");
			Assert.Contains("fuel_needle turned 137", hud);
			Assert.Equal(120f, s.Game.Traktors[0].iCurrentFuel);
		}
	}

	[Fact]
	public void PlayChoosesAModeAndGoesOnToTheGarageOrTheGrid()
	{
		using( Session s = new Session() )
		{
			Assert.Contains("Drive freely", s.Run(Session.MainMenu, "click Play"));
			s.Run("click Next");
			Assert.Equal(GameMain.GAME_STATE_GARAGE, s.Game.GameState);
			s.Run("click Back");
			Assert.Contains("Deliver the cargo", s.Run("click 554 280"));
			Assert.Equal(GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE, s.Game.GameMode);
			s.Run("click Next");
			Assert.Equal(GameMain.GAME_STATE_PLAY_LEVEL_SELECTOR, s.Game.GameState);
			s.Run("click Back", "click Back");
			Assert.Equal(GameMain.GAME_STATE_MAIN_MENU, s.Game.GameState);
		}
	}
}
