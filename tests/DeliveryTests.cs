/*
 * Plays the farm delivery game end to end through a Session that runs scripted commands (clicks on
 * labelled controls or coordinates, frames, moves, trigger events, taps, axes) and returns the
 * text the GUI stub recorded. Each test opens its own Session in a using block, so it is disposed
 * afterwards. The tests reach into s.Game both to seed coins, unlocks and tractors and to read
 * state that the printed text does not show.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DeliveryTests
{
	[Fact]
	public void LevelGridSelectsUnlocksAndAsksForTheLevelsTractor()
	{
		using( Session s = new Session() )
		{
			string grid = s.Run(Session.LevelGrid);
			// Splitting on "[toggle" yields one more piece than there are matches, so 15 level
			// toggles are drawn. The first one is on, shown in the rect format of the Rect stub.
			Assert.Equal(15, grid.Split("[toggle").Length - 1);
			Assert.Contains("[toggle on] \"\" (302,172 63x63)", grid);
			// Clicking level 3 brings no unlock offer and leaves the first level selected. Level 2
			// does get an offer, but the starting coins cannot pay it.
			Assert.DoesNotContain("quick unlock", s.Run("click 3"));
			Assert.Equal(0, s.Game.CurrentHaulageLevel);
			Assert.True(s.Game.LevelHaulage[0].isSelected());
			Assert.Contains("quick unlock", s.Run("click 2"));
			Assert.Contains("don't have enough coins", s.Run("click UNLOCK"));
			s.Run("click LATER");
			Assert.False(s.Game.LevelHaulage[1].isUnlocked());

			// Unlocking costs 10000 here, so 20000 minus 10000 leaves 10000, and the unlocked
			// level becomes the current one.
			s.Game.CoinNum = 20000;
			s.Run("click 2", "click UNLOCK");
			Assert.True(s.Game.LevelHaulage[1].isUnlocked());
			Assert.Equal(1, s.Game.CurrentHaulageLevel);
			Assert.Equal(10000, s.Game.CoinNum);

			s.Game.LevelHaulage[2].SetUnlockState(true);
			s.Game.LevelHaulage[3].SetUnlockState(true);
			// Level 4 asks for the Harvester 80, which is not yet owned. Buying it takes 4500, so
			// 10000 drops to 5500, and play starts.
			string buy = s.Run("click 4", "click Next");
			Assert.Equal(GameMain.GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR, s.Game.GameState);
			Assert.Contains("Harvester 80", buy);
			Assert.Contains("\"LATER\"", buy);
			s.Run("click BUY TRACTOR");
			Assert.Equal(GameMain.GAME_STATE_INGAME, s.Game.GameState);
			Assert.True(s.Game.isTractorBuyed(1));
			Assert.Equal(5500, s.Game.CoinNum);
		}
	}

	[Fact]
	public void DeliveryLevelOneWithTheTutorialEndsInTheRewardAndTheNextLevel()
	{
		using( Session s = new Session() )
		{
			Assert.Contains("Water cargo from the Central /  to the Cowshed", s.Run(Session.LevelGrid, "click Next"));
			Assert.Contains("for the first time?", s.Run("click OK"));
			Assert.Contains("First, drive your tractor", s.Run("click YES"));
			string hud = s.Run("click OK", "frames 100");
			Assert.Contains("Timer \"00:00:03\"", hud);
			Assert.Contains("TaskCounter \"0/1\"", hud);
			pathArrow arrow = GameObject.Find("path_arrow").GetComponent<pathArrow>();
			Assert.Equal("loc_central", arrow.target.name);
			Assert.Contains("Now connect the cargo", s.Run("move TrJoin 0 1 12", "frames 1"));
			Assert.Contains("Now take the cargo to the target", s.Run("click OK", "move TrJoin 0 1 22.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_06Water"));
			s.Run("click OK");
			Assert.Equal("loc_cowshed", arrow.target.name);
			Assert.Contains("Now press the disconnect button", s.Run("trigger enter Traktor01_join(Clone) Plane"));
			Assert.Equal(4, s.Game.tutorialPage);
			string done = s.Run("click OK", "tap ingame_connect");
			Assert.Contains("1/1 cargo fully delivered\t\t1000 coins", done);
			Assert.Contains("Overall reward: 3000 coins", done);
			s.Run("click OK");
			Assert.Equal(GameMain.GAME_STATE_PLAY_LEVEL_SELECTOR, s.Game.GameState);
			// The 5000 starting coins plus the 3000 overall reward give 8000 and three stars, and
			// the same 8000 is the first int32 of the save file.
			Assert.Equal(8000, s.Game.CoinNum);
			Assert.Equal(3, s.Game.LevelHaulage[0].GetStarNum());
			Assert.True(s.Game.LevelHaulage[1].isUnlocked());
			Assert.Equal(8000, new BinaryReader(File.OpenRead(Path.Combine(s.dataPath, "FarmDriver.dat"))).ReadInt32());
		}
	}

	[Fact]
	public void TouchingAWallKeepsTheTargetFromFinishing()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.Level1, Session.HitchWaterTank);
			// While the join point still touches Wall01, the target is not finished even on the
			// Plane. Leaving the wall finishes it.
			s.Run("trigger enter Traktor01_join(Clone) Wall01", "trigger enter Traktor01_join(Clone) Plane", "frames 2");
			Assert.False(s.Game.TargetFinished);
			s.Run("trigger exit Traktor01_join(Clone) Wall01");
			Assert.True(s.Game.TargetFinished);
		}
	}

	[Fact]
	public void FuelBurnsEachSecondMoreWithGasAndAnEmptyTankOffersARefill()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.Level1);
			TraktorAttribute tractor = s.Game.Traktors[0];
			float fuel = tractor.iCurrentFuel;
			// Fuel is compared against whole seconds of restSeconds, taken with Ceiling. It burns
			// 0.5 per second idle and 1.0 with the Vertical axis held, so 10 seconds burn 5 and
			// then 10.
			double seconds = Math.Ceiling(s.Game.restSeconds);
			s.Run("frames 500");
			Assert.Equal(0.5 * (Math.Ceiling(s.Game.restSeconds) - seconds), fuel - tractor.iCurrentFuel, 3);
			fuel = tractor.iCurrentFuel;
			seconds = Math.Ceiling(s.Game.restSeconds);
			s.Run("axis Vertical 1", "frames 500");
			Assert.Equal(1.0 * (Math.Ceiling(s.Game.restSeconds) - seconds), fuel - tractor.iCurrentFuel, 3);
			s.Run("axis Vertical 0");

			// From 0.4 the tank runs dry within 60 frames and stays at 0, not below. The refill
			// brings it to 120 for 1200 coins, so 5000 drops to 3800.
			tractor.iCurrentFuel = 0.4f;
			Assert.Contains("You are running out of fuel", s.Run("frames 60"));
			Assert.Equal(0f, tractor.iCurrentFuel);
			Assert.True(s.Game.bShowFuelEmpty);
			Assert.Contains("fulfill your tank for 1,200 coins", s.Run("tap ingame_fuel"));
			s.Run("click GET FUEL");
			Assert.Equal(120f, tractor.iCurrentFuel);
			Assert.Equal(3800, s.Game.CoinNum);
		}
	}

	[Fact]
	public void CargoLeftBehindCountsOncePerDisconnectAndAllLostForcesARestart()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu);
			s.Game.LevelHaulage[1].SetUnlockState(true);
			s.Run("click Play", "click 554 280", "click Next", "click 2", "click Next", "click OK");
			s.Run("move TrJoin 0 1 22.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_01");
			// Two bales are left behind, yet one delivery counts a single loss. A restart then
			// clears both the count and the scenario.
			s.Run("move bale1 100 0 100", "move bale2 100 0 100", "trigger enter Traktor01_join(Clone) Plane", "tap ingame_connect");
			Assert.Equal(1, s.Game.LevelHaulage[1].LostCargoInLevel);

			s.Run("click OK", "tap ingame_restart", "click RESTART");
			Assert.Equal(0, s.Game.LevelHaulage[1].LostCargoInLevel);
			Assert.Equal(0, s.Game.LevelHaulage[1].currentScenario);
			s.Run("move TrJoin 0 1 22.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_01");
			// With all four bales gone the level cannot finish. RESTART clears the restart and
			// joined flags and puts bale1 back within 5 units of (0, 1, 20).
			Assert.Contains("Oooooops!", s.Run("move bale1 100 0 100", "move bale2 100 0 100", "move bale3 100 0 100", "move bale4 100 0 100", "frames 1"));
			s.Run("click RESTART");
			Assert.False(s.Game.bRestartLevel);
			Assert.False(s.Game.bCargoJoined);
			Assert.True((GameObject.Find("bale1").transform.position - new Vector3(0, 1, 20)).magnitude < 5f);
		}
	}

	[Fact]
	public void TurnsRepeatTheScenarioAndThenMoveToTheNextOne()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu);
			s.Game.LevelHaulage[1].SetUnlockState(true);
			s.Game.LevelHaulage[2].SetUnlockState(true);
			s.Run("click Play", "click 554 280", "click Next", "click 2", "click 3", "click Next", "click OK");
			LevelDescriptor level = s.Game.LevelHaulage[2];
			// Level index 2 has three turns. One delivery finishes a turn, keeps scenario 0, puts
			// the trailer back at (-60, 1, 80), which is compared through the stub's two-decimal
			// ToString, and shows 1/3.
			Assert.Equal(3, level.MaxTurn);
			s.Run("move TrJoin -62.5 1 80", "trigger stay Traktor01_join(Clone) vontato_utanfuto_02");
			string turn = s.Run("trigger enter Traktor01_join(Clone) Plane", "tap ingame_connect", "frames 1");
			Assert.Contains("Cargo delivered succesfully", turn);
			Assert.Contains("Manure cargo from the Piggery", turn);
			Assert.Equal(1, level.FinishedTurn);
			Assert.Equal(0, level.currentScenario);
			Assert.Equal(new Vector3(-60, 1, 80).ToString(), GameObject.Find("Ut02(Clone)").transform.position.ToString());
			Assert.Contains("TaskCounter \"1/3\"", s.Run("click OK"));

			s.Run("tap ingame_pause", "click MAIN MENU", "click Play", "click Next", "click 2", "click Next", "click OK");
			level = s.Game.LevelHaulage[1];
			s.Run("move TrJoin 0 1 22.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_01");
			Assert.Contains("Milk cargo from the Cowshed", s.Run("trigger enter Traktor01_join(Clone) Plane", "tap ingame_connect", "frames 1"));
			Assert.Equal(1, level.currentScenario);
			Assert.Equal(1, level.FinishedTurn);
			Assert.NotNull(GameObject.Find("Ut06_milk"));
		}
	}

	[Fact]
	public void StarsByTimeAndByCarsAndOnlyTwoStarsUnlockTheNextLevel()
	{
		using( Session s = new Session() )
		{
			s.Run(Session.MainMenu);
			LevelDescriptor byTime = s.Game.LevelHaulage[0];
			// The time boundaries are: 2:00 gives 3 stars, 2:01 gives 2, 3:30 gives 1 and 4:01
			// gives 0.
			Assert.Equal(3, byTime.GetRewardStarsNumInTime(DateTime.Parse("00:02:00")));
			Assert.Equal(2, byTime.GetRewardStarsNumInTime(DateTime.Parse("00:02:01")));
			Assert.Equal(1, byTime.GetRewardStarsNumInTime(DateTime.Parse("00:03:30")));
			Assert.Equal(0, byTime.GetRewardStarsNumInTime(DateTime.Parse("00:04:01")));
			LevelDescriptor byCars = s.Game.LevelHaulage[2];
			Assert.Equal(1, byCars.actRevardType);
			Assert.Equal(3, byCars.GetRewardStarsNumInCar(3));
			Assert.Equal(2, byCars.GetRewardStarsNumInCar(2));
			Assert.Equal(1, byCars.GetRewardStarsNumInCar(1));
			Assert.Equal(0, byCars.GetRewardStarsNumInCar(0));

			s.Run("click Play", "click 554 280", "click Next", "click Next", "click OK", "click NO");
			s.Run(Session.HitchWaterTank);
			// 10500 frames make the run slow enough for one star. Coins end at 5000 + 1000 + 500,
			// and one star does not unlock the next level.
			s.Run("frames 10500", "trigger enter Traktor01_join(Clone) Plane", "tap ingame_connect");
			s.Run("click OK");
			Assert.Equal(1, byTime.GetStarNum());
			Assert.False(s.Game.LevelHaulage[1].isUnlocked());
			Assert.Equal(5000 + 1000 + 500, s.Game.CoinNum);
			// A lower star count does not replace the stored one, so setting 0 still reads 1.
			byTime.SetStarNum(0);
			Assert.Equal(1, byTime.GetStarNum());
		}
	}

	[Fact]
	public void UnlockAllPricesTheLockedLevelsAndMissingTractorsAndBuysThem()
	{
		using( Session s = new Session() )
		{
			string offer = s.Run(Session.LevelGrid, "click UNLOCK ALL");
			// With only the first level unlocked, the offer is 289,500 for the locked levels and 4
			// tractors. With 5000 coins, YES leads on to the coin shop.
			Assert.Contains("289,500 FARM COINS", offer);
			Assert.Contains("4 new traktors", offer);
			s.Run("click YES");
			s.Run("click BUY COINS");
			Assert.Equal(GameMain.GAME_STATE_COINSHOP, s.Game.GameState);
			s.Run("click Back", "click LATER");

			s.Game.buyedTractor[2] = 1;
			s.Game.LevelHaulage[1].SetUnlockState(true);
			offer = s.Run("click UNLOCK ALL");
			// One more unlocked level and owning tractor 2 take 25,000 off, leaving 264,500. From
			// 300000 that leaves 35500, after which all levels and all five tractors are owned.
			Assert.Contains("264,500 FARM COINS", offer);
			Assert.Contains("3 new traktors", offer);
			s.Game.CoinNum = 300000;
			s.Run("click YES");
			Assert.Equal(35500, s.Game.CoinNum);
			Assert.Equal(GameMain.GAME_STATE_PLAY_LEVEL_SELECTOR, s.Game.GameState);
			Assert.All(s.Game.LevelHaulage, level => Assert.True(level.isUnlocked()));
			for( int i = 0; i < 5; i++ )
				Assert.True(s.Game.isTractorBuyed(i));
			Assert.DoesNotContain("UNLOCK ALL", s.Run("frames 1"));
		}
	}
}
