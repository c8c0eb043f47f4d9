/*
 * Runs the practice level through Session and checks driving input, hitching, coins and the
 * in-game HUD buttons. The Practice commands lead past the splash, the mode choice and the garage
 * to the practice help screen, which each test then dismisses with OK.
 */
using UnityEngine;
using Xunit;

public class PracticeTests
{
	static readonly string[] Practice = { "frames 210", "click Play", "click Next", "click Next" };

	[Fact]
	public void PracticeDrivesHitchesUnhitchesAndCollectsCoins()
	{
		using( Session s = new Session() )
		{
			Assert.Contains("Free to play here", s.Run(Practice));
			string hud = s.Run("click OK");
			Assert.True(s.Game.bPracticeModeHelpDisplayed);
			Assert.Contains("FarmcoinNum \"5,000\", MphourText \"0 km/h\"", hud);
			Assert.Contains("steer 0 motor 25 brake 0", s.Run("hold iranyitonyil_gas 5", "where WheelBL"));
			Assert.Contains("motor -25", s.Run("hold iranyitonyil_brake 5", "where WheelBL"));
			Assert.Contains("steer -7.5", s.Run("hold iranyitonyil_balra1 3", "where WheelFL"));
			Assert.Contains("steer 22.5", s.Run("axis Horizontal 1", "frames 10", "where WheelFL"));
			s.Run("axis Horizontal 0");

			// Placing the hitch near the trailer and reporting a trigger stay joins it, and the
			// camera then follows the trailer; tapping the connect button detaches it and removes
			// the button.
			Assert.Contains("ingame_connect1", s.Run("move TrJoin -30 1 32.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_01"));
			Assert.True(s.Game.bCargoJoined);
			Assert.Equal("Ut01_b(Clone)", GameObject.Find("Main Camera").GetComponent<CameraAttacher>().target.name);
			s.Run("tap ingame_connect1");
			Assert.Null(GameObject.Find("ingame_connect1"));
			Assert.False(s.Game.bCargoJoined);
			Assert.NotNull(GameObject.Find("Ut01(Clone)"));

			Assert.Contains("FarmcoinNum \"5,100\"", s.Run("trigger enter Coin01 Traktor01_join(Clone)"));
			// A second enter on the same coin adds nothing: the coin is hidden after the first one
			// and only shows again after 600 frames.
			s.Run("trigger enter Coin01 Traktor01_join(Clone)");
			Assert.Equal(5100, s.Game.CoinNum);
			Renderer coin = GameObject.Find("Coin01").renderer;
			Assert.False(coin.enabled);
			s.Run("frames 600");
			Assert.True(coin.enabled);

			// Setting both rear wheels to 100 rpm must show 18 km/h on the HUD two frames later.
			GameObject.Find("WheelBL").GetComponent<WheelCollider>().rpm = 100;
			GameObject.Find("WheelBR").GetComponent<WheelCollider>().rpm = 100;
			Assert.Contains("MphourText \"18 km/h\"", s.Run("frames 2"));
			Assert.Contains("\"Play\"", s.Run("tap ingame_pause1", "click MAIN MENU", "frames 2"));
		}
	}

	[Fact]
	public void HudButtonSendsItsMessageOnlyOnAReleaseOverIt()
	{
		using( Session s = new Session() )
		{
			s.Run(Practice, "click OK");
			// A touch that begins on the pause button but ends elsewhere must not pause.
			Input.touchList.Add(new Touch(new Vector2(714, 430), TouchPhase.Began));
			s.Run("frames 1");
			Input.touchList[0] = new Touch(new Vector2(400, 240), TouchPhase.Ended);
			Assert.DoesNotContain("GAME PAUSED!", s.Run("frames 1"));
			Input.touchList.Clear();

			Assert.Contains("GAME PAUSED!", s.Run("tap ingame_pause1"));
			Rigidbody tractor = GameObject.Find("Traktor01_join(Clone)").rigidbody;
			Assert.True(tractor.isKinematic);
			Assert.Contains("iranyitonyil_gas", s.Run("click RESUME"));
			Assert.False(tractor.isKinematic);
			Assert.Contains("GAME PAUSED!", s.Run("click 714 50"));
			s.Run("click RESUME");
			Assert.Contains("Restart level", s.Run("tap ingame_restart1"));
			// The tractor is moved away first so RESTART can be seen putting it back at the
			// origin.
			s.Run("move Traktor01_join(Clone) 50 0 50", "click RESTART");
			Assert.Equal(0f, GameObject.Find("Traktor01_join(Clone)").transform.position.magnitude);
		}
	}
}
