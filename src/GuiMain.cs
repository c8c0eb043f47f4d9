/*
 * Draws every menu screen and in-game overlay of the game with Unity's immediate-mode GUI, and
 * turns button presses into changes on the GameMain component on the same object. OnGUI looks at
 * gMain.GameState and calls one drawing method for that screen. While driving, it also runs the
 * haulage timer, the task counter and the fuel gauge, and it burns fuel. Screen changes go through
 * a small stack made of stateManager and stateIndex: buttons push and pop it, and Escape pops it.
 * LateUpdate runs before OnGUI each frame. It eases the garage camera, blinks the fuel button, and
 * turns the toggle clicks from the previous GUI pass into a single game mode and a single selected
 * level. All layout is written for an 854x480 screen and scaled by aspectx and aspecty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using AssemblyCSharp;

public class GuiMain : MonoBehaviour {
	
	/// <summary>
	/// Skins whose customStyles hold the images for panels, buttons and toggles. Index 0 is drawn
	/// as plain labels and index 1 as buttons or toggles. MenuGuiSkin2 also supplies the pop-up
	/// window background and, at index 2, the text buttons of those windows.
	/// </summary>
	public GUISkin MenuGuiSkin;
	public GUISkin MenuGuiSkin2;
	
	/// <summary>
	/// Font skins are put into GUI.skin just before text is drawn. The Label style fetched from a
	/// skin is changed in place, so a colour or alignment set on it stays in that skin until the
	/// next assignment. This is why each block sets its colour again before drawing.
	/// </summary>
	public GUISkin GarageMenuFontSkin24;
	public GUISkin GarageMenuFontSkin10;
	public GUISkin GarageMenuFontSkin20;
	
	/// <summary>
	/// More font skins, swapped into GUI.skin in the same way. MainMenuFont12 is used for the long
	/// tutorial text and MainMenuFont16 for most pop-up body text.
	/// </summary>
	public GUISkin MainMenuFontSkin26;
	public GUISkin MainMenuFontSkinArial26;
	public GUISkin MainMenuFont16;
	public GUISkin MainMenuFont26;
	public GUISkin MainMenuFont12;
    public GUISkin ButtonGas;
	/// <summary>
	/// The GameMain on the same GameObject, fetched in Awake. It owns the game state, coins,
	/// tractors, levels and settings that this class reads and writes.
	/// </summary>
	private GameMain gMain;
	private GameObject MainCamera;
	private GameObject GarageCam;
	private GameObject MiniCam;
	private GameObject Background;
	private GUIText guiTxt;
    public float MusicValue=20;
    public float FxValue=80;
	/// <summary>
	/// Half the screen width and height, set in Start. The FPS text is positioned from these
	/// values.
	/// </summary>
	private float offsetw;
	private float offseth;
	/// <summary>
	/// Index of the tractor shown in the garage. PrevCar and NextCar keep it within 0 to 4. It
	/// starts from gMain.SelectedCar.
	/// </summary>
	private int currentCar;
	/// <summary>
	/// Position of the garage camera at Awake. LateUpdate keeps its y and z and moves only x.
	/// </summary>
	public Vector3 CurrentCameraPos;
	
	/// <summary>
	/// OffsetDamping is the Lerp rate per second, CameraOffset is the target x of the garage
	/// camera, and currentOffset is its eased current x. For example, with damping 5 at 60 fps,
	/// each frame covers about 8% of the remaining gap.
	/// </summary>
	public float OffsetDamping;
	public float CameraOffset;
	/// <summary>
	/// MiniCameraOffset is the x position the level-selector camera is moved to each LateUpdate,
	/// without easing. MiniCamStartPos is its starting x. ShowPlayLevelNewTractor moves it 20 units
	/// per tractor index from the start.
	/// </summary>
	private float MiniCameraOffset;
	private float MiniCamStartPos;
	public float BkOffset;
	public float currentOffset;
	public float currentOffsetBk;
    /// <summary>
    /// This flag is shared by the buy-tractor, unlock-all and level-unlock windows. It switches
    /// each of them to its not-enough-coins version, and the exit buttons of those windows clear it
    /// again.
    /// </summary>
    private bool bNotEnoughCoins=false;
	/// <summary>
	/// LateUpdate sets these when a locked level is picked. While the window flag is set, the level
	/// grid is replaced by ShowLevelUnlockWindow, and iCanUnlockLevelNum is the 0-based index that
	/// the window offers to unlock.
	/// </summary>
	private bool bShowLevelUnlockMessageWindow=false;
	private int iCanUnlockLevelNum;
	/// <summary>
	/// Mode toggles bound to GUI.Toggle in PlayScreenMain. UpdateGameModeSelection keeps exactly
	/// the flag of gMain.GameMode set. Practice is the starting choice.
	/// </summary>
	private bool bSkilfullSelected=false;
	private bool bHaulageSelected=false;
	private bool bPracticeSelected=true;
	bool bShowActualCargo=false;
	bool bShowAssignment=false;
	bool bShowSuccesWindow=false;
	bool bShowRestartLevel=false;
	bool bShowPauseWindow=false;
	/// <summary>
	/// Garage-only not-enough-coins flag, separate from bNotEnoughCoins. While it is set, the
	/// garage Prev, Next and Back buttons play their sound but do nothing, so the dialog has to be
	/// dismissed first.
	/// </summary>
	bool bNotEnoughtCoin=false;
	/// <summary>
	/// Makes the in-game menu get hidden only on the first pass that shows the practice help, not
	/// on every pass.
	/// </summary>
	bool bPracticeHelpShowed=false;
    /// <summary>
    /// Scene objects for the haulage countdown. Timer and Timer_black get the same text.
    /// TaskCounter shows finished and total turns.
    /// </summary>
    GameObject Timer;
    GameObject TimerBlack;
    GameObject TaskCounter;
	/// <summary>
	/// Attributes of the tractor shown in the garage. UpdateCurrentTraktorAttribute refreshes it
	/// before GarageMenu reads it.
	/// </summary>
	TraktorAttribute currentTractorAttribute;
	/// <summary>
	/// Recomputed on every GarageMenu call from currentCar. They hide Prev at the first tractor and
	/// Next at the last.
	/// </summary>
	bool bEnablePrewButton=true;
	bool bEnableNextButton=true;
	/// <summary>
	/// Cleared after a successful unlock-all purchase. The UNLOCK ALL button then stays hidden for
	/// the lifetime of this component.
	/// </summary>
	bool bShowAllUnlockButton=true;
	/// <summary>
	/// Open flags for the in-game fuel windows. bShowFuelOopsMessage shows the buy-fuel window.
	/// bShowFuelNotEnoughtCoin switches that window to its not-enough-coins version.
	/// </summary>
	bool bShowFuelOopsMessage=false;
	bool bShowFuelNotEnoughtCoin=false;
	bool bShowedGetFuelButNotBuyedCoin=false;
	/// <summary>
	/// Navigation stack of GameMain state codes, with stateIndex as the top. A push copies the
	/// current top into gMain.OldState, increments stateIndex, writes the new state there and sets
	/// gMain.GameState from it. A pop does the same with a decrement. Awake sets entry 0 to the
	/// main menu, and the 10 entries bound how deep screens can nest.
	/// </summary>
	public int[] stateManager;
	public int stateIndex=0;
	AudioSource ButtonSound;
	public AudioSource LevelOverSound;
	public AudioSource LevelOverCoin;
	bool bPlayedSuccesAudio=false;
	/// <summary>
	/// The timer second seen on the previous GUI pass, or -1 before the first. Fuel is burned only
	/// on passes where the displayed second differs from it.
	/// </summary>
	private int Oldsec=-1;
	private bool HqTerrain=true;
	/// <summary>
	/// The HQ terrain setting last applied to the terrain material. OptionsMenu swaps shaders only
	/// when gMain.HqTerrain differs from it.
	/// </summary>
	private bool OldHqTerrain=true;
	public bool bShowTutorialWindow=false;
	/// <summary>
	/// Reference-layout pixels by which the coin panels are moved up. It is 0 until
	/// gMain.bCoinBuyed is seen, then 10. This class does not reset it.
	/// </summary>
	private int guiOffsety=0;
	/// <summary>
	/// Scale factors from the 854x480 reference layout to the real screen, set in Start. Every
	/// layout Rect multiplies its x values by aspectx and its y values by aspecty.
	/// </summary>
	float aspectx=1f;
	float aspecty=1f;
	/// <summary>
	/// Blink state of the in-game fuel button. FlashFuelButton steps FuelAlpha by 0.1 each
	/// LateUpdate and reverses direction at 0 and 1 using bFuelAlphaUp.
	/// </summary>
	GameObject fuelButton;
	float FuelAlpha=1f;
	/// <summary>
	/// Scroll speed of the credits in pixels per second. It is subtracted from off, scaled by
	/// Time.deltaTime.
	/// </summary>
	public float speed=50f;
	bool bFuelAlphaUp=false;
	/// <summary>
	/// Splash images found in Start. Each is sized to a centred square of screen width.
	/// </summary>
	GameObject SydazoSplash;
	GameObject tapjoySplash;
	bool bFuelNotEnoughCoins=false;
	bool bShowNotEnoughtCoinFuel=false;
	bool bShowCreditList=false;
	/// <summary>
	/// Credit lines scrolled by ShowCreditlist. off is the current scroll offset, and the Credits
	/// button resets it to 800.
	/// </summary>
	public string[] intro;
	public float off=0f;
	public int guioffsetx=0;
	GameObject LeftButtonPractice;
	GameObject RightButtonPractice;
	GameObject LeftButtonDelivery;
	GameObject RightButtonDelivery;
	
	/// <summary>
	/// Assumed accelerometer sample period of 1/60 s. Dividing it by the kernel width gives the
	/// Lerp factor of the low-pass filter.
	/// </summary>
	private float AccelerometerUpdateInterval=1.0f/60.0f;
	private float LowPassFilterFactor;
	private Vector3 lowPassValue=Vector3.zero;
	/// <summary>
	/// While set together with bNotEnoughtCoin, the garage shows ShowAmazonNoCoinGarage instead of
	/// the BUY COINS / LATER dialog.
	/// </summary>
	public bool bAmazonGarage=false;
	public Vector2 scrollPosition = Vector2.zero;
	
	/// <summary>
	/// Exponential smoothing of Input.acceleration. Each call moves every axis of lowPassValue
	/// LowPassFilterFactor of the way toward the current reading. For example, with factor 0.1, a
	/// stored x of 0 and readings of 1, x becomes 0.1 and then 0.19. Mathf.Lerp clamps the factor
	/// to 0..1, so a factor of 1 or more returns the raw reading.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer()
	{
		// The three axes are filtered separately with the same factor. The state persists in
		// lowPassValue between calls.
		lowPassValue.x=Mathf.Lerp(lowPassValue.x,Input.acceleration.x,LowPassFilterFactor);
		lowPassValue.y=Mathf.Lerp(lowPassValue.y,Input.acceleration.y,LowPassFilterFactor);
		lowPassValue.z=Mathf.Lerp(lowPassValue.z,Input.acceleration.z,LowPassFilterFactor);
		return lowPassValue;
	}
	
	/// <summary>
	/// Caches scene objects by name and seeds the garage and level-selector camera positions.
	/// GarageCamera, LevelTrakiCamera and buttonSound are used without null checks, so the scene
	/// must contain them. GameMain must be on the same GameObject.
	/// </summary>
	void Awake()
	{
		// The navigation stack starts with the main menu as its only entry, at index 0.
		stateManager=new int[10];
		stateManager[0]=GameMain.GAME_STATE_MAIN_MENU;

		// GameObject.Find returns null for a missing or inactive object, so these lookups depend
		// on what is active when Awake runs.
		GarageCam=GameObject.Find("GarageCamera");		
		MiniCam=GameObject.Find("LevelTrakiCamera");
		
		gMain=GetComponent<GameMain>();
		// The garage opens on the tractor GameMain has selected.
		currentCar=gMain.SelectedCar;
		
		// A separate Vector3 copy of the position. LateUpdate builds the new position from it, so
		// changing the camera does not change the stored values.
		CurrentCameraPos=new Vector3(GarageCam.transform.position.x,GarageCam.transform.position.y,GarageCam.transform.position.z);
		
		currentOffset=CurrentCameraPos.x;
		CameraOffset=CurrentCameraPos.x;
		
		// Both the target and the start of the mini camera begin at its current x. Until a
		// buy-tractor screen moves it, LateUpdate keeps it in place.
		MiniCameraOffset=MiniCam.transform.position.x;
		MiniCamStartPos=MiniCam.transform.position.x;
		
		Timer = GameObject.Find("Timer");
		TimerBlack=GameObject.Find("Timer_black");
		TaskCounter=GameObject.Find("TaskCounter");
		
		// The button click sound is played through this AudioSource by nearly every button in this
		// class.
		ButtonSound=GameObject.Find ("buttonSound").GetComponent<AudioSource>();
		
		fuelButton=GameObject.Find("ingame_fuel");
		// Tells GameMain that this component has cached its references.
		gMain.bGuiMainAwaked=true;
		LeftButtonPractice=GameObject.Find("iranyitonyil_balra1");
		RightButtonPractice=GameObject.Find("iranyitonyil_jobbra1");
		LeftButtonDelivery=GameObject.Find("iranyitonyil_balra");
		RightButtonDelivery=GameObject.Find("iranyitonyil_jobbra");
	}
	
	
	// Use this for initialization
	void Start () {
	
		// The layout was designed at 854x480. For example, a 1280x720 screen gives aspectx
		// 1280/854 ≈ 1.499 and aspecty 720/480 = 1.5.
		int oldW=854;
		int oldH=480;
		aspectx=(float)Screen.width/(float)oldW;
		aspecty=(float)Screen.height/(float)oldH;
		
		// Looked up by name, so it depends on the camera object's name.
		MainCamera=GameObject.Find("Main Camera");
		
		offsetw=Screen.width / 2f;
		offseth=Screen.height / 2f;
		
		// Initial filter factor from GameMain's kernel width. For example, a width of 0.5 s gives
		// (1/60)/0.5 ≈ 0.033. OptionsMenu recomputes the factor with a different formula while
		// that screen is open.
		LowPassFilterFactor=AccelerometerUpdateInterval/gMain.LowPassKernelWidthInSeconds;
		// Seeds the filter with the current reading, so the first values do not ramp up from zero.
		lowPassValue=Input.acceleration;
		
		///Splashes
		SydazoSplash=GameObject.Find("quaderiosplash_1024x1024");
		tapjoySplash=GameObject.Find("tapjoy_1024");
		// Each splash is given a pixelInset that is a square as wide as the screen, centred on its
		// anchor. On an 854-wide screen that is (-427, -427, 854, 854), which keeps the image
		// square whatever the screen aspect.
		if(SydazoSplash)
		{
			GUITexture guitexture=SydazoSplash.guiTexture;
			guitexture.pixelInset=new Rect(-Screen.width/2,-Screen.width/2,Screen.width,Screen.width);
		}
		if(tapjoySplash)
		{
			GUITexture guitexture=tapjoySplash.guiTexture;
			guitexture.pixelInset=new Rect(-Screen.width/2,-Screen.width/2,Screen.width,Screen.width);
		}
		
	}
	
	/// <summary>
	/// Unity calls OnGUI once per GUI event, which can be several times a frame. All drawing and
	/// clicks here happen per event, so per-frame work inside it needs guards like Oldsec.
	/// Everything is drawn inside one group the size of the screen.
	/// </summary>
	void OnGUI()
	{
		// Outer group over the whole screen. Nested group coordinates below are relative to it.
		GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
		// Once coins have been bought, the coin panels move up by 10 reference pixels from then
		// on.
		if(gMain.bCoinBuyed)
		{
			guiOffsety=10;
		}
		
		// One case per GameMain state. Screen methods draw their own pop-ups when their flags are
		// set, and overlay flags checked after a screen method draw on top of it.
		switch (gMain.GameState) {
		case GameMain.GAME_STATE_SPLASH_SCREEN:
			UpdateSplashScreen();
			break;
		case GameMain.GAME_STATE_GARAGE:
			// Refreshes currentTractorAttribute first, so the garage labels show the tractor at
			// currentCar.
			UpdateCurrentTraktorAttribute();
			GarageMenu();
			break;
		case GameMain.GAME_STATE_MAIN_MENU:
			MainMenu();
			if(bShowNotEnoughtCoinFuel)
			{
				ShowNotEnoughtCoinFuel();
			}
			if(bShowCreditList)
			{
				ShowCreditlist();
			}
			
			break;
		case GameMain.GAME_STATE_OPTIONS:
			OptionsMenu();
			break;
		case GameMain.GAME_STATE_COINSHOP:
			CoinshopMenu();
			break;
		case GameMain.GAME_STATE_LEVEL_SELECTOR:
			// PlayScreenDefault draws the title and coin header shared by the play screens. The
			// second call draws the screen-specific content over it.
			PlayScreenDefault();
			PlayScreenMain();
			if(bShowNotEnoughtCoinFuel)
			{
				ShowNotEnoughtCoinFuel();
			}
			break;
		case GameMain.GAME_STATE_PLAY_LEVEL_SELECTOR:
			PlayScreenDefault();
			PlayScreenLevelSelector();
			break;
		case GameMain.GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR:
			PlayScreenDefault();
			ShowPlayLevelNewTractor();
			break;
		case GameMain.GAME_STATE_PLAY_LEVEL_UNLOCK_ALL:
			PlayScreenDefault();
			ShowUnlockAllMessageWindow();
			break;
		case GameMain.GAME_STATE_INGAME:
			// The practice help appears until GameMain records it as displayed. The in-game menu
			// is hidden only on the first pass, so the help OK button can show it again.
			if(!gMain.bPracticeModeHelpDisplayed && gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
			{
				if(!bPracticeHelpShowed)
				{
					gMain.ShowIngameMenu(false);
					bPracticeHelpShowed=true;
				}
				ShowPracticeHelp();
			}
			// Between deliveries of a haulage level, this window shows the next cargo until its OK
			// clears gMain.bShowTurnFinishedWindow.
			if(gMain.bShowTurnFinishedWindow && gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
			{
				ShowTurnFinishedWindow();
			}
			// GameMain sets bRestartLevel when the level cannot be finished. The window's RESTART
			// button clears it.
			if(gMain.bRestartLevel)
			{
				ShowRestartLevelWindow2();
			}
			
			// levelStart is a one-shot request from the level selector or the buy-tractor screen.
			// Clearing it here makes showHelp run once, on the first in-game pass.
			if(gMain.levelStart)
			{
				gMain.levelStart=false;
				showHelp();
			}
			
			// Finishing a level stops the timer and latches bShowSuccesWindow, so the window stays
			// up after gMain.bLevelFinished is cleared. bPlayedSuccesAudio keeps the two sounds
			// from being restarted until the window's OK resets it.
			if(gMain.bLevelFinished)
			{
				gMain.bEnableTimer=false;
				bShowSuccesWindow=true;
				gMain.bLevelFinished=false;
				// The guard is checked separately, so the sounds play at most once per finished
				// level even if bLevelFinished is set again before OK.
				if(!bPlayedSuccesAudio)
				{
					bPlayedSuccesAudio=true;
					LevelOverSound.PlayOneShot(LevelOverSound.clip);
					LevelOverCoin.PlayOneShot(LevelOverCoin.clip);
				}
			}
			
			// The windows are drawn in this order, so a later one is drawn over an earlier one
			// when several flags are set.
			if(bShowSuccesWindow)
			{
				ShowSuccesWindow();
			}
			
			if(bShowRestartLevel)
			{
				ShowRestartLevelWindow();
			}
			
			if(bShowPauseWindow)
			{
				ShowPauseWindow();
			}
			
			if(bShowFuelOopsMessage)
			{
				ShowFuelOpsWindow();
			}
			
			// GameMain's fuel-empty flag keeps this warning up. ShowMoreFuelMessageWindow clears
			// it when the player asks for fuel.
			if(gMain.bShowFuelEmpty)
			{
				ShowFuelNeedWindow();
			}
			
			// The HUD text is updated only while the in-game menu is active. The FPS object is
			// found again on every pass and must exist.
			if (gMain.bIngameMenuActive) {
				GameObject fpsObject = GameObject.Find ("Gui_FPS");
				guiTxt = fpsObject.GetComponent<GUIText> ();
				Rect r=guiTxt.GetScreenRect();
				// Pins the FPS text to the right edge. On an 854-wide screen with a 60-pixel-wide
				// text, the x offset is 427 − 60 = 367.
				guiTxt.pixelOffset=new Vector2(offsetw-r.width,offseth);
				
				////Timer
				if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
				{
                    // In haulage the task counter shows finished and total turns of the current
                    // level, for example "2/5".
                    TaskCounter.active=true;
                    // CurrentHaulageLevel is a 0-based index into LevelHaulage.
                    int FinishedTurn=gMain.LevelHaulage[gMain.CurrentHaulageLevel].FinishedTurn;
                    int MaxTurn=gMain.LevelHaulage[gMain.CurrentHaulageLevel].MaxTurn;
                    string szöveg=string.Format("{0}/{1}",FinishedTurn,MaxTurn);
                    GUIText guiText1=TaskCounter.GetComponent<GUIText>();
                    guiText1.text=szöveg;
	                // The remaining seconds are rounded up, so 0.2 s shows as 00:00:01. For
	                // example, 3725 s gives sec 5, min 2 and hour 1, which is "01:02:05". Both
	                // timer texts get the same string.
	                int intValue=Mathf.CeilToInt((float)gMain.restSeconds);
	                int sec=intValue%60;
	                int min=(intValue/60)%60;
	                int hour=((intValue/60)/60)%60;
	                string txt=string.Format("{0:00}:{1:00}:{2:00}",hour,min,sec);
	                GUIText guiTxt=Timer.GetComponent<GUIText>();
	                guiTxt.text=txt;
                    guiTxt=TimerBlack.GetComponent<GUIText>();
                    guiTxt.text=txt;
                    ////Fuelmeter
                    if(Oldsec==-1)
                        Oldsec=sec;
                    // The gauge needle is found by name on every pass, and the gauge is skipped if
                    // the object is missing.
                    GameObject fuelMutato=GameObject.Find("FuelMutato");
                    if(fuelMutato)
                    {
                    	// With unlimited fuel the needle is parked at full and nothing is burned.
                    	if(!gMain.bFuelUnlimited)
                    	{
		                    GuiTextRotate rotate=fuelMutato.GetComponent<GuiTextRotate>();
		                    if(rotate)
		                    {   
		                    	TraktorAttribute atr=gMain.Traktors[gMain.SelectedCar];
		
		                        // Maps the fuel level onto −137 to +137 degrees, 274 degrees in
		                        // all. For example, iMaxFuel 100 gives 2.74 degrees per unit, so
		                        // 50 units in the tank gives 50 × 2.74 − 137 = 0, the middle.
		                        float foky=274f/atr.iMaxFuel;
		                        float fokosazog=atr.iCurrentFuel*foky-137f;
		                        rotate.angle=fokosazog;
		                        // Consumption rates are stored per minute and divided by 60 for
		                        // one timer second. The gas rate replaces the idle rate while gas
		                        // is pressed. For example, 6 per minute burns 0.1 per second.
		                        float ifogy_fogy_per_sec=atr.ifogy_alap_per_perc/60f;
		
		                        if(gMain.bGasPressed)
		                        {
		                            ifogy_fogy_per_sec=atr.ifogy_gaz_per_perc/60f;
		                        }
		                        // Fuel is burned only when the displayed second changes, so the
		                        // several OnGUI passes of a frame burn once per timer second in
		                        // total. The fuel comes from the live Traktors entry, not the
		                        // local atr variable.
		                        if(Oldsec!=sec)
		                        {
		                            gMain.Traktors[gMain.SelectedCar].iCurrentFuel-=ifogy_fogy_per_sec;
		                            // An empty tank is clamped at zero, stops the tractor and
		                            // opens the fuel-empty state through showFuelEmptyMessage.
		                            if(gMain.Traktors[gMain.SelectedCar].iCurrentFuel<=0f)
		                            {
		                                gMain.Traktors[gMain.SelectedCar].iCurrentFuel=0f;
		                                gMain.StopTractor();
		                                showFuelEmptyMessage();
		                            }
		                        }
		                    }
                    	}
                    	else
                    	{
                    		// Unlimited fuel parks the needle at +137 degrees, the full mark of
                    		// the mapping above.
                    		GuiTextRotate rotate=fuelMutato.GetComponent<GuiTextRotate>();
		                    if(rotate)
		                    {   
				                rotate.angle=137;
                    		}
                    	}
                    }
                    // Remembers this pass's second for the change check on the next pass.
                    Oldsec=sec;
				}
				else
				{
					// Outside haulage the HUD shows the coin count, clears both timer texts, hides
					// the task counter and parks the fuel needle at full.
					GameObject guiFarmCoin=GameObject.Find("FarmcoinNum");
					GUIText guiText2=guiFarmCoin.GetComponent<GUIText>();
					guiText2.text=string.Format("{0:0,0}",gMain.CoinNum);
					GUIText guiText3=Timer.GetComponent<GUIText>();
					guiText3.text=string.Empty;
					guiText3=TimerBlack.GetComponent<GUIText>();
                    guiText3.text=string.Empty;
                    TaskCounter.active=false;
                    GameObject fuelMutato=GameObject.Find("FuelMutato");
                    if(fuelMutato)
                    {
	                    GuiTextRotate rotate=fuelMutato.GetComponent<GuiTextRotate>();
	                    if(rotate)
	                    {   
			                rotate.angle=137;
                    	}
                  	}
				}
			}
			// Haulage-only pop-ups: the cargo assignment and the tutorial pages.
			if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
			{
				if(bShowAssignment)
				{
					ShowAssigmentWindow();
				}
				// A tutorial page is shown only while bShowTutorialWindow is set, GameMain still
				// wants help screens, and the page GameMain requests differs from the last one
				// acknowledged.
				if(bShowTutorialWindow && gMain.bShowHelpScreen)
				{
					// ShowTutorialWindow's buttons set oldTutorialPage equal to tutorialPage,
					// which hides the window until tutorialPage changes again.
					if(gMain.oldTutorialPage!=gMain.tutorialPage)
					{
						gMain.ShowIngameMenu(false);
						ShowTutorialWindow(gMain.tutorialPage);
					}
				}
			}
			break;

		}
		GUI.EndGroup();
		
		// Escape acts as the Back key. On the main menu it saves progress, closes the analytics
		// session and the log, then quits. On any other screen it pops one entry off the
		// navigation stack, if one lies below it.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(gMain.GameState==GameMain.GAME_STATE_MAIN_MENU)
			{
				gMain.bAppInstalled=true;
				gMain.Save();
				gMain.WriteDebug("Quit","HomeButtonQuit");
				FlurryAndroid.onEndSession();
				TSLogger.FlushLog();
				TSLogger.CloseLog();
				Application.Quit();
			}
			
			else if(stateIndex>0)
			{
				gMain.OldState=stateManager[stateIndex];
				stateIndex--;
				gMain.GameState=stateManager[stateIndex];
				ButtonSound.PlayOneShot(ButtonSound.clip);
			}
		}
	}
	
	/// <summary>
	/// Opens the buy-fuel window and logs an analytics event with the 1-based level number.
	/// </summary>
	public void showGetFuel()
	{
		ShowMoreFuelMessageWindow();
		// The event parameter is the 1-based haulage level, for example "3" for index 2.
		string level= string.Format("{0}",gMain.CurrentHaulageLevel+1);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("level",level);
             FlurryAndroid.logEvent("fuel_click",dictionary);
	}
	
	/// <summary>
	/// Opens the cargo assignment window in haulage mode and hides the in-game menu. Nothing
	/// happens while the fuel-empty warning is up.
	/// </summary>
	public void showHelp()
	{
		if(gMain.bShowFuelEmpty)
			return;
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			bShowAssignment=true;
			gMain.ShowIngameMenu(false);
		}
	}
	
	/// <summary>
	/// Opens the restart confirmation and hides the in-game menu, unless the fuel-empty warning is
	/// up.
	/// </summary>
	public void showRestart()
	{
		if(gMain.bShowFuelEmpty)
			return;
		bShowRestartLevel=true;
		gMain.ShowIngameMenu(false);
	}
	
	/// <summary>
	/// The tractor is stopped before the fuel-empty check, so it stops even when the pause window
	/// is not opened.
	/// </summary>
	public void showPause()
	{
		gMain.StopTractor();
		if(gMain.bShowFuelEmpty)
			return;
			
		bShowPauseWindow=true;
		gMain.ShowIngameMenu(false);
	}
	
	/// <summary>
	/// Enters the out-of-fuel state: the car sound and timer stop, the fuel button is shown for
	/// FlashFuelButton to blink, and the game is paused. gMain.bShowFuelEmpty then keeps the
	/// warning drawn and blocks showHelp, showRestart and showPause.
	/// </summary>
	public void showFuelEmptyMessage()
	{
		gMain.EnableCarSound(false);
		FuelAlpha=1f;
		gMain.bEnableTimer=false;
		// FuelAlpha was reset to 1 above, so the blink starts fully visible.
		if(fuelButton) 
        {
            fuelButton.SetActiveRecursively(true);
        }
        
		// GameMain pauses before the flag is raised, so the warning appears over a paused game.
		gMain.PauseGame();
		gMain.bShowFuelEmpty=true;
		
		string level= string.Format("{0}",gMain.CurrentHaulageLevel+1);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("level",level);
             FlurryAndroid.logEvent("fuel_out",dictionary);
	}
	
	/// <summary>
	/// Swaps the fuel-empty warning for the buy-fuel window. Clearing bShowFuelEmpty also stops the
	/// fuel button blinking in FlashFuelButton.
	/// </summary>
	public void ShowMoreFuelMessageWindow()
	{
		gMain.bShowFuelEmpty=false;
		bShowFuelOopsMessage=true;		
		gMain.ShowIngameMenu(false);
	}
	
	/// <summary>
	/// Steps back one tractor and moves the garage camera target 20 units right. At the first
	/// tractor the index stays 0 and the camera does not move. For example, going from 1 to 0 adds
	/// 20 once, and a second press changes nothing.
	/// </summary>
	void PrevCar() {
		currentCar--;
		if (currentCar < 0)
			currentCar = 0;
		else
			CameraOffset += 20f;
		UpdateCurrentTraktorAttribute();
	}
	
	/// <summary>
	/// Steps forward one tractor and moves the camera target 20 units left, stopping at index 4.
	/// This is the last of the five tractors the garage offers.
	/// </summary>
	void NextCar() {
		currentCar++;
		if (currentCar > 4)
			currentCar = 4;
		else
			CameraOffset -= 20f;
		UpdateCurrentTraktorAttribute();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		FlashFuelButton();
		// Eases the garage camera toward CameraOffset. The Lerp factor is the damping rate times
		// the frame time, so easing speed does not depend on frame rate.
		currentOffset = Mathf.Lerp(currentOffset, CameraOffset, OffsetDamping * Time.deltaTime);
		Vector3 pos= new Vector3(currentOffset,CurrentCameraPos.y,CurrentCameraPos.z);
		GarageCam.transform.position=pos;
		// The mini camera jumps to MiniCameraOffset each frame without easing. Its y and z are
		// kept.
		MiniCam.transform.position=new Vector3(MiniCameraOffset,MiniCam.transform.position.y,MiniCam.transform.position.z);
		
		// Mode and level selection run every frame in every state. They act on toggle values
		// written during the previous OnGUI pass.
		UpdateGameModeSelection();
		bool canUnlock=false;
		int selLevel=0;
		// A level newly picked in skill mode is either locked, which opens the unlock window for
		// it, or playable, which makes it current. In both cases SetUnSelectState leaves only that
		// level selected. If no new pick is found, the current level is selected again, which
		// undoes clicks on levels whose predecessor is locked.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			// isSelectedLevel returns the first level whose toggle just turned on. canUnlock true
			// means that level is still locked.
			if(isSelectedLevel(ref selLevel,ref canUnlock))
			{
				if(canUnlock)
				{
					iCanUnlockLevelNum=selLevel;
					bShowLevelUnlockMessageWindow=true;
				}
				else
				{
					gMain.LevelSkillFull[selLevel].SetUnlockState(true);
					gMain.CurrentSkillFullLevel=selLevel;
				}
				SetUnSelectState(selLevel);
			}
			else
			{
				// With no new pick, the grid is forced back to the current level, so at most one
				// toggle stays on.
				SetUnSelectState(gMain.CurrentSkillFullLevel);
			}
		}
		// Same selection logic for haulage levels, with CurrentHaulageLevel as the current level.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			if(isSelectedLevel(ref selLevel,ref canUnlock))
			{
				if(canUnlock)
				{
					iCanUnlockLevelNum=selLevel;
					bShowLevelUnlockMessageWindow=true;
				}
				else
				{
					gMain.LevelHaulage[selLevel].SetUnlockState(true);
					gMain.CurrentHaulageLevel=selLevel;
				}
				SetUnSelectState(selLevel);
			}
			else
			{
				SetUnSelectState(gMain.CurrentHaulageLevel);
			}
		}
	}
	
	/// <summary>
	/// Garage screen: coin balance, the shown tractor's name, stats and price, Prev and Next
	/// arrows, and a Buy button for tractors not owned. A Next button starts practice with an owned
	/// tractor. Back pops the stack. Buying takes coins through SpendTapPoints and marks
	/// buyedTractor for currentCar.
	/// </summary>
	public void GarageMenu()
	{
		
		// The arrows are hidden at the ends of the 0 to 4 range that PrevCar and NextCar keep.
		if (currentCar == 4)
			bEnableNextButton=false;
		else
			bEnableNextButton=true;
		
		if (currentCar == 0)
			bEnablePrewButton=false;
		else
			bEnablePrewButton=true;

        // The "0,0" format groups thousands and shows at least two digits. For example, 12500
        // gives "12,500" and 5 gives "05".
        string szCoinText=string.Format("{0:0,0}",gMain.CoinNum);

		// Panels are drawn as a 1024x1024 atlas label shifted by negative offsets inside a small
		// group. The group clips it, so only the part of the image under the group shows.
		// guiOffsety moves this panel up once coins have been bought.
		GUI.BeginGroup(new Rect(57*aspectx,(65-guiOffsety)*aspecty, 242*aspectx, 104*aspecty));
		GUI.Label(new Rect(-767*aspectx,-315*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		GUI.EndGroup();

		GUI.BeginGroup(new Rect(329*aspectx,(87-guiOffsety)*aspecty, 393*aspectx, 42*aspecty),"");
		GUI.Label(new Rect(-372*aspectx,-74*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		GUI.skin=GarageMenuFontSkin10;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(238,251,66,255);
		GUI.Label(new Rect(0,-2, 393*aspectx, 30*aspecty), "Farm Coins");
		
		GUI.skin=GarageMenuFontSkin24;
		Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(238,251,66,255);
		GUI.Label(new Rect(0,12*aspecty, 393*aspectx, 42*aspecty), szCoinText);
		GUI.EndGroup();

		GUI.BeginGroup(new Rect(0*aspectx, 195*aspecty, 186*aspectx,42*aspecty));
		
		GUI.Label(new Rect(-554*aspectx,-136*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);  
		GUI.skin=GarageMenuFontSkin24;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		// Tractor name on the left panel, from the attribute refreshed at the start of this pass.
		GUI.Label(new Rect(22*aspectx,5*aspecty, 186*aspectx,42*aspecty), currentTractorAttribute.sType);
		Gui.alignment=TextAnchor.MiddleCenter;
		GUI.EndGroup();

		GUI.BeginGroup(new Rect(184*aspectx, 416*aspecty, 517*aspectx, 43*aspecty));
		GUI.Label(new Rect(-374*aspectx,-12*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);  
		GUI.skin=GarageMenuFontSkin10;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
				
		string SpeedLabel=string.Format("Speed: {0}km/h",currentTractorAttribute.iMaxSpeed);
		GUI.Label(new Rect(2*aspectx, 00, 186*aspectx,43*aspecty), SpeedLabel);

		Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(238,251,66,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		string FuelLabel=string.Format("Fuel in tank: {0}",currentTractorAttribute.iMaxFuel);
		GUI.Label(new Rect(170*aspectx, 00, 186*aspectx,43*aspecty), FuelLabel);

		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		string PowerLabel=string.Format("Power: {0} hp",currentTractorAttribute.iMaxPower);
		GUI.Label(new Rect(330*aspectx, 00, 186*aspectx,43*aspecty), PowerLabel);
		Gui.alignment=TextAnchor.MiddleCenter;
		
		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(706*aspectx, 195*aspecty, 150*aspectx, 42*aspecty));
		
		GUI.Label(new Rect(-371*aspectx,-136*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		
		GUI.skin=GarageMenuFontSkin24;
		Gui=GUI.skin.GetStyle("Label");
		Gui.alignment=TextAnchor.MiddleLeft;
		
		// A price of zero or less shows " --- " instead of a number.
		string sprice=" --- ";
		if(currentTractorAttribute.iPrice>0)
			sprice=string.Format("{0:0,0}",currentTractorAttribute.iPrice);
		GUI.Label(new Rect(1*aspectx,5*aspecty, 150*aspectx, 42*aspecty), sprice);
		Gui.alignment=TextAnchor.MiddleCenter;
		GUI.EndGroup();
		
		// Prev and Next play the click sound even while the not-enough-coins dialog is open, but
		// change the tractor only when it is closed.
		if(bEnablePrewButton)
		{
            GUI.BeginGroup(new Rect(57*aspectx, 248*aspecty, 121*aspectx,55*aspecty));
	        if(GUI.Button(new Rect(-339*aspectx,-213*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
	        {
	            ButtonSound.PlayOneShot(ButtonSound.clip);
	            // Clicks are ignored while the garage not-enough-coins dialog is open.
	            if(!bNotEnoughtCoin)
	            {
	                PrevCar();
	            }
	        }
            GUI.EndGroup();
		}
        if(bEnableNextButton)
		{
            GUI.BeginGroup(new Rect(684*aspectx, 248*aspecty, 121*aspectx,55*aspecty));
            if(GUI.Button(new Rect(-478*aspectx,-213*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
            {
                ButtonSound.PlayOneShot(ButtonSound.clip);
                if(!bNotEnoughtCoin)
                {
                    NextCar();
                }
            }
            GUI.EndGroup();
		}
			
		// The Next button appears only when the stack entry below the garage is not the main menu,
		// which is the case when the garage was reached from the practice path of the play screen.
		// The stack must have at least two entries here.
		if(stateManager[stateIndex-1]!=GameMain.GAME_STATE_MAIN_MENU)
		{
			// Only owned tractors can start practice, so this button shares its place with the Buy
			// button drawn below for tractors not owned.
			if(gMain.buyedTractor[currentCar]==1)
			{
	            GUI.BeginGroup(new Rect(684*aspectx, 406*aspecty, 121*aspectx,55*aspecty));
	            if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))                
	            {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					// Starting practice selects this tractor, sets it up and restarts it, pushes
					// the in-game state and activates the Player object. The in-game menu is
					// hidden again until the practice help has been acknowledged.
					gMain.SelectedCar=currentCar;
					if(gMain.buyedTractor[currentCar]==1)
					{
					    // The menu is shown first and may be hidden again a few lines below, so it
					    // stays visible only once the practice help has been seen.
					    gMain.ShowIngameMenu(true);
					    gMain.InitNewCar(gMain.SelectedCar);
					    gMain.Restart();
					    gMain.OldState=stateManager[stateIndex];
					    stateIndex++;
					    stateManager[stateIndex]=GameMain.GAME_STATE_INGAME;
					    gMain.GameState = stateManager[stateIndex];

					    GameObject player = GameObject.Find("Player");
					    player.SetActiveRecursively(true);
					    // ShowPracticeHelp's OK sets bPracticeModeHelpDisplayed and shows the menu
					    // again.
					    if(!gMain.bPracticeModeHelpDisplayed)
					    {
					        gMain.ShowIngameMenu(false);
					    }
					    string TraktorName=string.Format("Traktor{0}",currentCar+1);
	                    Dictionary<string,string> dictionary = new Dictionary<string,string>();
	                    dictionary.Add("Traktor",TraktorName);
	                    FlurryAndroid.logEvent("garage_practice_started",dictionary);
					}
					else
					{
						if(!bNotEnoughtCoin)
						{
						    gMain.OldState=stateManager[stateIndex];
						    stateIndex--;
						    gMain.GameState=stateManager[stateIndex];
						}
					}
	            }
				Gui=GUI.skin.GetStyle("Label");
                Gui.normal.textColor=new Color32(0,0,0,255);
				GUI.Label(new Rect(0,5*aspectx, 121*aspectx,55*aspecty), "Next");
                GUI.EndGroup();
			}			
		}

		// For a tractor not owned, Buy spends its price when the balance covers it and marks it
		// owned in buyedTractor. The next pass then shows the Next button instead. Otherwise it
		// raises both garage no-coin flags, which opens ShowAmazonNoCoinGarage.
		if(gMain.buyedTractor[currentCar]==0)
		{
            GUI.BeginGroup(new Rect(684*aspectx, 406*aspecty, 121*aspectx,55*aspecty));
            if(GUI.Button(new Rect(new Rect(-618*aspectx,-213*aspecty, 1024*aspectx, 1024*aspecty)), "",MenuGuiSkin.customStyles[1]))                
	        {
	            string TraktorName=string.Format("Traktor{0}",currentCar+1);
	            Dictionary<string,string> dictionary = new Dictionary<string,string>();
	            dictionary.Add("Traktor",TraktorName);
	            ButtonSound.PlayOneShot(ButtonSound.clip);
                FlurryAndroid.logEvent("garage_buytractor_click",dictionary);
	            
	            // A price equal to the balance is affordable, leaving zero coins.
	            if(gMain.CoinNum>=currentTractorAttribute.iPrice)
	            {
	                gMain.SpendTapPoints(currentTractorAttribute.iPrice);
	                gMain.buyedTractor[currentCar]=1;
	                FlurryAndroid.logEvent("garage_buytractor_purchased",dictionary);
	            }
	            else
	            {
	            	// Setting both flags together selects the ShowAmazonNoCoinGarage branch at the
	            	// end of this method.
	            	bNotEnoughtCoin=true;
					bAmazonGarage=true;
	            }
	        }
	        Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(0,0,0,255);
	        GUI.Label(new Rect(0,5*aspectx, 121*aspectx,55*aspecty), "Buy");
            GUI.EndGroup();
		}
		// Back resumes the game and pops the stack, unless the not-enough-coins dialog is open.
		GUI.BeginGroup(new Rect(57*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
        if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
        {
            ButtonSound.PlayOneShot(ButtonSound.clip);
            // The dialog blocks Back in the same way it blocks the arrows.
            if(!bNotEnoughtCoin)
            {
                gMain.ResumeGame();
                gMain.OldState=stateManager[stateIndex];
                stateIndex--;
                gMain.GameState=stateManager[stateIndex];
            }

        }
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(0,0,0,255);
		GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Back");
        GUI.EndGroup();
        
		// Only one no-coin dialog is drawn. The BUY COINS / LATER version appears when
		// bAmazonGarage is false, and BUY COINS there switches to the other version.
		if(bNotEnoughtCoin && !bAmazonGarage)
		{
			
			GUI.BeginGroup(new Rect(227*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
			GUI.Label(new Rect(0*aspectx, 0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
			string SimpleText="Not enough coins";
			
			Gui.normal.textColor=new Color32(255,255,255,255);
			GUI.Label(new Rect(290*aspectx, 169*aspecty, 287*aspectx, 140*aspecty), SimpleText+"\n\n\nOooops! You need more coins to buy these tractor!");
			
			if(GUI.Button(new Rect(482*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
            {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				bAmazonGarage=true;
			}
			if(GUI.Button(new Rect(257*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	bNotEnoughtCoin=false;
			}
		}
		else if(bNotEnoughtCoin && bAmazonGarage)
		{
			ShowAmazonNoCoinGarage();
		}
	}
	
	/// <summary>
	/// Message box telling the player to earn coins in delivery mode. OK clears bNotEnoughtCoin,
	/// which closes the box and frees the garage buttons. bAmazonGarage is left set.
	/// </summary>
	public void ShowAmazonNoCoinGarage()
	{
	    GUI.BeginGroup(new Rect(227*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
	    GUI.Label(new Rect(0*aspectx, 0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
	    GUI.EndGroup();
	    
	    GUI.skin=MainMenuFont16;
	    GUIStyle Gui=GUI.skin.GetStyle("Label");
	    
	    Gui.normal.textColor=new Color32(255,255,255,255);
	    Gui.alignment=TextAnchor.MiddleCenter;
	    GUI.Label(new Rect(290*aspectx, 180*aspecty, 287*aspectx, 140*aspecty), "Complete more mission in the delivery mode, in order to rise your coin balance!");
	    
	    if(GUI.Button(new Rect(375*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
	    {
	        ButtonSound.PlayOneShot(ButtonSound.clip);
	        // Only the garage flag is cleared, so the next failed purchase shows this box again.
	        bNotEnoughtCoin=false;
	    }
	}
	
	/// <summary>
	/// Main menu: the title panel, then Play, Garage, Options, Credits, a store link, a Facebook
	/// link, the coin panel and the unlimited-fuel offer. Buttons that change screens push onto the
	/// navigation stack. The whole button set is hidden while the unlimited-fuel or credits overlay
	/// is open. OnGUI draws those overlays after this method.
	/// </summary>
	public void MainMenu()
	{
		int addCoinButton=0;
		
        string szText= string.Format("{0:0,0}", gMain.CoinNum);
		// Title panel, moved up by guiOffsety like the other coin panels.
		GUI.BeginGroup(new Rect(275*aspectx, (57-guiOffsety)*aspecty,315*aspectx,142*aspecty));
		GUI.Label(new Rect(-697*aspectx,-438*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		GUI.EndGroup();
		
		// Hiding the buttons while an overlay is open keeps clicks from reaching the menu
		// underneath.
		if(!bShowNotEnoughtCoinFuel && !bShowCreditList)
		{
			
			int offset=13;
			//Play
			
			GUI.BeginGroup(new Rect(312*aspectx, (202-offset)*aspecty, 253*aspectx,69*aspecty));
			
			// Play resumes the game and pushes the mode-choice screen, GAME_STATE_LEVEL_SELECTOR.
			if(GUI.Button(new Rect(-409*aspectx,-519*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
			{
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.ResumeGame();
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_LEVEL_SELECTOR;
					gMain.GameState=stateManager[stateIndex];
                    FlurryAndroid.logEvent("main_play_click");
			}
			
				GUI.skin=MainMenuFontSkin26;
				GUIStyle Gui=GUI.skin.GetStyle("Label");
                Gui.normal.textColor=new Color32(0,0,0,255);
                Gui.alignment=TextAnchor.MiddleCenter;	
				GUI.Label(new Rect(0,0*aspecty, 253*aspectx,69*aspecty), "Play");
				
			GUI.EndGroup();
			
			//Garage
			GUI.BeginGroup(new Rect(312*aspectx, 262*aspecty-offset, 253*aspectx,69*aspecty));
				if(GUI.Button(new Rect(-407*aspectx,-748*aspecty, 1024*aspectx, 1024*aspecty), "Back",MenuGuiSkin.customStyles[1]))
				{
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.ResumeGame();
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_GARAGE;
					gMain.GameState=stateManager[stateIndex];
                    FlurryAndroid.logEvent("main_garage_click");
				}
				GUI.skin=MainMenuFontSkin26;
				Gui=GUI.skin.GetStyle("Label");
                Gui.normal.textColor=new Color32(0,0,0,255);
                Gui.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(0,0*aspecty, 253*aspectx,69*aspecty), "Garage");
			GUI.EndGroup();
			
			//Options
			GUI.BeginGroup(new Rect(312*aspectx, 322*aspecty-offset, 253*aspectx,69*aspecty));
				if(GUI.Button(new Rect(-407*aspectx,-748*aspecty, 1024*aspectx, 1024*aspecty), "Back",MenuGuiSkin.customStyles[1]))
				{
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_OPTIONS;
					gMain.GameState=stateManager[stateIndex];
                    FlurryAndroid.logEvent("main_options_click");
				}
				GUI.skin=MainMenuFontSkin26;
				Gui=GUI.skin.GetStyle("Label");
                Gui.normal.textColor=new Color32(0,0,0,255);
                Gui.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(0,0*aspecty, 253*aspectx,69*aspecty), "Options");
			GUI.EndGroup();
			
			//Credits
			GUI.BeginGroup(new Rect(guioffsetx+312*aspectx, addCoinButton+(382*aspecty-offset), 253*aspectx,69*aspecty));
				// Credits opens the scrolling overlay and starts the text 800 pixels below its
				// final place.
				if(GUI.Button(new Rect(-407*aspectx,-748*aspecty, 1024*aspectx, 1024*aspecty), "Back",MenuGuiSkin.customStyles[1]))
				{
					ButtonSound.PlayOneShot(ButtonSound.clip);
					bShowCreditList=true;
					off=800f;
				}
				GUI.skin=MainMenuFontSkin26;
				Gui=GUI.skin.GetStyle("Label");
                Gui.normal.textColor=new Color32(0,0,0,255);
                Gui.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(0,0*aspecty, 253*aspectx,69*aspecty), "Credits");
			GUI.EndGroup();
			
			// Square button that opens the platform store's search for the publisher's other apps.
			GUI.BeginGroup(new Rect(110*aspectx, 210*aspecty, 114*aspectx, 114*aspecty));
				if(GUI.Button(new Rect(-407*aspectx,-828*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
				{
				ButtonSound.PlayOneShot(ButtonSound.clip);
                FlurryAndroid.logEvent("moregames_click");
				Application.OpenURL ("market://search?q=quaderio+productions&c=apps");
				}
            GUI.EndGroup();
			//Facebook
			if(GUI.Button(new Rect(630*aspectx, 203*aspecty, 128*aspectx, 128*aspecty),"",MenuGuiSkin2.customStyles[3]))
			{
				ButtonSound.PlayOneShot(ButtonSound.clip);
				Application.OpenURL ("https://www.facebook.com/QuaderioProductions");
                FlurryAndroid.logEvent("main_facebook_click");
			}
				
			GUI.BeginGroup(new Rect(240*aspectx, 430*aspecty, 395*aspectx, 42*aspecty), string.Empty);
			GUI.Label(new Rect(-372*aspectx,-74*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		
			GUI.skin=GarageMenuFontSkin10;
			Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(238,251,66,255);
			GUI.Label(new Rect(0,-2, 393*aspectx, 30*aspecty), "Farm Coins");
		
			GUI.skin=GarageMenuFontSkin24;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(238,251,66,255);
			GUI.Label(new Rect(0,12*aspecty, 393*aspectx, 42*aspecty), szText);
			GUI.EndGroup();
			
			// The && short-circuits, so the button is not even drawn once unlimited fuel is owned.
			// Clicking it opens the purchase overlay.
			if(!gMain.bFuelUnlimited && GUI.Button(new Rect(620*aspectx, 345*aspecty, 160*aspectx, 40*aspecty), "UNLIMITED FUEL", MenuGuiSkin2.customStyles[2]))
			{
				ButtonSound.PlayOneShot(ButtonSound.clip);
				bShowNotEnoughtCoinFuel=true;
			}
		}
	}
	
	/// <summary>
	/// Options screen. It reads the filtered tilt every pass into gMain.AcceleratorValue and shows
	/// it as a bar. It edits music and effect volumes, tilt sensitivity, HQ terrain and tilt
	/// steering, and applies the volumes and terrain shader straight to scene objects. Back pops
	/// the stack.
	/// </summary>
	public void OptionsMenu()
	{
		// Here the factor uses 1 minus the kernel width. For example, a width of 0.2 gives
		// (1/60)/0.8 ≈ 0.021, while a width of 0.5 gives the same 0.033 as Start.
		LowPassFilterFactor=AccelerometerUpdateInterval/(1f-gMain.LowPassKernelWidthInSeconds);
		Vector3 accelerometer=LowPassFilterAccelerometer();
		gMain.AcceleratorValue=1f*accelerometer.x;
		
		GUI.BeginGroup(new Rect(267*aspectx, 96*aspecty, 324*aspectx, 287*aspecty));
			GUI.Label(new Rect(-683*aspectx,-628*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
			
		GUI.skin=MenuGuiSkin;
		// Sliders work on a 0 to 100 scale. The values are divided by 100 below to get AudioSource
		// volumes.
		gMain.MusicValue=GUI.HorizontalSlider(new Rect(18*aspectx, 30*aspecty, 289*aspectx, 46*aspecty), (float)gMain.MusicValue, 0.0f, 100.0f);
		gMain.SoundFxValue=GUI.HorizontalSlider(new Rect(18*aspectx, 90*aspecty, 289*aspectx, 46*aspecty), (float)gMain.SoundFxValue, 0.0f, 100.0f);
		// The sensitivity slider, limited to 0.001 to 1, is shown only while tilt steering is on.
		if(gMain.bEnableAccelerator)
			gMain.LowPassKernelWidthInSeconds=GUI.HorizontalSlider(new Rect(18*aspectx, 245*aspecty, 289f*aspectx, 46*aspecty), gMain.LowPassKernelWidthInSeconds, 0.001f, 1.0f);
  
		// The checkboxes have a fixed 32-pixel size that is not scaled by the aspect factors.
		gMain.HqTerrain=GUI.Toggle(new Rect(35*aspectx,120*aspecty,32,32),gMain.HqTerrain,string.Empty);
		gMain.bEnableAccelerator=GUI.Toggle(new Rect(35*aspectx,160*aspecty,32,32),gMain.bEnableAccelerator,string.Empty);
			
		// Volumes are pushed to the named sound objects on every pass. Missing objects are
		// skipped. For example, a SoundFxValue of 80 gives volume 0.8.
		GameObject mainMusic=GameObject.Find("MainMusic");
		GameObject camera=GameObject.Find("Main Camera");
		GameObject connect=GameObject.Find("ConnectSound");
		GameObject button=GameObject.Find("buttonSound");
		GameObject levelover=GameObject.Find("LevelOverSound");
		GameObject coin=GameObject.Find("CoinSound");
		// Music follows MusicValue. All the other sounds follow SoundFxValue.
		if(mainMusic)
			mainMusic.audio.volume=(float)gMain.MusicValue/100f;
		if(camera)
		{
			AudioSource cameraaudio=camera.GetComponent<AudioSource>();
			if(cameraaudio)
			{
				cameraaudio.volume=(float)gMain.SoundFxValue/100f;
			}
		}
		if(connect)		
			connect.audio.volume=(float)gMain.SoundFxValue/100f;
			
		if(button)
			button.audio.volume=(float)gMain.SoundFxValue/100f;
			
		if(levelover)
			levelover.audio.volume=(float)gMain.SoundFxValue/100f;
			
		if(coin)
			coin.audio.volume=(float)gMain.SoundFxValue/100f;
			
		// The terrain shader is changed only when the HQ setting differs from the one last
		// applied, and the click sound marks the change.
		if(OldHqTerrain!=gMain.HqTerrain)
		{
			ButtonSound.PlayOneShot(ButtonSound.clip);
			
			OldHqTerrain=gMain.HqTerrain;
			// The terrain object is found by name each time the setting changes.
			GameObject tractor_terrain=GameObject.Find("tractor_terrain1");
			if(gMain.HqTerrain)
			{
				if(tractor_terrain)
				{
					// HQ mode switches to a detail shader and loads a detail texture from
					// Resources. The texture is tiled 20 times in each direction.
					Shader shader=Shader.Find("Diffuse Detail");
					Texture detailTexture=(Texture)Resources.Load("terrain/detailtexture/tractor_detail2");
					tractor_terrain.renderer.material.shader=shader;
					tractor_terrain.renderer.material.SetTexture("_Detail",detailTexture);
					tractor_terrain.renderer.material.SetTextureScale("_Detail",new Vector2(20f,20f));
				}
			}
			else
			{		
				Shader shader=Shader.Find("Mobile/Diffuse");
				tractor_terrain.renderer.material.shader=shader;
			}
		}
		
		GUI.skin=MainMenuFontSkinArial26;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(0,0,0,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0, (-2)*aspecty, 324*aspectx, 50*aspecty), "MUSIC");
		
		GUI.Label(new Rect(00, 50*aspecty, 324*aspectx, 50*aspecty), "SOUND FX");
		
		if(gMain.bEnableAccelerator)
			GUI.Label(new Rect(0, 180*aspecty, 324*aspectx, 50*aspecty), "SENSITIVITY");
		
        Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleLeft;
		GUI.Label(new Rect((80)*aspectx, 115*aspecty, 324*aspectx, 50*aspecty), "HQ TERRAIN");
		GUI.Label(new Rect(80*aspectx,155*aspecty, 324*aspectx, 50*aspecty), "TILT STEERING");
		
		
		// The tilt bar grows from the reference x of 154 by up to 134 pixels either way. For a
		// value of −0.5 the group starts at 154 − 67 = 87 and is 67 wide. The inner label is
		// shifted so the bar image stays anchored while the group clips it.
		if(gMain.bEnableAccelerator)
		{
			if(gMain.AcceleratorValue<=0)
			{
				// For negative tilt the group's left edge moves left and its width is the absolute
				// tilt times 134.
				GUI.BeginGroup(new Rect((154f+gMain.AcceleratorValue*134f)*aspectx,225*aspecty,Mathf.Abs(gMain.AcceleratorValue)*134f*aspectx,8*aspecty));
				GUI.Label(new Rect((-134f-gMain.AcceleratorValue*134f)*aspectx,0*aspecty,268*aspectx,8*aspecty), "",MenuGuiSkin.customStyles[2]);
				GUI.EndGroup();
			}
			else
			{
				GUI.BeginGroup(new Rect(154f*aspectx,225*aspecty,gMain.AcceleratorValue*134f*aspectx,8*aspecty));
				GUI.Label(new Rect(-134f*aspectx,0*aspecty,268*aspectx,8*aspecty), "",MenuGuiSkin.customStyles[2]);
				GUI.EndGroup();
			}
		}
		
				
		GUI.EndGroup();
		
		GUI.skin=GarageMenuFontSkin20;
		// Back pops the stack back to the main menu.
		GUI.BeginGroup(new Rect(57*aspectx,406*aspecty, 121*aspectx, 55*aspecty));
        if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
            ButtonSound.PlayOneShot(ButtonSound.clip);
            gMain.OldState = stateManager[stateIndex];
            stateIndex--;
            gMain.GameState = stateManager[stateIndex];
        }
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(0,0,0,255);
		GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Back");
        GUI.EndGroup();
	}
	
	/// <summary>
	/// Coin shop. It shows the balance and a free-offers button. Six pack buttons each pass a
	/// product id to gMain.DisplayIABData and log the pack size in thousands as an analytics event.
	/// The pack amounts and bonus percentages are fixed text. Back pops the stack.
	/// </summary>
	public void CoinshopMenu()
	{
		string szText= string.Format("{0:0,0}", gMain.CoinNum);
		GUI.BeginGroup(new Rect(54*aspectx, (75-guiOffsety)*aspecty, 242*aspectx, 104*aspecty));
		GUI.Label(new Rect(-767*aspectx,-192*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(329*aspectx,(97-guiOffsety)*aspecty, 393*aspectx, 42*aspecty),"");
		GUI.Label(new Rect(-372*aspectx,-74*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		
		GUI.skin=GarageMenuFontSkin10;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(238,251,66,255);
		GUI.Label(new Rect(0,-2, 393*aspectx, 30*aspecty), "Farm Coins");
		
		GUI.skin=GarageMenuFontSkin24;
		Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(238,251,66,255);
		GUI.Label(new Rect(0,12*aspecty, 393*aspectx, 42*aspecty), szText);
		GUI.EndGroup();
		// The free-coins button hands over to GameMain's offer wall.
		GUI.BeginGroup(new Rect(50*aspectx,220*aspecty, 135*aspectx, 130*aspecty));
		if(GUI.Button(new Rect(-174*aspectx,-51*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
		{
			ButtonSound.PlayOneShot(ButtonSound.clip);
			gMain.ShowOffers();
		}
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		// Amounts and bonus captions are hard-coded labels, separate from the product ids.
		GUI.Label(new Rect(210*aspectx, 167*aspecty, 156*aspectx, 40*aspecty),"15,000");
        string Coins1="no bonus";
        GUI.BeginGroup(new Rect(210*aspectx, 197*aspecty, 156*aspectx, 72*aspecty));
        // First pack. The logged value is the pack size in thousands, here 15.
        if(GUI.Button(new Rect(-35*aspectx,-444*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	// The product id string is passed unchanged to GameMain.
        	gMain.DisplayIABData("farm_coins_a");
        	string cn=string.Format("{0}",15);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}
			GUI.skin=GarageMenuFontSkin10;
			Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(255,255,255,255);
            Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(55*aspectx, 49*aspecty, 98*aspectx, 26*aspecty), Coins1);
			
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(378*aspectx, 167*aspecty, 156*aspectx, 40*aspecty),"40,000");
        GUI.BeginGroup(new Rect(378*aspectx, 197*aspecty, 156*aspectx, 72*aspecty));
        if(GUI.Button(new Rect(-37*aspectx,-532*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	gMain.DisplayIABData("farm_coins_b");
        	string cn=string.Format("{0}",40);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}

        GUI.skin=GarageMenuFontSkin10;
        string Coins2=string.Format("{0}% bonus",33);
	    Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(55*aspectx, 49*aspecty, 98*aspectx, 26*aspecty), Coins2);
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(546*aspectx, 167*aspecty, 156*aspectx, 40*aspecty),"90,000");
        GUI.BeginGroup(new Rect(546*aspectx, 197*aspecty, 156*aspectx, 72*aspecty));
        if(GUI.Button(new Rect(-35*aspectx,-619*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	gMain.DisplayIABData("farm_coins_c");
        	string cn=string.Format("{0}",90);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}
        GUI.skin=GarageMenuFontSkin10;
        string Coins3=string.Format("{0}% bonus",100);
	    Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(55*aspectx, 49*aspecty, 98*aspectx, 26*aspecty), Coins3);
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(210*aspectx, 268*aspecty, 156*aspectx, 40*aspecty),"250,000");
        GUI.BeginGroup(new Rect(210*aspectx, 296*aspecty, 156*aspectx, 73*aspecty));
        if(GUI.Button(new Rect(-37*aspectx,-708*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	gMain.DisplayIABData("farm_coins_d");
        	string cn=string.Format("{0}",250);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}
			GUI.skin=GarageMenuFontSkin10;
	        string Coins4=string.Format("{0}% bonus",233);
	        Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(255,255,255,255);
            Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(55*aspectx, 50*aspecty, 98*aspectx, 26*aspecty), Coins4);
			
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(378*aspectx, 268*aspecty, 156*aspectx, 40*aspecty),"600,000");
        GUI.BeginGroup(new Rect(378*aspectx, 295*aspecty, 155*aspectx, 75*aspecty));
		if(GUI.Button(new Rect(-36*aspectx,-796*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	gMain.DisplayIABData("farm_coins_e");
        	string cn=string.Format("{0}",600);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}
			GUI.skin=GarageMenuFontSkin10;
	        string Coins5=string.Format("{0}% bonus",470);
	        Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(255,255,255,255);
            Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(55*aspectx, 52*aspecty, 98*aspectx, 26*aspecty), Coins5);
			
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin20;
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(546*aspectx, 268*aspecty, 156*aspectx, 40*aspecty),"2,250,000");
        GUI.BeginGroup(new Rect(546*aspectx, 295*aspecty, 156*aspectx, 78*aspecty));
        if(GUI.Button(new Rect(-38*aspectx,-887*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))   
        {
        	ButtonSound.PlayOneShot(ButtonSound.clip);
        	gMain.DisplayIABData("farm_coins_f");
        	string cn=string.Format("{0}",2250);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("Coin",cn);
             FlurryAndroid.logEvent("coinshop_coins_click",dictionary);
		}
       	GUI.skin=GarageMenuFontSkin10;
        string Coins6=string.Format("{0}% bonus",1400);
        Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(255,255,255,255);
        Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(55*aspectx, 52*aspecty, 98*aspectx, 26*aspecty), Coins6);
			
		GUI.EndGroup();
		
		
		GUI.BeginGroup(new Rect(268*aspectx, 393*aspecty, 393*aspectx, 42*aspecty), string.Empty);
			GUI.Label(new Rect(-372*aspectx,-74*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		
		GUI.skin=GarageMenuFontSkin24;
		Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(0,255,252,255);
		GUI.Label(new Rect(0,5*aspecty, 393*aspectx, 42*aspecty), "MORE COINS MORE FUN! :)");
		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(690*aspectx, 330*aspecty, 70*aspectx, 71*aspecty), string.Empty);
			GUI.Label(new Rect(-384*aspectx,-442*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
		
		GUI.EndGroup();
		
        GUI.skin=GarageMenuFontSkin20;
        GUI.BeginGroup(new Rect(57*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
        if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
        {
            ButtonSound.PlayOneShot(ButtonSound.clip);
            gMain.OldState = stateManager[stateIndex];
            stateIndex--;
            gMain.GameState = stateManager[stateIndex];
        }
		Gui=GUI.skin.GetStyle("Label");
        Gui.normal.textColor=new Color32(0,0,0,255);
		GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Back");
        GUI.EndGroup();
		
	}
	
	/// <summary>
	/// Header shared by all play screens: the screen title image and the coin panel, both moved up
	/// by guiOffsety.
	/// </summary>
	void PlayScreenDefault()
	{
		string szText= string.Format("{0:0,0}", gMain.CoinNum);
		
		// The title image comes from MenuGuiSkin2, unlike the garage title.
		GUI.BeginGroup(new Rect(54*aspectx, (75-guiOffsety)*aspecty, 242*aspectx, 99*aspecty));
		GUI.Label(new Rect(-310*aspectx,-692*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
		GUI.EndGroup();
			
		GUI.BeginGroup(new Rect(329*aspectx, (97-guiOffsety)*aspecty, 393*aspectx, 42*aspecty),string.Empty);
		GUI.Label(new Rect(-372*aspectx,-74*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[0]);
			GUI.skin=GarageMenuFontSkin10;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
            Gui.normal.textColor=new Color32(238,251,66,255);
			GUI.Label(new Rect(0,-2, 393*aspectx, 30*aspecty), "Farm Coins");
			
			GUI.skin=GarageMenuFontSkin24;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(238,251,66,255);
			GUI.Label(new Rect(0,12*aspecty, 393*aspectx, 42*aspecty), szText);
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Mode-choice screen with two large toggles, Practice and Delivery, a description of the
	/// current mode, Back and Next. Nothing is drawn while the unlimited-fuel overlay is open.
	/// </summary>
	void PlayScreenMain()
	{
		// The unlimited-fuel overlay drawn after this method replaces the whole screen while its
		// flag is set.
		if(!bShowNotEnoughtCoinFuel)
		{
			//Delivery
			GUI.BeginGroup(new Rect(441*aspectx, 198*aspecty, 227*aspectx, 164*aspecty));
			// Both toggles can be set in one pass. The LateUpdate that follows resolves them into
			// one mode through UpdateGameModeSelection.
			bHaulageSelected = GUI.Toggle(new Rect(-757*aspectx,-742*aspecty, 1024*aspectx, 1024*aspecty), bHaulageSelected,string.Empty, MenuGuiSkin2.customStyles[1]);
			GUI.EndGroup();
			
			GUI.BeginGroup(new Rect(194*aspectx, 198*aspecty, 227*aspectx, 164*aspecty));
			bPracticeSelected = GUI.Toggle(new Rect(-757*aspectx,-402*aspecty, 1024*aspectx, 1024*aspecty), bPracticeSelected,string.Empty, MenuGuiSkin2.customStyles[1]);
			GUI.EndGroup();
			
			//GameMode text
			GUI.BeginGroup(new Rect(80*aspectx, 406*aspecty, 671*aspectx, 56*aspecty), "");
			GUI.Label(new Rect(-22*aspectx,-824*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			 
            GUI.skin=GarageMenuFontSkin10;
		    GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(255,255,255,255);
			// ModeDescriptor is indexed by the GameMode code.
			GUI.Label(new Rect(110*aspectx,0, 471*aspectx, 56*aspecty), gMain.ModeDescriptor[gMain.GameMode]);
			GUI.EndGroup();

			//Vissza gomb
			GUI.skin=GarageMenuFontSkin20;
			GUI.BeginGroup(new Rect(57*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
            if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
	        {
	            ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.OldState=stateManager[stateIndex];
				stateIndex--;
				gMain.GameState=stateManager[stateIndex];
	        }
			Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(0,0,0,255);
			GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Back");
	        GUI.EndGroup();
			
			//Next gomb
			GUI.skin=GarageMenuFontSkin20;
			GUI.BeginGroup(new Rect(683*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
            // Next takes the practice path to the garage, with the game resumed. Any other mode
            // goes to the level grid.
            if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				// From this path the garage sees a non-main-menu entry below it and shows its
				// practice Next button.
				if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
				{
					gMain.ResumeGame();
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_GARAGE;
					gMain.GameState=stateManager[stateIndex];
                    FlurryAndroid.logEvent("practice_click");
				}
				else
				{
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_PLAY_LEVEL_SELECTOR;
					gMain.GameState=stateManager[stateIndex];
                    FlurryAndroid.logEvent("delivery_click");
				}
			}
			Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(0,0,0,255);
			GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Next");
	        GUI.EndGroup();
			
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(254*aspectx, 171*aspecty, 100*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE]);
			
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
	        GUI.Label(new Rect(502*aspectx, 171*aspecty, 100*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE]);
		}
		
	}
	
	/// <summary>
	/// Level grid for the selected mode. It shows a 3x5 toggle grid of 15 levels, or the unlock
	/// window in its place, the mode description and, in haulage, UNLOCK ALL. Next starts the
	/// current level if its tractor is owned and otherwise pushes the buy-tractor screen. Selection
	/// itself is resolved in LateUpdate.
	/// </summary>
	void PlayScreenLevelSelector()
	{
		
		// Skill-mode grid. Its cells are drawn the same way as the haulage grid below, without the
		// click sound.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			//Szintválasztó:
			GUI.BeginGroup(new Rect(66*aspectx, 223*aspecty, 215*aspectx, 89*aspecty));
			GUI.Label(new Rect(-15*aspectx,-228*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
	        GUI.skin=MainMenuFont16;
	        GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(66*aspectx, 190*aspecty, 215*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL]);
			// While a locked level is being offered for unlock, the grid is replaced by
			// ShowLevelUnlockWindow.
			if(!bShowLevelUnlockMessageWindow)
			{
				
				// ActLevelNumber runs 0 to 14 as i*5 + j. Cell (i, j) sits at reference x 302 +
				// 80j and y 172 + 66i, so row 1, column 2 is at (462, 238).
				int ActLevelNumber=0;
				for(int i=0;i<3;i++)
				{
					for(int j=0;j<5;j++)
					{
						// Unlocked levels pick their toggle image by star count. A star count
						// outside 0 to 3 matches no case, and that cell is not drawn.
						if(gMain.LevelSkillFull[ActLevelNumber].isUnlocked())
						{
							// Each case differs only in the atlas x offset of the toggle image.
							// The caption is the level's own number.
							switch(gMain.LevelSkillFull[ActLevelNumber].GetStarNum())
			            	{
		                	    case 0:
		                	    	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelSkillFull[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-722*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelSkillFull[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
								    skin26Lab.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelSkillFull[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 1:
		                    		GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelSkillFull[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-645*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelSkillFull[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab1=GUI.skin.GetStyle("Label");
								    skin26Lab1.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab1.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelSkillFull[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 2:
		                        	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelSkillFull[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-568*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelSkillFull[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab2=GUI.skin.GetStyle("Label");
								    skin26Lab2.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab2.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelSkillFull[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 3:
		                        	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelSkillFull[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-493*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelSkillFull[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab3=GUI.skin.GetStyle("Label");
								    skin26Lab3.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab3.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelSkillFull[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                    }
						}
						else
						{
							// Locked levels use one toggle image whatever their stars. They can
							// still be toggled, which LateUpdate turns into an unlock offer.
							GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelSkillFull[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-418*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelSkillFull[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
								    skin26Lab.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelSkillFull[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
						}
						// Advances to the next level index after each cell, drawn or not.
						ActLevelNumber++;
					}
				}
				// Mode description under the grid.
				GUI.BeginGroup(new Rect(80*aspectx, 406*aspecty, 671*aspectx, 56*aspecty), "");
				GUI.Label(new Rect(-22*aspectx,-824*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
		            GUI.skin=GarageMenuFontSkin10;
					Gui=GUI.skin.GetStyle("Label");
			        Gui.normal.textColor=new Color32(255,255,255,255);
					GUI.Label(new Rect(110*aspectx,0, 471*aspectx, 56*aspecty), gMain.ModeDescriptor[gMain.GameMode]);
				GUI.EndGroup();
			}
			else
			{
				ShowLevelUnlockWindow();
			}
		}
		
		// Haulage grid. It also plays the click sound for any toggle whose state changed this
		// pass.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			//Szintválasztó:
			GUI.BeginGroup(new Rect(66*aspectx, 223*aspecty, 215*aspectx, 89*aspecty));
			GUI.Label(new Rect(-15*aspectx,-417*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
	        GUI.skin=MainMenuFont16;
	        GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(66*aspectx, 190*aspecty, 215*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE]);
			int ActLevelNumber=0;
			// In haulage, ActLevelNumber is declared outside the unlock check but is only used
			// inside the grid.
			if(!bShowLevelUnlockMessageWindow)
			{
				for(int i=0;i<3;i++)
				{
					for(int j=0;j<5;j++)
					{
						// The toggle state from before drawing is kept so a change can be heard.
						bool oldState=gMain.LevelHaulage[ActLevelNumber].bSelected;
						if(gMain.LevelHaulage[ActLevelNumber].isUnlocked())
						{
							switch(gMain.LevelHaulage[ActLevelNumber].GetStarNum())
			            	{
		                	    case 0:
		                	    	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelHaulage[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-722*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelHaulage[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
								    skin26Lab.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 11*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelHaulage[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 1:
		                    		GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelHaulage[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-645*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelHaulage[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab1=GUI.skin.GetStyle("Label");
								    skin26Lab1.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab1.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 11*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelHaulage[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 2:
		                        	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelHaulage[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-568*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelHaulage[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab2=GUI.skin.GetStyle("Label");
								    skin26Lab2.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab2.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 11*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelHaulage[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                        case 3:
		                        	GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelHaulage[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-493*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelHaulage[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab3=GUI.skin.GetStyle("Label");
								    skin26Lab3.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab3.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 11*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelHaulage[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
		                            break;
		                    }
						}
						else
						{
							GUI.BeginGroup(new Rect(302*aspectx+(j*(80*aspectx)),172*aspecty+(i*(66*aspecty)), 63*aspectx, 63*aspecty));
		                            gMain.LevelHaulage[ActLevelNumber].bSelected = GUI.Toggle(new Rect(-418*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), gMain.LevelHaulage[ActLevelNumber].bSelected,string.Empty, MenuGuiSkin2.customStyles[1]);		
				                    GUI.skin = MainMenuFont26;
								    GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
								    skin26Lab.normal.textColor=new Color32(255,255,255,255);
								    skin26Lab.alignment=TextAnchor.MiddleCenter;
		                   		    GUI.Label(new Rect(0*aspectx, 11*aspecty, 63*aspectx,63*aspecty), Convert.ToString(gMain.LevelHaulage[ActLevelNumber].GetLevelNum()));
		                            GUI.EndGroup();
						}
						// A change can be either a fresh pick or LateUpdate's reset. Both play the
						// sound.
						if(oldState!=gMain.LevelHaulage[ActLevelNumber].bSelected)
						{
							ButtonSound.PlayOneShot(ButtonSound.clip);
						}
						ActLevelNumber++;
					}
				}

				//GameMode text
				GUI.BeginGroup(new Rect(80*aspectx, 406*aspecty, 671*aspectx, 56*aspecty), "");
				GUI.Label(new Rect(-22*aspectx,-824*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
				 
				    GUI.skin=GarageMenuFontSkin10;
					Gui=GUI.skin.GetStyle("Label");
			        Gui.normal.textColor=new Color32(255,255,255,255);
					GUI.Label(new Rect(110*aspectx,0, 471*aspectx, 56*aspecty), gMain.ModeDescriptor[gMain.GameMode]);
				GUI.EndGroup();
				
				// UNLOCK ALL pushes the unlock-all confirmation screen. It is hidden after a
				// successful purchase.
				if(bShowAllUnlockButton && GUI.Button(new Rect(66*aspectx, 330*aspecty, 215*aspectx, 40*aspecty), "UNLOCK ALL", MenuGuiSkin2.customStyles[2]))
				{
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_PLAY_LEVEL_UNLOCK_ALL;
					gMain.GameState=stateManager[stateIndex];
				}
			}
			else
			{
				ShowLevelUnlockWindow();
			}
		}
		
		// Practice has no grid, only the mode image, name and description.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
		{
			//Szintválasztó:
			GUI.BeginGroup(new Rect(66*aspectx, 223*aspecty, 215*aspectx, 89*aspecty));
			GUI.Label(new Rect(-15*aspectx,-614*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
	        GUI.skin=MainMenuFont16;
	        GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(66*aspectx, 190*aspecty, 215*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE]);
			//GameMode text
			GUI.BeginGroup(new Rect(80*aspectx, 406*aspecty, 671*aspectx, 56*aspecty), "");
			GUI.Label(new Rect(-22*aspectx,-824*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			 
			    GUI.skin=GarageMenuFontSkin10;
				Gui=GUI.skin.GetStyle("Label");
		        Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(110*aspectx,0, 471*aspectx, 56*aspecty), gMain.ModeDescriptor[gMain.GameMode]);
			GUI.EndGroup();
			
		}
		
		// Back and Next are hidden while the unlock window is open, so only that window's buttons
		// respond.
		if(!bShowLevelUnlockMessageWindow)
		{
			GUI.skin=GarageMenuFontSkin20;
			GUI.BeginGroup(new Rect(57*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
            if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
			{
			   ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.OldState=stateManager[stateIndex];
				stateIndex--;
				gMain.GameState=stateManager[stateIndex];
			}
			GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(0,0,0,255);
			GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Back");
	        GUI.EndGroup();
			
			GUI.skin=GarageMenuFontSkin20;
			GUI.BeginGroup(new Rect(683*aspectx, 406*aspecty, 121*aspectx, 55*aspecty));
            if(GUI.Button(new Rect(-38*aspectx,-344*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin.customStyles[1]))
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				int selectedTraktor=0;
				// GetLevelNeedTractor is 1-based, hence the −1 to index buyedTractor and Traktors.
				// Practice leaves selectedTraktor at 0.
				if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
				{
					// The tractor comes from the current skill level.
					selectedTraktor=gMain.LevelSkillFull[gMain.CurrentSkillFullLevel].GetLevelNeedTractor()-1;
				}
				else if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
				{
					// Logs a start event named after the 1-based level. Its parameter is the star
					// count of the previous level, or "0" for the first level.
					if(gMain.CurrentHaulageLevel>0)
					{
						string OldDiffNum= string.Format("{0}",gMain.LevelHaulage[gMain.CurrentHaulageLevel-1].GetStarNum());
			             string LevelName=string.Format("dalivery_level{0}_start_click",gMain.CurrentHaulageLevel+1);
			             Dictionary<string,string> dictionary = new Dictionary<string,string>();
			             dictionary.Add("prevLevelstar",OldDiffNum);
			             FlurryAndroid.logEvent(LevelName,dictionary);
                    }
                    else
                    {
	                    string OldDiffNum="0";
			            string LevelName=string.Format("dalivery_level{0}_start_click",gMain.CurrentHaulageLevel+1);
			            Dictionary<string,string> dictionary = new Dictionary<string,string>();
			            dictionary.Add("prevLevelstar",OldDiffNum);
			            FlurryAndroid.logEvent(LevelName,dictionary);
                    }
                    // The tractor comes from the current haulage level.
                    selectedTraktor=gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetLevelNeedTractor()-1;
				}
				
				// With the tractor owned, the level starts directly. Otherwise the buy-tractor
				// screen is pushed and an analytics event names the tractor.
				if(gMain.buyedTractor[selectedTraktor]==1)
				{
					gMain.SelectedCar=selectedTraktor;
					gMain.bShowTurnFinishedWindow=false;
					gMain.bLevelFinished=false;
					bShowSuccesWindow=false;
					if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
					{
						gMain.RestartLevel();
					}
					// Makes OnGUI call showHelp once on the first in-game pass, which opens the
					// cargo assignment.
					gMain.levelStart=true;
					
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_INGAME;
					gMain.GameState=stateManager[stateIndex];
				}
				else
				{
					// The buy screen sits on top of the grid, so its LATER pops back here.
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR;
					gMain.GameState=stateManager[stateIndex];
					string TraktorName=string.Format("Traktor{0}",selectedTraktor+1);
			         Dictionary<string,string> dictionary = new Dictionary<string,string>();
			         dictionary.Add("traktor",TraktorName);
			         FlurryAndroid.logEvent("Delivery buytractor screen",dictionary);
				}
	        }
			Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(0,0,0,255);
			GUI.Label(new Rect(0,5*aspecty, 121*aspectx, 55*aspecty), "Next");
	        GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Screen offering to buy the tractor a level needs. It pans the mini camera to that tractor,
	/// shows its price and BUY TRACTOR / LATER, and shows a not-enough-coins version while
	/// bNotEnoughCoins is set. In haulage a successful purchase goes straight into the level.
	/// </summary>
	void ShowPlayLevelNewTractor()
	{
		
		// The background object is found by name and its guiTexture read without a null check, so
		// the object must exist while this screen is shown.
		GUITexture guitex=GameObject.Find("levelBuyTraktorbg").guiTexture;
		if(guitex)
		{
			guitex.pixelInset=new Rect(-130f*aspectx,-130f*aspecty,380f*aspectx,190f*aspecty);
		}
		
		// Skill-mode version. A purchase here returns to the grid instead of starting the level.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			///Hátsó panel
			GUI.BeginGroup(new Rect(66*aspectx, 223*aspecty, 215*aspectx, 89*aspecty));
			GUI.Label(new Rect(-15*aspectx,-228*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
	        GUI.skin=MainMenuFont16;
	        GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(66*aspectx, 190*aspecty, 215*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL]);
			
			// The offer shows unless the previous BUY TRACTOR press found too few coins.
			if(!bNotEnoughCoins)
			{
				GUI.skin=GarageMenuFontSkin10;
				int selLevel=gMain.LevelSkillFull[gMain.CurrentSkillFullLevel].GetLevelNeedTractor()-1;
				// Pans the mini camera by 20 units per tractor index, the same spacing as the
				// garage. Index 3 puts it 60 units left of its start.
				MiniCameraOffset=MiniCamStartPos-(selLevel*20);
				string TraktorName=gMain.Traktors[selLevel].sType;
				Gui=GUI.skin.GetStyle("Label");
		        Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(480*aspectx, 100*aspecty, 200*aspectx, 300*aspecty), "No fitting velhice!\n\n You need to buy\n"+TraktorName+"\nto play this level!");
				string sprice=string.Format("{0:0,0} coins",gMain.Traktors[selLevel].iPrice);
				
				Gui.normal.textColor=new Color32(87,240,85,255);
				GUI.Label(new Rect(480*aspectx, 285*aspecty, 200*aspectx, 50*aspecty), sprice);
				if(GUI.Button(new Rect(532*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "BUY TRACTOR", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					string TraktorName2=string.Format("Traktor{0}",selLevel+1);
			        Dictionary<string,string> dictionary = new Dictionary<string,string>();
			        dictionary.Add("traktor",TraktorName2);
			        FlurryAndroid.logEvent("buytractor_screen_buytractor_click",dictionary);
					// The price is checked again on each press, so coins gained meanwhile count.
					if(gMain.CoinNum<gMain.Traktors[selLevel].iPrice)
					{
						bNotEnoughCoins=true;
					}
					else
					{
						gMain.SpendTapPoints(gMain.Traktors[selLevel].iPrice);
						gMain.buyedTractor[selLevel]=1;
						gMain.SelectedCar=selLevel;
						gMain.OldState=stateManager[stateIndex];
						stateIndex--;
						gMain.GameState=stateManager[stateIndex];
					}
				}
				// LATER pops back to the grid without buying.
				if(GUI.Button(new Rect(352*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
                	FlurryAndroid.logEvent("buytractor_screen_later_click");
				}
			}
			else
			{
				// Not-enough-coins version. BUY COINS pushes the coin shop, FREE COINS opens
				// offers, and LATER pops back to the grid. Each of them clears bNotEnoughCoins.
				GUI.skin=GarageMenuFontSkin10;
				Gui=GUI.skin.GetStyle("Label");
		        Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(480*aspectx, 100*aspecty, 200*aspectx, 300*aspecty), "Not enough coins\n\n Oooops! You need\nmore coins\nto buy this traktor!");
				if(GUI.Button(new Rect(532*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_COINSHOP;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(352*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "FREE COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.ShowOffers();
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(462*aspectx, 350*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
                	FlurryAndroid.logEvent("buytractor_notenoughcoin_later");
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
		}
		
		// Haulage version. BUY TRACTOR with enough coins buys, selects and starts the level.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			///Hátsó panel
			GUI.BeginGroup(new Rect(66*aspectx, 223*aspecty, 215*aspectx, 89*aspecty));
			GUI.Label(new Rect(-15*aspectx,-417*aspecty, 1024*aspectx, 1024*aspecty), "",MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			
	        GUI.skin=MainMenuFont16;
	        GUIStyle Gui=GUI.skin.GetStyle("Label");
	        Gui.normal.textColor=new Color32(238,251,66,255);
	        Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(66*aspectx, 190*aspecty, 215*aspectx, 32*aspecty), gMain.GameModeNames[GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE]);
			
			if(!bNotEnoughCoins)
			{
				GUI.skin=GarageMenuFontSkin10;
				int selLevel=gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetLevelNeedTractor()-1;
				MiniCameraOffset=MiniCamStartPos-(selLevel*20);
				string TraktorName=gMain.Traktors[selLevel].sType;
				Gui=GUI.skin.GetStyle("Label");
		        Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(480*aspectx, 100*aspecty, 200*aspectx, 300*aspecty), "No fitting velhice!\n\n You need to buy\n"+TraktorName+"\nto play this level!");
				string sprice=string.Format("{0:0,0} coins",gMain.Traktors[selLevel].iPrice);
				
				Gui.normal.textColor=new Color32(87,240,85,255);
				GUI.Label(new Rect(480*aspectx, 285*aspecty, 200*aspectx, 50*aspecty), sprice);
				if(GUI.Button(new Rect(532*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "BUY TRACTOR", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					string TraktorName2=string.Format("Traktor{0}",selLevel+1);
			        Dictionary<string,string> dictionary = new Dictionary<string,string>();
			        dictionary.Add("traktor",TraktorName2);
			        FlurryAndroid.logEvent("buytractor_screen_buytractor_click",dictionary);
					// A successful buy sets the same flags as the grid's Next, then enters the
					// level.
					if(gMain.CoinNum<gMain.Traktors[selLevel].iPrice)
					{
						bNotEnoughCoins=true;
					}
					else
					{
						gMain.SelectedCar=selLevel;
						gMain.SpendTapPoints(gMain.Traktors[selLevel].iPrice);
						gMain.buyedTractor[selLevel]=1;
						gMain.levelStart=true;
						gMain.ResumeGame();
						gMain.SelectedCar=selLevel;
						gMain.bShowTurnFinishedWindow=false;
						gMain.bLevelFinished=false;
						bShowSuccesWindow=false;
						if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
						{
							gMain.RestartLevel();
						}
						
						// Replaces the buy screen on the stack instead of pushing. OldState gets
						// the grid entry below it, and the top entry becomes in-game, so the depth
						// does not change and a later pop returns to the grid.
						stateIndex--;
						gMain.OldState=stateManager[stateIndex];
						stateIndex++;
						
						stateManager[stateIndex]=GameMain.GAME_STATE_INGAME;
						gMain.GameState=stateManager[stateIndex];
					}
				}
				if(GUI.Button(new Rect(352*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					FlurryAndroid.logEvent("buytractor_screen_later_click");
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
				}
			}
			else
			{
				GUI.skin=GarageMenuFontSkin10;
				Gui=GUI.skin.GetStyle("Label");
		        Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(480*aspectx, 100*aspecty, 200*aspectx, 300*aspecty), "Not enough coins\n\n"+
				" Oooops! You need more coins to buy this traktor!"+
				" Complete more mission in the delivery mode, in order to rise your coin balance!");
				if(GUI.Button(new Rect(462*aspectx, 350*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
                	FlurryAndroid.logEvent("buytractor_notenoughcoin_later");
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
		}
	}
	
	/// <summary>
	/// Confirmation for unlocking every level of the mode. The price is the sum from
	/// countLockedAndMax2StarLevel, recomputed on every pass. YES spends it and calls
	/// UnlockAllLevelAndTractor when affordable, otherwise it switches to the not-enough-coins
	/// version. LATER pops back.
	/// </summary>
	void ShowUnlockAllMessageWindow()
	{
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			int BuyedTractor=4;
			// The starting value 4 is overwritten, because the counting method resets the count to
			// 0 before counting.
			int Price=countLockedAndMax2StarLevel(ref BuyedTractor);
			//Unlock all message:
			GUI.BeginGroup(new Rect(227*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
			GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			GUI.skin=MainMenuFont16;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			if(!bNotEnoughCoins)
			{
				string SimpleText=gMain.GameModeNames[gMain.GameMode];
				
				Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(290*aspectx, 169*aspecty, 287*aspectx, 140*aspecty), SimpleText+"\n\nWould you like to unlock and play\nall of the levels included in the package now ?\n"+Convert.ToString(BuyedTractor)+" new traktors included !");
				string szCoinText=string.Format("{0:0,0} FARM COINS",Price);
				Gui.normal.textColor=new Color32(87,240,85,255);
				GUI.Label(new Rect(290*aspectx, 300*aspecty, 287*aspectx, 50*aspecty), szCoinText);
				if(GUI.Button(new Rect(542*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "YES", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					FlurryAndroid.logEvent("unlock_all_yes_clicked");
					// A price equal to the balance is affordable.
					if(gMain.CoinNum<Price)
					{
						bNotEnoughCoins=true;
					}
					else
					{
						FlurryAndroid.logEvent("unlock_all_purchased");
						gMain.SpendTapPoints(Price);
						UnlockAllLevelAndTractor();
						gMain.OldState=stateManager[stateIndex];
						stateIndex--;
						gMain.GameState=stateManager[stateIndex];
						bNotEnoughCoins=false;
						// Hides the UNLOCK ALL button on the grid after the purchase.
						bShowAllUnlockButton=false;
					}
				}
				if(GUI.Button(new Rect(257*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
			else
			{
				string SimpleText="Not enough coins";
				
				Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(290*aspectx, 169*aspecty, 287*aspectx, 140*aspecty), SimpleText+"\n\n\nOooops! You need more coins to unlock this package!");
				if(GUI.Button(new Rect(257*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "FREE COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.ShowOffers();
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(482*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_COINSHOP;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(390*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
		}	
		// Haulage version, the same flow with the panel 10 reference pixels lower.
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			int BuyedTractor=4;
			int Price=countLockedAndMax2StarLevel(ref BuyedTractor);
			//Unlock all message:
			GUI.BeginGroup(new Rect(227*aspectx,173*aspecty, 397*aspectx, 207*aspecty));
			GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			GUI.skin=MainMenuFont16;
			 GUIStyle Gui=GUI.skin.GetStyle("Label");
			if(!bNotEnoughCoins)
			{
				string SimpleText=gMain.GameModeNames[gMain.GameMode];
				
				Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(290*aspectx, 175*aspecty, 287*aspectx, 140*aspecty), SimpleText+"\n\nWould you like to unlock and play\nall of the levels included in the package now ?\n"+Convert.ToString(BuyedTractor)+" new traktors included !");
				string szCoinText=string.Format("{0:0,0} FARM COINS",Price);
				Gui.normal.textColor=new Color32(87,240,85,255);
				GUI.Label(new Rect(290*aspectx, 300*aspecty, 287*aspectx, 50*aspecty), szCoinText);
				if(GUI.Button(new Rect(542*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "YES", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					if(gMain.CoinNum<Price)
					{
						bNotEnoughCoins=true;
					}
					else
					{
						FlurryAndroid.logEvent("unlock_all_purchased");
						gMain.SpendTapPoints(Price);
						UnlockAllLevelAndTractor();
						gMain.OldState=stateManager[stateIndex];
						stateIndex--;
						gMain.GameState=stateManager[stateIndex];
						bNotEnoughCoins=false;
						bShowAllUnlockButton=false;
					}
				}
				if(GUI.Button(new Rect(257*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
			else
			{
				string SimpleText="Not enough coins";
				
				Gui.normal.textColor=new Color32(255,255,255,255);
				GUI.Label(new Rect(290*aspectx, 169*aspecty, 287*aspectx, 140*aspecty), SimpleText+"\n\n\nOooops! You need more coins to unlock this package!");
				if(GUI.Button(new Rect(257*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "FREE COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.ShowOffers();
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(482*aspectx, 330*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
                {
					ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex++;
					stateManager[stateIndex]=GameMain.GAME_STATE_COINSHOP;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
				if(GUI.Button(new Rect(390*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
                {
                	ButtonSound.PlayOneShot(ButtonSound.clip);
					gMain.OldState=stateManager[stateIndex];
					stateIndex--;
					gMain.GameState=stateManager[stateIndex];
					bNotEnoughCoins=false;
				}
			}
		}	
	}
	
	/// <summary>
	/// Offers to unlock the level chosen in LateUpdate for a fixed 10,000 coins. It shows the
	/// level's 1-based number. UNLOCK spends the coins, unlocks the level and makes it current. Not
	/// having enough coins switches to a text-only version. LATER closes the window either way.
	/// </summary>
	void ShowLevelUnlockWindow()
	{
		
		//Unlock message:
		GUI.BeginGroup(new Rect(290*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.EndGroup();
		GUI.skin=GarageMenuFontSkin10;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		GUI.BeginGroup(new Rect(462*aspectx,182*aspecty, 63*aspectx,63*aspecty));
		GUI.Label(new Rect(-418*aspectx,-72*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(255,255,255,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		 // iCanUnlockLevelNum is 0-based, so index 4 is shown as level 5.
		 GUI.Label(new Rect(0*aspectx, 7*aspecty, 63*aspectx,63*aspecty), Convert.ToString(iCanUnlockLevelNum+1));
            
		GUI.EndGroup();
		GUI.skin=MainMenuFont16;
		Gui=GUI.skin.GetStyle("Label");
		// The button versions depend on whether a previous UNLOCK press found too few coins.
		if(!bNotEnoughCoins)
		{
			GUI.skin=GarageMenuFontSkin10;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			GUI.Label(new Rect(290*aspectx, 220*aspecty, 390*aspectx, 140*aspecty), "You need to reach at least 2 stars on the\n previous level to unlock the new one for free.\nOr a quick unlock is aviable for 10.000 coins.");
			
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
			if(GUI.Button(new Rect(582*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "UNLOCK", MenuGuiSkin2.customStyles[2]))   
            {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				// The balance must be at least 10,000, the same per-level amount
				// countLockedAndMax2StarLevel charges.
				if(gMain.CoinNum<10000)
				{
					bNotEnoughCoins=true;
				}
				else
				{
					gMain.SpendTapPoints(10000);
					// The window closes before the unlock. The next LateUpdate then finds the
					// level unlocked and current.
					bShowLevelUnlockMessageWindow=false;
					if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
					{
						gMain.LevelSkillFull[iCanUnlockLevelNum].SetUnlockState(true);
						gMain.CurrentSkillFullLevel=iCanUnlockLevelNum;
					}
					if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
					{
						gMain.LevelHaulage[iCanUnlockLevelNum].SetUnlockState(true);
						gMain.CurrentHaulageLevel=iCanUnlockLevelNum;
					}
					bNotEnoughCoins=false;
				}
			}
			if(GUI.Button(new Rect(300*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	bShowLevelUnlockMessageWindow=false;
            	bNotEnoughCoins=false;
			}
		}
		else
		{
			GUI.skin=GarageMenuFontSkin10;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			GUI.Label(new Rect(290*aspectx, 220*aspecty, 390*aspectx, 140*aspecty), "Unfortunately you don't have enough coins for a quick unlock process to play this level. Complete more mission in the delivery mode, in order to rise your coin balance!");
			
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
			if(GUI.Button(new Rect(440*aspectx, 340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	bShowLevelUnlockMessageWindow=false;
            	bNotEnoughCoins=false;
			}
		}
	}
	
	/// <summary>
	/// Copies Traktors[currentCar] into currentTractorAttribute by scanning indices 0 to 11. Any
	/// currentCar in that range is found. The garage keeps it within 0 to 4.
	/// </summary>
	void UpdateCurrentTraktorAttribute()
	{
		// The loop assigns only at the matching index, so the result equals Traktors[currentCar].
		for(int i=0;i<12;i++)
		{
			if(i==currentCar)
				currentTractorAttribute=gMain.Traktors[i];
		}
	}
	
	/// <summary>
	/// Unlocks, in the current mode, every level that is locked or has fewer than two stars, and
	/// marks its needed tractor as owned. Levels with two or more stars that are already unlocked
	/// are left alone.
	/// </summary>
	void UnlockAllLevelAndTractor()
	{
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				// A level that is unlocked but has fewer than two stars is unlocked again. This
				// only matters because of its tractor.
				if(gMain.LevelSkillFull[i].GetStarNum()<2 || gMain.LevelSkillFull[i].isUnlocked()==false)
				{
					gMain.LevelSkillFull[i].SetUnlockState(true);
					int tractorneed=gMain.LevelSkillFull[i].GetLevelNeedTractor();
					// GetLevelNeedTractor is 1-based, so tractor 3 sets buyedTractor[2].
					gMain.buyedTractor[tractorneed-1]=1;
				}
			}
		}
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				if(gMain.LevelHaulage[i].GetStarNum()<2 || gMain.LevelHaulage[i].isUnlocked()==false)
				{
					int tractorneed=gMain.LevelHaulage[i].GetLevelNeedTractor();
					gMain.LevelHaulage[i].SetUnlockState(true);
					gMain.buyedTractor[tractorneed-1]=1;
				}
			}
		}
	}
	
	/// <summary>
	/// Looks for the first level whose toggle turned on since the last check, meaning bSelected is
	/// true and bOldSelectedSate still false. It marks that level as seen and reports it, with
	/// canUnlock true if the level is locked. A level after a locked one is skipped and the search
	/// goes on. The method returns false when nothing qualifies.
	/// </summary>
	bool isSelectedLevel(ref int selectedLevel,ref bool canUnlock)
	{
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				// The old-state check is what makes each click count once. SetUnSelectState later
				// sets both flags equal.
				if(gMain.LevelSkillFull[i].bSelected && gMain.LevelSkillFull[i].bOldSelectedSate!=gMain.LevelSkillFull[i].bSelected)
				{
					// Levels after the first can be picked only when the previous level is
					// unlocked.
					if(i>0)
					{
						if(gMain.LevelSkillFull[i-1].isUnlocked())
						{
							if(gMain.LevelSkillFull[i].isUnlocked())
							{
								gMain.LevelSkillFull[i].bOldSelectedSate=true;
								selectedLevel=i;
								canUnlock=false;
								return true;
							}
							else
							{
								gMain.LevelSkillFull[i].bOldSelectedSate=true;
								selectedLevel=i;
								canUnlock=true;
								return true;
							}
						}
					}
					else
					{
						if(gMain.LevelSkillFull[i].isUnlocked())
						{
							gMain.LevelSkillFull[i].bOldSelectedSate=true;
							selectedLevel=i;
							canUnlock=false;
							return true;
						}
						else
						{
							gMain.LevelSkillFull[i].bOldSelectedSate=true;
							selectedLevel=i;
							canUnlock=true;
							return true;
						}
					}
				}
			}
		}
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				if(gMain.LevelHaulage[i].bSelected && gMain.LevelHaulage[i].bOldSelectedSate!=gMain.LevelHaulage[i].bSelected)
				{
					// Haulage uses the same rule on LevelHaulage.
					if(i>0)
					{
						if(gMain.LevelHaulage[i-1].isUnlocked())
						{
							if(gMain.LevelHaulage[i].isUnlocked())
							{
								gMain.LevelHaulage[i].bOldSelectedSate=true;
								selectedLevel=i;
								canUnlock=false;
								return true;
							}
							else
							{
								gMain.LevelHaulage[i].bOldSelectedSate=true;
								selectedLevel=i;
								canUnlock=true;
								return true;
							}
						}
					}
					else
					{
						if(gMain.LevelHaulage[i].isUnlocked())
						{
							gMain.LevelHaulage[i].bOldSelectedSate=true;
							selectedLevel=i;
							canUnlock=false;
							return true;
						}
						else
						{
							gMain.LevelHaulage[i].bOldSelectedSate=true;
							selectedLevel=i;
							canUnlock=true;
							return true;
						}
					}
				}
			}
		}
		// No new pick in the current mode. Practice always ends here.
		return false;
	}
	
	/// <summary>
	/// Makes the level grid act like radio buttons. Only selectedLevel keeps both bSelected and
	/// bOldSelectedSate set, and every other level in the current mode is cleared.
	/// </summary>
	void SetUnSelectState(int selectedLevel)
	{
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				if(i!=selectedLevel)
				{
					gMain.LevelSkillFull[i].bSelected=false;
					gMain.LevelSkillFull[i].bOldSelectedSate=false;
				}
				else
				{
					gMain.LevelSkillFull[i].bSelected=true;
					gMain.LevelSkillFull[i].bOldSelectedSate=true;
				}
			}
		}
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				if(i!=selectedLevel)
				{
					gMain.LevelHaulage[i].bSelected=false;
					gMain.LevelHaulage[i].bOldSelectedSate=false;
				}
				else
				{
					gMain.LevelHaulage[i].bSelected=true;
					gMain.LevelHaulage[i].bOldSelectedSate=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Price for unlocking everything in the current mode. It is the price of each needed tractor
	/// not owned, counted when it differs from the last tractor counted, plus 10,000 per locked
	/// level. The number of tractors counted is returned through buyedTraktor. For example, three
	/// locked levels needing unowned tractors 2, 2 and 3 give price(2) + price(3) + 30,000, with
	/// buyedTraktor 2.
	/// </summary>
	int countLockedAndMax2StarLevel(ref int buyedTraktor)
	{
		int res=0;
		// The out parameter is reset here, so the caller's starting value does not matter.
		buyedTraktor=0;
		int oldTraktor=0;
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				int tractorneed=gMain.LevelSkillFull[i].GetLevelNeedTractor();
				if(gMain.buyedTractor[tractorneed-1]==0)
				{
					// Only the last counted tractor is remembered. A tractor that comes up again
					// after a different one is counted again.
					if(oldTraktor!=tractorneed)
					{
						res+=gMain.Traktors[tractorneed-1].iPrice;
						oldTraktor=tractorneed;
						buyedTraktor++;
					}
				}
				if(gMain.LevelSkillFull[i].isUnlocked()==false)
				{
					// Locked levels add the same 10,000 the single-level unlock window charges.
					res+=10000;
				}
			}
		}
		if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			for(int i=0;i<gMain.LevelNumPerGameMode;i++)
			{
				int tractorneed=gMain.LevelHaulage[i].GetLevelNeedTractor();
				if(gMain.buyedTractor[tractorneed-1]==0)
				{
					if(oldTraktor!=tractorneed)
					{
						res+=gMain.Traktors[tractorneed-1].iPrice;
						oldTraktor=tractorneed;
						buyedTraktor++;
					}
				}
				if(gMain.LevelHaulage[i].isUnlocked()==false)
				{
					res+=10000;
				}
			}
		}
		return res;
	}
	
	/// <summary>
	/// Turns the two mode toggles into a single choice. A flag newly set for a mode other than the
	/// current one switches gMain.GameMode and clears the other flags. The last two checks set the
	/// current mode's flag again if it was unchecked, so a toggle cannot be turned off by clicking
	/// it. Each change plays the click sound.
	/// </summary>
	void UpdateGameModeSelection()
	{
		if(bSkilfullSelected && gMain.GameMode!=GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL)
		{
			gMain.GameMode=GameMain.GAME_MODE_PLAY_LEVEL_SKILL_FULL;
			bHaulageSelected=false;
			bPracticeSelected=false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if(bHaulageSelected && gMain.GameMode!=GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			gMain.GameMode=GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE;
			bSkilfullSelected=false;
			bPracticeSelected=false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if(bPracticeSelected && gMain.GameMode!=GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
		{
			gMain.GameMode=GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE;
			bSkilfullSelected=false;
			bHaulageSelected=false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		// Clicking the active Practice toggle would clear its flag, and this sets it back.
		if(!bPracticeSelected && gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
		{
			bPracticeSelected=true;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if(!bHaulageSelected && gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
		{
			bHaulageSelected=true;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
	}
	
	/// <summary>
	/// Cargo assignment for the current haulage scenario. It keeps the in-game menu hidden while
	/// open. OK enables cargo checks and the timer, shows the menu and resumes the game. On the
	/// first haulage level it also turns on the tutorial window.
	/// </summary>
	void ShowAssigmentWindow()
	{
		// Called on every pass while the window is open, so other code cannot show the menu over
		// it.
		gMain.ShowIngameMenu(false);
		GUI.BeginGroup(new Rect(235*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0,0, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(238,251,66,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "ACTUAL CARGO");
		LevelDescriptor ld=gMain.LevelHaulage[gMain.CurrentHaulageLevel];
		Scenario sc=ld.Scenarios[ld.currentScenario];
		GUI.skin=MainMenuFont16;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(87,240,85,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		string SimpleText=sc.sActual_cargo+" cargo from the "+sc.sActual_cargo_start+"\n to the "+sc.sActual_cargo_end;
		GUI.Label(new Rect(10*aspectx,60*aspecty, 377*aspectx, 60*aspecty), SimpleText);
		GUI.EndGroup();
		GUI.skin=MainMenuFont26;
		if(GUI.Button(new Rect(385*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			// The cargo checks and the timer start only once the player has read the assignment.
			gMain.bEnableCheckCargo=true;
			bShowAssignment=false;
			gMain.ShowIngameMenu(true);
			gMain.bEnableTimer=true;
			gMain.ResumeGame();
			// Only level index 0 starts the tutorial pages.
			if(gMain.CurrentHaulageLevel==0)
			{
				bShowTutorialWindow=true;
			}
		}
	}
	
	/// <summary>
	/// Result window of a haulage level, recomputed on every pass. OK awards the coins and stores
	/// the stars. With two or more stars it also unlocks the next level. It then resumes, restarts,
	/// pops the stack, stops the result sounds and saves.
	/// </summary>
	public void ShowSuccesWindow()
	{
		int MaxCargo=gMain.LevelHaulage[gMain.CurrentHaulageLevel].MaxCargoInLevel;
		int LostCargo=gMain.LevelHaulage[gMain.CurrentHaulageLevel].LostCargoInLevel;
		// Fully delivered items earn reward_fully_coins each and damaged ones reward_coins each.
		// With 5 items, 1 damaged, 100 and 40 coins, that is 400 + 40.
		int reward1=(MaxCargo-LostCargo)*(gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_fully_coins);
		int reward2=LostCargo*(gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_coins);
		int SuccessDiffNum=0;
		// Reward type 0 rates stars by the time left. Any other type rates them by the number of
		// fully delivered items.
		if(gMain.LevelHaulage[gMain.CurrentHaulageLevel].actRevardType==0)
		{
			int intValue=Mathf.CeilToInt((float)gMain.restSeconds);
            int sec=intValue%60;
            int min=(intValue/60)%60;
            int hour=((intValue/60)/60)%60;
            string txt=string.Format("{0:00}:{1:00}:{2:00}",hour,min,sec);
            // The remaining time is formatted as hh:mm:ss as in the HUD, then parsed into a
            // DateTime whose time of day is that value.
            DateTime lastDT = DateTime.Parse(txt);
			SuccessDiffNum=gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInTime(lastDT);
		}
		else
		{
			SuccessDiffNum=gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInCar((MaxCargo-LostCargo));
		}
		// Star bonus: 3 stars add 2,000, 2 add 1,000 and 1 adds 500. In the example above, 2 stars
		// make the total 440 + 1,000 = 1,440.
		int npcreward=0;
		if(SuccessDiffNum==3)
		{
			npcreward=2000;
		}
		if(SuccessDiffNum==2)
		{
			npcreward=1000;
		}
		if(SuccessDiffNum==1)
		{
			npcreward=500;
		}
		
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.skin=MainMenuFont26;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(238,251,66,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Succesfully finished");
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			string SimpleText1=string.Format("{0}/{1} cargo fully delivered\t\t"+"{2} coins",MaxCargo-LostCargo,MaxCargo,reward1);
			string SimpleText2=string.Format("{0}/{1} cargo barely delivered\t\t"+"{2} coins",LostCargo,MaxCargo,reward2);
			GUI.Label(new Rect(-10*aspectx,40*aspecty, 420*aspectx, 60*aspecty), SimpleText1);
			GUI.Label(new Rect(-10*aspectx,60*aspecty, 420*aspectx, 60*aspecty), SimpleText2);
			GUI.skin=MainMenuFont26;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(87,240,85,255);
			string SimpleText3=string.Format("Overall reward: {0} coins",reward1+reward2+npcreward);
			GUI.Label(new Rect(10*aspectx,90*aspecty, 377*aspectx, 60*aspecty), SimpleText3);
		GUI.EndGroup();
		// Stars are drawn as 30-pixel icons, centred around reference x 435 for any count.
		if(SuccessDiffNum==3)
		{
			GUI.BeginGroup(new Rect(390*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			GUI.BeginGroup(new Rect(420*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			GUI.BeginGroup(new Rect(450*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
		}
		if(SuccessDiffNum==2)
		{
			GUI.BeginGroup(new Rect(405*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
			GUI.BeginGroup(new Rect(435*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
		}
		if(SuccessDiffNum==1)
		{
			GUI.BeginGroup(new Rect(420*aspectx,300*aspecty, 30*aspectx, 29*aspecty));
			GUI.Label(new Rect(-629*aspectx,-479*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.EndGroup();
		}
		GUI.skin=MainMenuFont26;
		// The reward is paid only on OK, because the window recomputes it on every pass.
		if(GUI.Button(new Rect(385*aspectx,340*aspecty, 100*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			bShowSuccesWindow=false;
			
            string LevelSuccessName=string.Format("delivery_level{0}_finished",gMain.CurrentHaulageLevel+1);
             Dictionary<string,string> dictionary = new Dictionary<string,string>();
             dictionary.Add("starNum",SuccessDiffNum.ToString());
             FlurryAndroid.logEvent(LevelSuccessName,dictionary);

			// The coins, the stars and the unlock are all applied before the game is saved at the
			// end of this block.
			gMain.AwardTapPoints(reward1+reward2+npcreward);
			gMain.LevelHaulage[gMain.CurrentHaulageLevel].SetStarNum(SuccessDiffNum);
			// Index 14 is the last of the 15 levels, so only earlier levels can unlock the next
			// one.
			if(gMain.CurrentHaulageLevel<14)
			{
				if(SuccessDiffNum>=2)
				{
					gMain.LevelHaulage[gMain.CurrentHaulageLevel+1].SetUnlockState(true);
				}
			}
			// The stack pop returns to the level grid.
			gMain.ResumeGame();
			gMain.Restart();
			gMain.OldState=stateManager[stateIndex];
			stateIndex--;
			gMain.GameState=stateManager[stateIndex];
			bPlayedSuccesAudio=false;
			LevelOverSound.Stop();
			LevelOverCoin.Stop();
			gMain.Save();
		}
	}
	
	/// <summary>
	/// Confirms a manual restart. BACK closes it and shows the in-game menu. RESTART logs the mode,
	/// restarts the level and resumes.
	/// </summary>
	public void ShowRestartLevelWindow()
	{
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(238,251,66,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Restart level");
		GUI.skin=MainMenuFont16;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(15*aspectx,60*aspecty, 377*aspectx, 60*aspecty), "Would you like to restart this level?\nActual progress will lost!");
		GUI.EndGroup();
		GUI.skin=MainMenuFont26;
		
		// Closing without restarting only brings the in-game menu back.
		if(GUI.Button(new Rect(265*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "BACK", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			bShowRestartLevel=false;
			gMain.ShowIngameMenu(true);
		}
		
		// Events are logged for practice and haulage only.
		if(GUI.Button(new Rect(430*aspectx,330*aspecty, 200*aspectx, 30*aspecty), "RESTART", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
			{
				 FlurryAndroid.logEvent("practice_restart");
			}
			if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
			{
				 FlurryAndroid.logEvent("delivery_restart");
			}
			bShowRestartLevel=false;
			gMain.ShowIngameMenu(true);
			// The level is restarted before the game is resumed.
			gMain.RestartLevel();
			gMain.ResumeGame();
		}
	}
	
	/// <summary>
	/// Shown while GameMain reports the cargo as lost. Its only choice is RESTART, which resumes
	/// the game, clears gMain.bRestartLevel and restarts the level.
	/// </summary>
	public void ShowRestartLevelWindow2()
	{
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(238,251,66,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Oooooops!");
		GUI.skin=MainMenuFont16;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(15*aspectx,60*aspecty, 377*aspectx, 80*aspecty), "Unfortunately you've lost your cargo.\nYou must to deliver at least one item per cargo succesfully for finish this level!");
		GUI.EndGroup();
		GUI.skin=MainMenuFont26;
		
		if(GUI.Button(new Rect(355*aspectx,330*aspecty, 200*aspectx, 30*aspecty), "RESTART", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			gMain.ResumeGame();
			// Clearing GameMain's flag closes this window, because OnGUI shows it only while the
			// flag is set.
			gMain.bRestartLevel=false;
			bShowRestartLevel=false;
			gMain.ShowIngameMenu(true);
			gMain.RestartLevel();
		}
	}
	
	/// <summary>
	/// Pause window. MAIN MENU resets the navigation stack to its single main-menu entry, sets
	/// gMain.bGoMainMenu and resumes. RESUME closes the window and shows the in-game menu again.
	/// </summary>
	void ShowPauseWindow()
	{
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.skin=MainMenuFont26;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(87,240,85,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(5*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "GAME PAUSED!");
		GUI.EndGroup();
		GUI.skin=MainMenuFont26;
		// GameState is not changed here, only the stack and bGoMainMenu. An analytics event
		// records which mode was left.
		if(GUI.Button(new Rect(280*aspectx,330*aspecty, 180*aspectx, 30*aspecty), "MAIN MENU", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			bShowPauseWindow=false;
			// Resetting to index 0 discards all nested screens.
			stateIndex=0;
			stateManager[stateIndex]=GameMain.GAME_STATE_MAIN_MENU;
			gMain.bGoMainMenu=true;
			gMain.ResumeGame();
			if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_PRACTICE)
			{
				 FlurryAndroid.logEvent("practice_mainmenu");
			}
			if(gMain.GameMode==GameMain.GAME_MODE_PLAY_LEVEL_HAULAGE)
			{
				 FlurryAndroid.logEvent("delivery_mainmenu");
			}
		}
		// Resuming brings the in-game menu back, which showPause had hidden.
		if(GUI.Button(new Rect(465*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "RESUME", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			gMain.ResumeGame();
			bShowPauseWindow=false;
			gMain.ShowIngameMenu(true);
		}
	}
	
	/// <summary>
	/// Delivery-finished window showing the next cargo of the current scenario. OK clears
	/// GameMain's flag and shows the in-game menu.
	/// </summary>
	void ShowTurnFinishedWindow()
	{
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=GarageMenuFontSkin24;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(238,251,66,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Cargo delivered succesfully");
			GUI.skin=MainMenuFont16;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(20*aspectx,40*aspecty, 377*aspectx, 60*aspecty), "Connect the new cargo");
			LevelDescriptor ld=gMain.LevelHaulage[gMain.CurrentHaulageLevel];
			Scenario sc=ld.Scenarios[ld.currentScenario];
			GUI.skin=MainMenuFont16;
			Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(87,240,85,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			string SimpleText=sc.sActual_cargo+" cargo from the "+sc.sActual_cargo_start+"\n to the "+sc.sActual_cargo_end;
			GUI.Label(new Rect(20*aspectx,80*aspecty, 377*aspectx, 60*aspecty), SimpleText);
		GUI.EndGroup();
		GUI.skin=MainMenuFont26;
		// OK only closes the window. It does not resume or pause the game.
		if(GUI.Button(new Rect(388*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			gMain.bShowTurnFinishedWindow=false;
			gMain.ShowIngameMenu(true);
		}
	}
	
	/// <summary>
	/// Out-of-fuel warning with no buttons. It stays until ShowMoreFuelMessageWindow clears
	/// gMain.bShowFuelEmpty.
	/// </summary>
	void ShowFuelNeedWindow()
	{
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=GarageMenuFontSkin24;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(238,251,66,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Oooooops!");
		GUI.skin=GarageMenuFontSkin24;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,0,0,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(20*aspectx,60*aspecty, 377*aspectx, 60*aspecty), "You are running out of fuel");
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Buy-fuel window. A full tank costs ten coins per unit of tank capacity. GET FUEL refills
	/// through resetFuelParams and shows the in-game menu. The not-enough-coins version offers free
	/// coins, the coin shop or later.
	/// </summary>
	public void ShowFuelOpsWindow()
	{
		// Stays hidden while the cargo assignment window is open.
		if(bShowAssignment)
			return;
		// For example, iMaxFuel 60 costs 600 coins.
		int Price=gMain.Traktors[gMain.SelectedCar].iMaxFuel*10;
		 if(!bShowFuelNotEnoughtCoin)
		{
			GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
			GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.skin=MainMenuFont26;
			 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
		     skin26Lab.normal.textColor=new Color32(238,251,66,255);
		     skin26Lab.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Get Fuel");
			GUI.skin=MainMenuFont16;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			string szText3=string.Format("{0:0,0}",Price);
			string SimpleText=" Would you like to fulfill your tank for "+szText3+" coins?";
				GUI.Label(new Rect(15*aspectx,70*aspecty, 377*aspectx, 80*aspecty), SimpleText);
			GUI.EndGroup();
			GUI.skin=MainMenuFont26;
			
			// Both outcomes close the window, show the in-game menu and log a purchase event with
			// the 1-based level.
			if(GUI.Button(new Rect(340*aspectx,330*aspecty, 200*aspectx, 30*aspecty), "GET FUEL", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				if(gMain.CoinNum<Price)
				{
					gMain.Traktors[gMain.SelectedCar].resetFuelParams();
					bShowFuelOopsMessage=false;
					bShowedGetFuelButNotBuyedCoin=false;
					gMain.ShowIngameMenu(true);
					string LevelFuelOutName=string.Format("{0}",gMain.CurrentHaulageLevel+1);
		             Dictionary<string,string> dictionary = new Dictionary<string,string>();
		             dictionary.Add("level",LevelFuelOutName);
		             FlurryAndroid.logEvent("fuel_purchased",dictionary);
				}
				else
				{
					gMain.SpendTapPoints(Price);
					gMain.Traktors[gMain.SelectedCar].resetFuelParams();
					bShowFuelOopsMessage=false;
					bShowedGetFuelButNotBuyedCoin=false;
					gMain.ShowIngameMenu(true);
					string LevelFuelOutName=string.Format("{0}",gMain.CurrentHaulageLevel+1);
		             Dictionary<string,string> dictionary = new Dictionary<string,string>();
		             dictionary.Add("level",LevelFuelOutName);
		             FlurryAndroid.logEvent("fuel_purchased",dictionary);
				}
			}
		}
		else
		{
			GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
			GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
			GUI.skin=MainMenuFont26;
			 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
		     skin26Lab.normal.textColor=new Color32(238,251,66,255);
		     skin26Lab.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0*aspectx, 7*aspecty, 397*aspectx, 60*aspecty), "Not enough coins!");
			skin26Lab.normal.textColor=new Color32(255,255,255,255);
			GUI.skin=MainMenuFont16;
			GUIStyle Gui=GUI.skin.GetStyle("Label");
			Gui.normal.textColor=new Color32(255,255,255,255);
			Gui.alignment=TextAnchor.MiddleCenter;
			GUI.Label(new Rect(15*aspectx, 20*aspecty, 377*aspectx, 100*aspecty), "\n\n\nOooops! You need more coins to continue the mission!");
			GUI.EndGroup();
			
			// Each choice closes the not-enough-coins version. BUY COINS also pushes the coin shop
			// onto the stack.
			if(GUI.Button(new Rect(232*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "FREE COINS", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.ShowOffers();
				bShowFuelNotEnoughtCoin=false;
				bShowedGetFuelButNotBuyedCoin=true;
			}
			if(GUI.Button(new Rect(465*aspectx,330*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.OldState=stateManager[stateIndex];
				stateIndex++;
				stateManager[stateIndex]=GameMain.GAME_STATE_COINSHOP;
				gMain.GameState=stateManager[stateIndex];
				bShowFuelNotEnoughtCoin=false;
				bShowedGetFuelButNotBuyedCoin=true;
			}
			if(GUI.Button(new Rect(365*aspectx,340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				bShowFuelNotEnoughtCoin=false;
				bShowedGetFuelButNotBuyedCoin=true;
			}
		}
	}
	
	/// <summary>
	/// Draws tutorial page 0 to 5. Page 0 asks whether this is the first play: NO turns help
	/// screens off and YES moves to page 1. Later pages have OK, which sets oldTutorialPage to the
	/// current page so OnGUI stops drawing the window. Any other page number keeps the page 0 text.
	/// </summary>
	public void ShowTutorialWindow(int page)
	{
		string SimpleText="Are you playing \"Farm Driver\" for the first time?";
		if(page==1)
		{
			SimpleText="Welcome to the Farm, driver ! Your task is to delivery different cargos in time to important stages like the piggery, the cowshed, the sawmill and the dairy. This is the Central of the farm, you'll to bring some cargos \"to\" and \"from\" here.\n\nFirst, drive your tractor to the water cargo in the front of you.";
		}
		if(page==2)
		{
			SimpleText="Now connect the cargo. Bring closer your tractor to the water tank's connection point.";
		}
		if(page==3)
		{
			SimpleText="Now take the cargo to the target. This time this is the cowshed. There are several signs in the center to find the targets easily. See the ground's paints and the signs right after them.\n\nFind the green square on the ground when arrived to your target stage, and take the cargo to there.";
		}
		if(page==4)
		{
			SimpleText="Now press the disconnect button on the left to disconnect the cargo. It's easy :)\n\nTo check your next target press the \"?\" on the top left of the screen and see the \"Actual cargo\". It's tell your next job all the time.";
		}
		if(page==5)
		{
			SimpleText="Do not lost elements from the cargo!\nYour final coin reward  will smaller if you lost some of them. For the highest reward deliver all the cargos without losses. If all the elements are lost, you must to restart the level.\n\n You are able to restart also the level manually with the press of the  \"2 round arrows\" icon at the top right of your screen.";
		}
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(87,240,85,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 2*aspecty, 397*aspectx, 40*aspecty), "TUTORIAL");
		GUI.skin=MainMenuFont12;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 10*aspecty, 380*aspectx, 200*aspecty), SimpleText);
		GUI.EndGroup();
		
		GUI.skin=MainMenuFont26;
		// Both page 0 buttons resume the game and show the in-game menu.
		if(page==0)
		{
			if(GUI.Button(new Rect(375*aspectx,330*aspecty, 50*aspectx, 30*aspecty), "NO", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.ResumeGame();
				gMain.bShowHelpScreen=false;
				gMain.ShowIngameMenu(true);
			}
			// YES sets the pages apart, page 1 against 0, so OnGUI keeps drawing the window with
			// page 1.
			if(GUI.Button(new Rect(435*aspectx,330*aspecty, 50*aspectx, 30*aspecty), "YES", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.ResumeGame();
				gMain.tutorialPage=1;
				gMain.oldTutorialPage=0;
				gMain.ShowIngameMenu(true);
			}
		}
		else
		{
			// OK acknowledges the page. The window reappears when tutorialPage changes again.
			if(GUI.Button(new Rect(415*aspectx,340*aspecty, 50*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
	        {
				ButtonSound.PlayOneShot(ButtonSound.clip);
				gMain.ResumeGame();
				gMain.oldTutorialPage=gMain.tutorialPage;
				gMain.ShowIngameMenu(true);
			}
		}
	}
	/// <summary>
	/// Blinks the fuel button while the fuel-empty state is on. Alpha falls by 0.1 per LateUpdate
	/// to 0, then rises to 1, and so on, about ten frames each way. Each frame applies the value
	/// before stepping it.
	/// </summary>
	public void FlashFuelButton()
    {
        // Nothing blinks once the fuel-empty flag is cleared. The button keeps its last alpha.
        if(!gMain.bShowFuelEmpty)
            return;
        if(fuelButton) 
        {
            GUITexture guitex=fuelButton.guiTexture;
            if(guitex)
            {
                Color color=guitex.color;
                // The clamp at 0 or 1 switches direction, so the ends are held for an extra frame.
                if(!bFuelAlphaUp)
                {
                    color.a=FuelAlpha;
                    FuelAlpha-=(.1f);
                    if(FuelAlpha<0f)
                    {
                        FuelAlpha=0f;
                        bFuelAlphaUp=true;
                    }
                }
                else
                {
                    color.a=FuelAlpha;
                    FuelAlpha+=(.1f);
                    if(FuelAlpha>1f)
                    {
                       FuelAlpha=1f;
                       bFuelAlphaUp=false;
                    }
                }
                guitex.color=color;
            }
        }
    }
    
	/// <summary>
	/// Shows the first splash and hides the second while gMain.splashTime is under 4 seconds. After
	/// that it moves straight to the main menu.
	/// </summary>
	public void UpdateSplashScreen()
	{
		// The splash objects are used without null checks, so both must have been found in Start.
		if(gMain.splashTime<4f)
		{
			SydazoSplash.SetActiveRecursively(true);
			tapjoySplash.SetActiveRecursively(false);
		}
		else
		{
			// OldState is set to the main menu as well, so no earlier state is carried over. The
			// stack already has the main menu at index 0.
			gMain.GameState=GameMain.GAME_STATE_MAIN_MENU;
			gMain.OldState=GameMain.GAME_STATE_MAIN_MENU;
		}
	}
	
	/// <summary>
	/// One-page practice help. OK resumes the game, records the help as displayed in GameMain and
	/// shows the in-game menu.
	/// </summary>
	public void ShowPracticeHelp()
	{
		string SimpleText="Free to play here, without limitations, included unlimited fuel!\nDrive your tractors with any cargos you want.\n\nIt's the best place to learn the farm locations, and how to drive your tractors. \nDon't forget, \"Delivery\" mode has a tutorial to learn the game if you need more instructions. Have fun !!";
		GUI.BeginGroup(new Rect(240*aspectx,163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.skin=MainMenuFont26;
		 GUIStyle skin26Lab=GUI.skin.GetStyle("Label");
	     skin26Lab.normal.textColor=new Color32(87,240,85,255);
	     skin26Lab.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 2*aspecty, 397*aspectx, 40*aspecty), "TUTORIAL");
		GUI.skin=MainMenuFont12;
		GUIStyle Gui=GUI.skin.GetStyle("Label");
		Gui.normal.textColor=new Color32(255,255,255,255);
		Gui.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(5*aspectx, 10*aspecty, 380*aspectx, 200*aspecty), SimpleText);
		GUI.EndGroup();
		
		GUI.skin=MainMenuFont26;
		// After OK, OnGUI's practice-help condition is false and the window stops being drawn.
		if(GUI.Button(new Rect(415*aspectx,340*aspecty, 50*aspectx, 30*aspecty), "OK", MenuGuiSkin2.customStyles[2]))   
        {
			ButtonSound.PlayOneShot(ButtonSound.clip);
			gMain.ResumeGame();
			gMain.bPracticeModeHelpDisplayed=true;
			gMain.ShowIngameMenu(true);
		}
	}
	
	/// <summary>
	/// Credits overlay that scrolls the intro lines up behind a window, with a fade by position and
	/// a BACK button. The scroll restarts from 800 once it has run past the top.
	/// </summary>
	void ShowCreditlist()
	{
		
		int off3=40;
		GUI.BeginGroup(new Rect(230*aspectx, off3+163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.EndGroup();
			GUI.skin=GarageMenuFontSkin20;
			// The scroll speed follows real time, not the number of passes.
			off=off-(Time.deltaTime*speed);
			for(int i=0;i<intro.Length;i++)
			{
				// Line i sits 30 pixels below line i − 1. The block starts 30 pixels per line
				// above 190·aspecty and is moved by off.
				float offgg=(190f*aspecty+(intro.Length*-30))+(i*(30))+off;
				// Alpha follows a sine over the 190·aspecty band. A line at half the band is fully
				// opaque, and at 0 or at the full band it is transparent.
				float alpham=Mathf.Sin((offgg/(190f*aspecty))*180*Mathf.Deg2Rad);
				GUIStyle labst=GUI.skin.GetStyle("Label");
				labst.normal.textColor=new Color(1f,1f,1f,alpham);
				// Lines far above the band are forced to transparent.
				if(offgg<-190f*aspecty)
				{
					labst.normal.textColor=new Color(1f,1f,1f,0f);	
				}
				GUI.Label(new Rect(0*aspectx, off3+163*aspecty+(offgg),Screen.width,30f),intro[i]);
				labst.normal.textColor=new Color32(255,255,255,255);
			}
			// Once off passes −(40 + 163·aspecty), it restarts at 800.
			if(off<-(off3+(163*aspecty)))
			{
				off=800;
			}
		GUI.skin=GarageMenuFontSkin20;
		GUIStyle Gui1=GUI.skin.GetStyle("Label");
		// BACK only closes the overlay. The main menu buttons reappear on the next pass.
		if(GUI.Button(new Rect(377*aspectx,335*aspecty+off3, 100*aspectx, 50*aspecty), "BACK", MenuGuiSkin2.customStyles[2]))
		{
    		ButtonSound.PlayOneShot(ButtonSound.clip);
    		bShowCreditList=false;
		}
	}
	
	/// <summary>
	/// Unlimited-fuel purchase overlay on the main menu and play screen. BUY spends 25,000 coins
	/// and sets gMain.bFuelUnlimited when affordable, otherwise it switches to the not-enough-coins
	/// version. That version offers the coin shop or later.
	/// </summary>
	void ShowNotEnoughtCoinFuel()
	{
		int ActLevelNumber=0;
		int off1=-60;//Back gomb miatt
		int off3=40;
		
		GUI.BeginGroup(new Rect(off1+ActLevelNumber+290*aspectx, off3+163*aspecty, 397*aspectx, 207*aspecty));
		GUI.Label(new Rect(0*aspectx,0*aspecty, 1024*aspectx, 1024*aspecty), "", MenuGuiSkin2.customStyles[0]);
		GUI.EndGroup();
		
		GUI.skin=GarageMenuFontSkin20;
		GUIStyle skin10Lab=GUI.skin.GetStyle("Label");
		
		GUI.skin=GarageMenuFontSkin20;
		GUIStyle Gui1=GUI.skin.GetStyle("Label");
		// Each exit clears both flags, so the overlay reopens in its offer version.
		if(!bFuelNotEnoughCoins)
		{
			GUI.skin=GarageMenuFontSkin24;
			Gui1=GUI.skin.GetStyle("Label");
			Gui1.normal.textColor=new Color32(238,251,66,255);
			GUI.Label(new Rect(off1+ActLevelNumber+290*aspectx, off3+120*aspecty, 390*aspectx, 140*aspecty), "Unlimited Fuel");
			GUI.skin=GarageMenuFontSkin20;
			Gui1=GUI.skin.GetStyle("Label");
			Gui1.normal.textColor=new Color32(255,255,255,255);
			GUI.Label(new Rect(off1+ActLevelNumber+290*aspectx, off3+200*aspecty, 390*aspectx, 140*aspecty), "Would you like to buy unlimited fuel option for\n 25.000 coins?\n No more empty gas tank!");
			
			GUI.skin=GarageMenuFontSkin20;
			Gui1=GUI.skin.GetStyle("Label");
			// Positions add fixed unscaled offsets to scaled reference coordinates.
			if(GUI.Button(new Rect(off1+ActLevelNumber+578*aspectx, off3+340*aspecty, 100*aspectx, 30*aspecty), "BUY", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	FlurryAndroid.logEvent("unlimited_fuel_purchase_click");
				// The price is fixed at 25,000 and matches the text shown above.
				if(gMain.CoinNum<25000)
				{
					bFuelNotEnoughCoins=true;
				}
				else
				{
					gMain.SpendTapPoints(25000);
					bShowNotEnoughtCoinFuel=false;
					bFuelNotEnoughCoins=false;
                    // Turning unlimited fuel on is what parks the HUD gauge at full and stops the
                    // fuel burn in OnGUI.
                    gMain.bFuelUnlimited = true;
					FlurryAndroid.logEvent("unlimited_fuel_purchased");
				}
			}
			if(GUI.Button(new Rect(off1+ActLevelNumber+295*aspectx, off3+340*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	bShowNotEnoughtCoinFuel=false;
            	bFuelNotEnoughCoins=false;
			}
		}
		else
		{
			
			GUI.skin=GarageMenuFontSkin20;
			Gui1=GUI.skin.GetStyle("Label");
			Gui1.normal.textColor=new Color32(255,255,255,255);
			GUI.Label(new Rect(off1+ActLevelNumber+290*aspectx, off3+180*aspecty, 390*aspectx, 140*aspecty), "Oooops! \n\nYou need more coins to buy the Unlimited Fuel!");
			GUI.skin=GarageMenuFontSkin20;
			Gui1=GUI.skin.GetStyle("Label");
			if(GUI.Button(new Rect(off1+ActLevelNumber+522*aspectx, off3+330*aspecty, 100*aspectx, 30*aspecty), "BUY COINS", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	gMain.OldState=stateManager[stateIndex];
				stateIndex++;
				stateManager[stateIndex]=GameMain.GAME_STATE_COINSHOP;
				gMain.GameState=stateManager[stateIndex];
            	bFuelNotEnoughCoins=false;
            	bShowNotEnoughtCoinFuel=false;
			}
			if(GUI.Button(new Rect(off1+ActLevelNumber+260*aspectx, off3+330*aspecty, 100*aspectx, 30*aspecty), "LATER", MenuGuiSkin2.customStyles[2]))   
            {
            	ButtonSound.PlayOneShot(ButtonSound.clip);
            	bFuelNotEnoughCoins=false;
            	bShowNotEnoughtCoinFuel=false;
			}
		}
	}

}
