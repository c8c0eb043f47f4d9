/*
 * Controls a vehicle game from one MonoBehaviour: it runs a screen state machine, couples and
 * uncouples Ut objects to the player car, runs a turn cycle for haulage levels, keeps a binary
 * save file, and handles analytics, billing, banner and GameCircle plugin events. Update calls
 * CheckGameMode every frame, and CheckGameMode reconfigures GUIs, cameras and audio only when
 * GameState changes. While in game, Update also passes the car's collider to TriggerEnter, which
 * couples a Ut by spawning a joined prefab and storing its utPropList index in LastDestroyObject.
 * UnJoinCargo reverses the coupling. LateUpdate reads bJoined, bCargoJoined, TargetFinished and
 * bNewTurn to spot a delivered, detached load and advances the LevelHaulage descriptor over two
 * frames. Awake caches scene objects and builds the level lists and tractor slots, and Load then
 * fills them field by field in the same order Save writes them.
 */
using UnityEngine;
using System.Collections.Generic;
using System; 
using System.IO;
using AssemblyCSharp;

public class GameMain : MonoBehaviour
{
	private GameObject A_TargetFinish;
	private GameObject TargetArrow;
	public GameObject Chechker;
	/// <summary>
	/// Car position recorded by UnJoinCargo. Update keeps bJoined true until the car has moved more
	/// than 2.8 units from this point, so the Ut just left behind cannot couple again at once.
	/// </summary>
	private Vector3 oldCarPos;
	private GameObject playerCar;
	private GameObject mainCam;
	private GameObject GarageCam;
	private GameObject LevelTrakiCam;
	private GameObject Garage;
	private GameObject TraktorTerrain;
	private GameObject MainMusic;
	/// <summary>
	/// Contact flags for the car (checkerTraki) and the cargo (checkerUt). The TriggerEnter/Exit
	/// methods set and clear them in haulage mode only, and CheckTargetFinished in this class reads
	/// only checkerTraki.
	/// </summary>
	public ColliderFlag checkerTraki;
	public ColliderFlag checkerUt;
	/// <summary>
	/// Ut left behind by UnJoinCargo. LateUpdate re-enables its physics and clears this reference
	/// once the car is far enough away.
	/// </summary>
	private GameObject lastUnjoinedUt;
	private GameObject IngameGui;
	private GameObject IngameGuiHaulage;
	private GameObject IngameGuiPractice;
	private GameObject GarageGui;
	private GameObject MainMenuGui;
	private GameObject OptionsMenuGui;
	private GameObject CoinShopMenuGui;
	private GameObject PlayScreenGui;
	private GameObject PlayScreen01Gui;
	private GameObject SplashScreens;
	/// <summary>
	/// Set when TriggerEnter couples a Ut, and set again by UnJoinCargo as a cool-down that Update
	/// clears after the car moves away. TriggerEnter refuses to couple while it is true.
	/// bCargoJoined, unlike this flag, is true only while a Ut is actually attached.
	/// </summary>
	private bool bJoined;
	/// <summary>
	/// Filled once in Start with one entry per Ut kind. LastDestroyObject stores an index into this
	/// list, so the order of entries must not change while a Ut is coupled.
	/// </summary>
	private List<CarProperties> utPropList;
	private GameObject soloCar;
	public PlayerCar pcarSc;
	private string LastUtanfutoName;
	private Vector3 PlayerCarInitPos;
	public bool isInitPlayerCar;
	public int SelectedCar;
	public int CurrentHaulageLevel;
	public int CurrentSkillFullLevel;
	public List<LevelDescriptor> LevelHaulage;
	public List<LevelDescriptor> LevelSkillFull;
	public List<TraktorAttribute> Traktors;
	public List<string> ModeDescriptor;
	public List<string> GameModeNames;
	/// <summary>
	/// Ten ownership slots: 1 means owned and 0 means not owned. The length 10 is also hard-coded
	/// in Load, Save and InitBuyedTractorArray, so all of them must change together.
	/// </summary>
	public int[] buyedTractor;
	public bool TargetFinished;
	public bool bLevelFinished;
	public bool bIngameMenuActive;
	private bool bPause;
	public bool bCargoJoined;
	/// <summary>
	/// Makes the target sound play once per arrival. Update sets it when it plays the sound, and
	/// LateUpdate clears it when the target condition stops holding.
	/// </summary>
	private bool bTargetOkSoundPlayed;
	private GameObject CargoUnJoinerButton;
	private GameObject CargoUnJoinerButton1;
	private GameObject HelpButton;
	private Vector3 unjoinedCarPos;
	public bool bRestartLevel;
	public bool bEnableCheckCargo;
	public bool bShowTurnFinishedWindow;
	/// <summary>
	/// Seconds spent in the current haulage level. Update advances it while bEnableTimer is set,
	/// and RestartLevel sets it back to zero.
	/// </summary>
	public double restSeconds;
	private float nextTurn_time;
	public bool bEnableTimer;
	/// <summary>
	/// Direction of the connect-button blink in LateUpdate: false while connectAlpha is falling
	/// toward 0, true while it is rising toward 1.
	/// </summary>
	private bool bconnectAlphaUp;
	private bool bTraktorInPos;
	public bool bGoMainMenu;
	public bool bGuiMainAwaked;
	public bool bGameStart;
	public bool bGasPressed;
	public AudioSource ConnectSound;
	public int tutorialPage;
	public bool bCoinBuyed;
	public bool bShowFuelEmpty;
	public bool bAppInstalled;
	public bool bFeatureAppDisplayed;
	/// <summary>
	/// Saved as text by Save. Awake starts it at the current UTC time, and Load replaces it with
	/// the saved value.
	/// </summary>
	public DateTime OldDateTime;
	public float splashTime;
	public bool bPracticeModeHelpDisplayed;
	public bool bFuelUnlimited;
	/// <summary>
	/// Records that the analytics session was ended on pause, so OnApplicationPause starts a new
	/// session on the next call.
	/// </summary>
	private bool bEndSessionCalled;
	public float AcceleratorValue;
	private GameObject LeftButtonPractice;
	private GameObject RightButtonPractice;
	private GameObject LeftButtonDelivery;
	private GameObject RightButtonDelivery;
	public bool bEnableAccelerator;
	public bool bNewFutureShowed;
	public Dictionary<string, string> mTapJoyData;
	public Dictionary<string, IABStruct> mIABData;
	private int bannerPosX;
	private int bannerPosY;
	private bool IsBannerDisplayed;
	private bool IsBannerDestroyable;
	private bool IsFeaturedAppLoaded;
	private bool IsFeaturedAppDisplayed;
	private bool IsGetPlayerCoinsCalled;
	private bool IsGetPlayerCoinsUpdated;
	public bool bIsEnableFeaturedApp;
	private bool IsBillingSupported;
	private float mBannerDisplayedTimeDiff;
	public string adMobPublisherId;
	private bool bAdmobCreated;
	private bool IsGetBannerAdCalled;
	/// <summary>
	/// Starting coin balance, used until Load reads the saved value. SpendTapPoints and
	/// AwardTapPoints change it with no bounds check.
	/// </summary>
	public int CoinNum = 5000;
	/// <summary>
	/// -1 when no Ut is coupled. Otherwise it holds the utPropList index of the coupled Ut, which
	/// UnJoinCargo and Restart use to find its joined "(Clone)" object.
	/// </summary>
	private int LastDestroyObject = -1;
	public int OldState = GAME_STATE_MAIN_MENU;
	public int GameState = GAME_STATE_SPLASH_SCREEN;
	/// <summary>
	/// Last state that CheckGameMode applied. Starting at -1, which matches no state, makes the
	/// first allowed call configure whatever GameState holds.
	/// </summary>
	public int TempGameState = -1;
	public int GameMode = GAME_MODE_PLAY_LEVEL_PRACTICE;
	public int LevelNumPerGameMode = 15;
	public bool levelStart = true;
	/// <summary>
	/// LateUpdate clears it when a delivered load is detached, and the next LateUpdate finishes the
	/// turn and sets it again. TriggerEnter ignores couplings while it is false.
	/// </summary>
	private bool bNewTurn = true;
	public bool bEnableCheckJoin = true;
	/// <summary>
	/// Current alpha of the blinking connect button. UnJoinCargo sets it back to 1 so the next
	/// blink starts fully visible.
	/// </summary>
	private float connectAlpha = 1.0f;
	public bool bShowHelpScreen = true;
	public int oldTutorialPage = -1;
	public double SoundFxValue = 20;
	public double MusicValue = 80;

	private static string TAG = "GameMainExt";

	/// <summary>
	/// Values for GameState. The splash screen uses 999 and the other screens use 0 to 8, and
	/// CheckGameMode and OnApplicationPause switch on these numbers.
	/// </summary>
	public const int GAME_STATE_SPLASH_SCREEN = 999;
	public const int GAME_STATE_GARAGE = 0;
	public const int GAME_STATE_INGAME = 1;
	public const int GAME_STATE_MAIN_MENU = 2;
	public const int GAME_STATE_OPTIONS = 3;
	public const int GAME_STATE_COINSHOP = 4;
	public const int GAME_STATE_LEVEL_SELECTOR = 5;
	public const int GAME_STATE_PLAY_LEVEL_SELECTOR = 6;
	public const int GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR = 7;
	public const int GAME_STATE_PLAY_LEVEL_UNLOCK_ALL = 8;

	/// <summary>
	/// Values for GameMode. Update, LateUpdate, the trigger methods and the coupling code branch on
	/// these.
	/// </summary>
	public const int GAME_MODE_PLAY_LEVEL_SKILL_FULL = 0;
	public const int GAME_MODE_PLAY_LEVEL_HAULAGE = 1;
	public const int GAME_MODE_PLAY_LEVEL_PRACTICE = 2;

	private void InitAmazonGameCircle()
	{
		GameCircle.init(false);
	}

	void OnEnableAmazon()
	{
		// Subscribes every GameCircle handler in this class. OnDisableAmazon removes the same
		// list, and OnEnable and OnDisable call the two methods, so the subscriptions follow the
		// component's enabled state.
		GameCircleManager.serviceReadyEvent += serviceReadyEvent;
		GameCircleManager.serviceNotReadyEvent += serviceNotReadyEvent;
		GameCircleManager.playerAliasReceivedEvent += playerAliasReceivedEvent;
		GameCircleManager.playerAliasFailedEvent += playerAliasFailedEvent;
		GameCircleManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GameCircleManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
		GameCircleManager.requestLeaderboardsFailedEvent += requestLeaderboardsFailedEvent;
		GameCircleManager.requestLeaderboardsSucceededEvent += requestLeaderboardsSucceededEvent;
		GameCircleManager.requestLocalPlayerScoreFailedEvent += requestLocalPlayerScoreFailedEvent;
		GameCircleManager.requestLocalPlayerScoreSucceededEvent += requestLocalPlayerScoreSucceededEvent;
		GameCircleManager.requestScoresFailedEvent += requestScoreFailedEvent;
		GameCircleManager.requestScoresSucceededEvent += requestScoreSucceededEvent;
		GameCircleManager.updateAchievementFailedEvent += updateAchievementFailedEvent;
		GameCircleManager.updateAchievementSucceededEvent += updateAchievementSucceededEvent;
		GameCircleManager.loadIconFailedEvent += loadIconFailedEvent;
		GameCircleManager.loadIconSucceededEvent += loadIconSucceededEvent;
		GameCircleManager.onAlreadySynchronizedEvent += onAlreadySynchronizedEvent;
		GameCircleManager.onConflictDeferralEvent += onConflictDeferralEvent;
		GameCircleManager.onGameUploadSuccessEvent += onGameUploadSuccessEvent;
		GameCircleManager.onSynchronizeFailureEvent += onSynchronizeFailureEvent;
		GameCircleManager.onNewGameDataEvent += onNewGameDataEvent;
		GameCircleManager.onPlayerCancelledEvent += onPlayerCancelledEvent;
		GameCircleManager.onRevertFailureEvent += onRevertFailureEvent;
		GameCircleManager.onRevertedGameDataEvent += onRevertedGameDataEvent;
	}

	void OnDisableAmazon()
	{
		GameCircleManager.serviceReadyEvent -= serviceReadyEvent;
		GameCircleManager.serviceNotReadyEvent -= serviceNotReadyEvent;
		GameCircleManager.playerAliasReceivedEvent -= playerAliasReceivedEvent;
		GameCircleManager.playerAliasFailedEvent -= playerAliasFailedEvent;
		GameCircleManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GameCircleManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		GameCircleManager.requestLeaderboardsFailedEvent -= requestLeaderboardsFailedEvent;
		GameCircleManager.requestLeaderboardsSucceededEvent -= requestLeaderboardsSucceededEvent;
		GameCircleManager.requestLocalPlayerScoreFailedEvent -= requestLocalPlayerScoreFailedEvent;
		GameCircleManager.requestLocalPlayerScoreSucceededEvent -= requestLocalPlayerScoreSucceededEvent;
		GameCircleManager.requestScoresFailedEvent -= requestScoreFailedEvent;
		GameCircleManager.requestScoresSucceededEvent -= requestScoreSucceededEvent;
		GameCircleManager.updateAchievementFailedEvent -= updateAchievementFailedEvent;
		GameCircleManager.updateAchievementSucceededEvent -= updateAchievementSucceededEvent;
		GameCircleManager.loadIconFailedEvent -= loadIconFailedEvent;
		GameCircleManager.loadIconSucceededEvent -= loadIconSucceededEvent;
		GameCircleManager.onAlreadySynchronizedEvent -= onAlreadySynchronizedEvent;
		GameCircleManager.onConflictDeferralEvent -= onConflictDeferralEvent;
		GameCircleManager.onGameUploadSuccessEvent -= onGameUploadSuccessEvent;
		GameCircleManager.onSynchronizeFailureEvent -= onSynchronizeFailureEvent;
		GameCircleManager.onNewGameDataEvent -= onNewGameDataEvent;
		GameCircleManager.onPlayerCancelledEvent -= onPlayerCancelledEvent;
		GameCircleManager.onRevertFailureEvent -= onRevertFailureEvent;
		GameCircleManager.onRevertedGameDataEvent -= onRevertedGameDataEvent;
	}

	// event listeners

	// Listens for a successful initialization of the GameCircle service
	void serviceReadyEvent()
	{
		// Each GameCircle handler from here to onRevertedGameDataEvent only writes its arguments
		// to the Unity log and leaves game state unchanged.
		Debug.Log("serviceReadyEvent");
	}

	void serviceNotReadyEvent(string param)
	{
		Debug.Log("serviceNotReadyEvent: " + param);
	}

	void playerAliasReceivedEvent(string playerAlias)
	{
		Debug.Log("playerAliasReceivedEvent: " + playerAlias);
	}

	void playerAliasFailedEvent(string error)
	{
		Debug.Log("playerAliasFailedEvent: " + error);
	}

	void submitScoreFailedEvent(string param)
	{
		Debug.Log("submitScoreFailedEvent: " + param);
	}

	void submitScoreSucceededEvent()
	{
		Debug.Log("submitScoreSucceededEvent");
	}

	void requestLeaderboardsFailedEvent(string param)
	{
		Debug.Log("requestLeaderboardsFailedEvent: " + param);
	}

	void requestLeaderboardsSucceededEvent(List<GameCircleLeaderboard> leaderboards)
	{
		Debug.Log("requestLeaderboardsSucceededEvent");

		// Logs one line per leaderboard; an empty list logs only the header line above.
		// requestScoreSucceededEvent does the same with the scores of one leaderboard.
		foreach (var leaderboard in leaderboards)
			Debug.Log(leaderboard);
	}

	void requestLocalPlayerScoreFailedEvent(string error)
	{
		Debug.Log("requestLocalPlayerScoreFailedEvent: " + error);
	}

	void requestLocalPlayerScoreSucceededEvent(string rank, string score)
	{
		Debug.Log("requestLocalPlayerScoreSucceededEvent with rank: " + rank + ", score: " + score);
	}

	void requestScoreFailedEvent(string error)
	{
		Debug.Log("requestScoreFailedEvent: " + error);
	}

	void requestScoreSucceededEvent(GameCircleLeaderboard leaderboard)
	{
		Debug.Log("requestScoreSucceededEvent: " + leaderboard);

		foreach (var score in leaderboard.scores)
			Debug.Log(score);
	}

	void updateAchievementFailedEvent(string param)
	{
		Debug.Log("updateAchievementFailedEvent: " + param);
	}

	void updateAchievementSucceededEvent()
	{
		Debug.Log("updateAchievementSucceededEvent");
	}

	void loadIconFailedEvent(string param)
	{
		Debug.Log("loadIconFailedEvent: " + param);
	}

	void loadIconSucceededEvent(string file)
	{
		Debug.Log("loadIconSucceededEvent: " + file);
	}

	void onAlreadySynchronizedEvent()
	{
		Debug.Log("onAlreadySynchronizedEvent");
	}

	void onConflictDeferralEvent()
	{
		Debug.Log("onConflictDeferralEvent");
	}

	void onGameUploadSuccessEvent()
	{
		Debug.Log("onGameUploadSuccessEvent");
	}

	void onSynchronizeFailureEvent(string error)
	{
		Debug.Log("onSynchronizeFailureEvent: " + error);
	}

	void onNewGameDataEvent()
	{
		Debug.Log("onNewGameDataEvent");
	}

	void onPlayerCancelledEvent()
	{
		Debug.Log("onPlayerCancelledEvent");
	}

	void onRevertFailureEvent(string error)
	{
		Debug.Log("onRevertFailureEvent: " + error);
	}

	void onRevertedGameDataEvent()
	{
		Debug.Log("onRevertedGameDataEvent");
	}

	/// <summary>
	/// Saved and loaded by files with version 1.10 or later. Older files leave it at true.
	/// </summary>
	public bool HqTerrain = true;

	void Awake()
	{
		// These lookups run here because GameObject.Find returns only active objects. The connect
		// buttons are cached and then deactivated below, and later code can reach them only
		// through these fields.
		LeftButtonPractice = GameObject.Find("iranyitonyil_balra1");
		RightButtonPractice = GameObject.Find("iranyitonyil_jobbra1");
		LeftButtonDelivery = GameObject.Find("iranyitonyil_balra");
		RightButtonDelivery = GameObject.Find("iranyitonyil_jobbra");
		// Default that Load replaces when a save file exists.
		OldDateTime = DateTime.UtcNow;
		
		checkerTraki = new ColliderFlag();
		checkerUt = new ColliderFlag();
		Chechker = GameObject.Find("checker");

		ModeDescriptor = new List<string>();
		GameModeNames = new List<string>();
		utPropList = new List<CarProperties>();
		
		LevelHaulage = new List<LevelDescriptor>();	
		LevelSkillFull = new List<LevelDescriptor>();
		
		Traktors = new List<TraktorAttribute>();
		buyedTractor = new int[10];
		mainCam = GameObject.Find("Main Camera");
		GarageCam = GameObject.Find("GarageCamera");
		LevelTrakiCam = GameObject.Find("LevelTrakiCamera");
		IngameGuiHaulage = GameObject.Find("ingameGUI");
		IngameGuiPractice = GameObject.Find("ingameGUIPractice");
		SplashScreens = GameObject.Find("SplashScreen");
		TargetArrow = GameObject.Find("path_arrow");
		
		// Practice GUI by default. ShowIngameMenu picks the haulage or practice GUI again each
		// time it runs.
		IngameGui = IngameGuiPractice;
		MainMenuGui = GameObject.Find("MainMenuGui");
		Garage = GameObject.Find("Garage");
		TraktorTerrain = GameObject.Find("tractor_terrain1");
		PlayScreenGui = GameObject.Find("PlayMenu");
		PlayScreen01Gui = GameObject.Find("PlayMenuLevelNewTractor");
		A_TargetFinish = GameObject.Find("Audio_Target_finished");
		CargoUnJoinerButton = GameObject.Find("ingame_connect");
		// Hidden until a Ut is coupled; TriggerEnter shows the button for the current mode and
		// UnJoinCargo hides it.
		CargoUnJoinerButton.SetActiveRecursively(false);
		CargoUnJoinerButton1 = GameObject.Find("ingame_connect1");
		CargoUnJoinerButton1.SetActiveRecursively(false);
		HelpButton = GameObject.Find("ingame_help");
		MainMusic = GameObject.Find("MainMusic");

		// Returns at once while bGuiMainAwaked is false, so no screen is configured this early
		// unless that flag is already set.
		CheckGameMode();
		
		// The level lists must exist before Load runs, because Load reads one record for each
		// LevelHaulage entry.
		InitGameLevels();

		// Leaves only slot 0 owned; Load overwrites all ten slots when a save file exists.
		InitBuyedTractorArray();
		
		Input.multiTouchEnabled = true;
	}

	public void HandleFeaturedAps()
	{
		// Recomputed on every call, and TapJoyUpdate calls it every frame. bIsEnableFeaturedApp
		// follows bAppInstalled, and when bAppInstalled is false, IsFeaturedAppDisplayed is set
		// instead.
		bIsEnableFeaturedApp = false;
		if (bAppInstalled)
		{
			bIsEnableFeaturedApp = true;
			return;
		}
		IsFeaturedAppDisplayed = true;
	}

	public void Load()
	{
		// Reads fields in exactly the order Save writes them. A change to one method must be
		// mirrored in the other, or every later field is read from the wrong offset.
		try {
			FileInfo theSourceFile = GetPlayerDataFileInfo();
			// When the file is missing, Save is asked to create it, but Save writes nothing until
			// bGameStart is true.
			if (theSourceFile.Exists) {
				using( BinaryReader br = new BinaryReader(theSourceFile.OpenRead() )){

					string	version = "";
					{
						CoinNum = br.ReadInt32();
						int i;
						// Ten ints, matching the fixed length of buyedTractor.
						for(i = 0; i < 10; i++)
						{
							buyedTractor[i] = br.ReadInt32();
						}
						
						// Reads one record per entry currently in LevelHaulage, so the list must
						// already have its final length (15 from InitGameLevels). LevelSkillFull
						// is not stored.
						int count = LevelHaulage.Count;
						for(i = 0; i < count; i++)
						{
							LevelHaulage[i].bSelected = br.ReadBoolean();
							LevelHaulage[i].bOldSelectedSate = br.ReadBoolean();
							LevelHaulage[i].iStarNum = br.ReadInt32();
							LevelHaulage[i].bUnlocked = br.ReadBoolean();
						}
						count = Traktors.Count;
						for(i = 0; i < count; i++)
						{
							// Fuel is stored as a double and narrowed back to float for
							// TraktorAttribute.
							Traktors[i].iCurrentFuel = (float)br.ReadDouble();
						}
						
						SoundFxValue = br.ReadDouble();
						MusicValue = br.ReadDouble();
						
						// Applies the loaded volumes at once to the audio objects that exist now.
						setSoundValue();
						
						bCoinBuyed = br.ReadBoolean();
						bAppInstalled = br.ReadBoolean();
						bFeatureAppDisplayed = br.ReadBoolean();
						
						string str = br.ReadString();
						// The date is stored as DateTime.ToString text and read back with
						// DateTime.Parse, so the text format depends on the current culture on
						// both sides.
						OldDateTime = DateTime.Parse(str);

						bPracticeModeHelpDisplayed = br.ReadBoolean();
						// The version tag decides how many optional fields follow. A tag that
						// matches no branch reads nothing more, and those fields keep their
						// current values. For example, a "version 1.9" file sets bFuelUnlimited
						// and bShowHelpScreen but leaves HqTerrain at its default true.
						version = br.ReadString();
						if( version == "version 1.8")
						{
							bFuelUnlimited = br.ReadBoolean();
						}
						
						if( version == "version 1.9")
						{
							bFuelUnlimited = br.ReadBoolean();
							bShowHelpScreen = br.ReadBoolean();
						}
						if( version == "version 1.10")
						{
							bFuelUnlimited = br.ReadBoolean();
							bShowHelpScreen = br.ReadBoolean();
							HqTerrain = br.ReadBoolean();
							bEnableAccelerator = br.ReadBoolean();
							// A 1.10 file holds this value as a double. A 1.11 file holds it as a
							// single, which matches the float that Save writes now.
							LowPassKernelWidthInSeconds = (float)br.ReadDouble();
						}
						if (version == "version 1.11") {
							bFuelUnlimited = br.ReadBoolean();
							bShowHelpScreen = br.ReadBoolean();
							HqTerrain = br.ReadBoolean();
							bEnableAccelerator = br.ReadBoolean();
							LowPassKernelWidthInSeconds = br.ReadSingle();
							bNewFutureShowed = br.ReadBoolean();
						}

						br.Close();
					}
				}
			}else{
				Save();
			}
		}catch(Exception e1)
		{
			// Any read failure lands here, including a file shorter than expected. Values read
			// before the failure keep their new contents.
			TSLogger.ERROR("Load Error:", e1.Message);
		}
	}

	public void setSoundValue()
	{
		// Volumes are kept as 0 to 100 and divided by 100 for AudioSource. For example, MusicValue
		// 80 gives 0.8 and SoundFxValue 20 gives 0.2. Each object is looked up by name on every
		// call and is skipped if it is absent or inactive.
		GameObject camera = GameObject.Find("Main Camera");
		GameObject ConnectSoundObj = GameObject.Find ("ConnectSound");
		GameObject LevelOverSoundObj = GameObject.Find ("LevelOverSound");
		GameObject CoinSoundObj = GameObject.Find("CoinSound");
		GameObject buttonSoundObj = GameObject.Find ("buttonSound");

		if( MainMusic )
		{
			MainMusic.audio.volume = (float)MusicValue / 100;
		}

		if (camera) {
			AudioSource audio = camera.GetComponent<AudioSource>();
			if( audio )
			{
				// This is also the source that EnableBacgroundEffect plays and stops, so the
				// in-game background sound follows SoundFxValue.
				audio.volume = (float)SoundFxValue / 100;
			}
		}
		if( ConnectSoundObj )
		{
			ConnectSoundObj.audio.volume = (float)SoundFxValue / 100;
		}
		if( LevelOverSoundObj )
		{
			LevelOverSoundObj.audio.volume = (float)SoundFxValue / 100;
		}
		if( CoinSoundObj )
		{
			CoinSoundObj.audio.volume = (float)SoundFxValue / 100;
		}
		if( buttonSoundObj )
		{
			buttonSoundObj.audio.volume = (float)SoundFxValue / 100;
		}
	}
	
	public void Save()
	{
        // Does nothing until bGameStart is true, so calls from Load or from the main-menu
        // transition before then leave the file untouched.
        if ( bGameStart )
		{
			try{
				FileInfo theSourceFile = GetPlayerDataFileInfo();
				if( theSourceFile.Exists ){
					// The old file is deleted first because FileInfo.OpenWrite does not truncate.
					// Without the delete, a shorter write would leave old bytes at the end of the
					// file.
					theSourceFile.Delete();
				}

				using (BinaryWriter br = new BinaryWriter(theSourceFile.OpenWrite()))
				{
					br.Write(CoinNum);
					int i;
					for(i = 0; i < 10; i++)
					{
						br.Write(buyedTractor[i]);
					}
                    
					int count = LevelHaulage.Count;
					LevelDescriptor  item;
					for(i = 0; i < count; i++)
					{
						item = LevelHaulage[i];
						br.Write( item.bSelected );
						br.Write( item.bOldSelectedSate );
						br.Write( item.iStarNum );
						br.Write( item.bUnlocked );
					}
					count = Traktors.Count;
					TraktorAttribute traktorItem;
					for(i = 0; i < count; i++)
					{
						traktorItem = Traktors[i];
						br.Write((double)traktorItem.iCurrentFuel );
					}
					
					br.Write(SoundFxValue);
					br.Write(MusicValue);
					br.Write(bCoinBuyed);
					br.Write(bAppInstalled);
					br.Write(bFeatureAppDisplayed);
					// Stored as culture-formatted text; Load parses it back with DateTime.Parse.
					br.Write( OldDateTime.ToString() );
					br.Write( bPracticeModeHelpDisplayed );
					// Load reads the fields after this tag only when the tag matches one of its
					// known versions, so a new field needs a new tag and a matching branch in
					// Load.
					string	version = "version 1.11";
					br.Write(version);
					br.Write( bFuelUnlimited );
					br.Write( bShowHelpScreen );
					br.Write( HqTerrain );
					br.Write( bEnableAccelerator );
					// Written as a float; the "version 1.11" branch of Load reads it with
					// ReadSingle.
					br.Write( LowPassKernelWidthInSeconds );
					br.Write (bNewFutureShowed);
					br.Flush();
					br.Close();
				}	
			}catch( Exception e )
			{
				TSLogger.ERROR("Save Error:", e.Message);
			}
		}
	}

	public void	OnTriggerEnter(Collider other) {
		print("[GameMain] "+other.name);
	}

	public void	TriggerEnterCar(Collider other) {
		// Only haulage mode tracks contacts. Each known collider name maps to one flag on
		// checkerTraki, which is set here and cleared by TriggerExitCar, so the flag is true while
		// the car is inside that collider. Other names are ignored.
		if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			if( other.name == "Plane" )
			{
				checkerTraki.PlaneCollider = true;
			}
			
			if( other.name == "Wall01" )
			{
				checkerTraki.Wall01Collider = true;
			}
			
			if( other.name == "Wall02" )
			{
				checkerTraki.Wall02Collider = true;
			}
			
			if( other.name == "Wall03" )
			{
				checkerTraki.Wall03Collider = true;
			}
			
			if( other.name == "Wall04" )
			{
				checkerTraki.Wall04Collider = true;
			}
		}
	}
	
	public void	TriggerExitCar(Collider other) {
		// Clears the same flags that TriggerEnterCar sets, outside haulage mode it does nothing.
		if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			if( other.name == "Plane" )
			{
				checkerTraki.PlaneCollider = false;
			}
			
			if( other.name == "Wall01" )
			{
				checkerTraki.Wall01Collider = false;
			}
			
			if( other.name == "Wall02" )
			{
				checkerTraki.Wall02Collider = false;
			}

			if( other.name == "Wall03" )
			{
				checkerTraki.Wall03Collider = false;
			}
			
			if( other.name == "Wall04" )
			{
				checkerTraki.Wall04Collider = false;
			}
		}
	}

	public void	TriggerStayCar(Collider other) {

	}
	

	public void StopTractor()
	{
		// Does nothing when there is no PlayerCar script or car body.
		if( pcarSc && pcarSc.carObj )
		{		
			CarControll carControll = pcarSc.carObj.GetComponent<CarControll>();
			carControll.StopTractor();
		}
	}
	public void	TriggerEnterUT(Collider other) {
		print ("[GameMain TriggerEnterUT] "+other.name);
		// Uses the same name-to-flag mapping as TriggerEnterCar, but records it on checkerUt for
		// the cargo.
		if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			if( other.name == "Plane" )
			{
				checkerUt.PlaneCollider = true;
			}
			
			if( other.name == "Wall01" )
			{
				checkerUt.Wall01Collider = true;
			}
			
			if( other.name == "Wall02" )
			{
				checkerUt.Wall02Collider = true;
			}
			
			if( other.name == "Wall03" )
			{
				checkerUt.Wall03Collider = true;
			}
			
			if( other.name == "Wall04" )
			{
				checkerUt.Wall04Collider = true;
			}
		}
	}
	public void	TriggerExitUT(Collider other) {
		if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			if( other.name == "Plane" )
			{
				checkerUt.PlaneCollider = false;
			}
			
			if( other.name == "Wall01" )
			{
				checkerUt.Wall01Collider = false;
			}
			
			if( other.name == "Wall02" )
			{
				checkerUt.Wall02Collider = false;
			}

			if( other.name == "Wall03" )
			{
				checkerUt.Wall03Collider = false;
			}
			
			if( other.name == "Wall04" )
			{
				checkerUt.Wall04Collider = false;
			}
		}
	}

	void	InitBuyedTractorArray() {
		// Clears all ten slots and marks only slot 0 as bought.
		for (int i = 0; i < 10; i++ ) {
			buyedTractor[i] = 0;
		}
		buyedTractor [0] = 1;
	}
	
	public bool	isTractorBuyed(int tractorNum) {
		// A slot counts as owned only when it holds exactly 1. A tractorNum outside 0 to 9 throws
		// IndexOutOfRangeException.
		if( buyedTractor[tractorNum] == 1)
			return true;
		return false;
	}
	
	void InitGameLevels()
	{
		// Creates LevelNumPerGameMode (15) descriptors for each mode. Index 0 gets true for both
		// boolean arguments and the rest get false. The second argument is i+1, so it runs from 1
		// to 15.
		for(int i = 0; i < LevelNumPerGameMode; i++ )
		{
			LevelDescriptor level;
			level = new LevelDescriptor();
			
			if( i == 0 )
			{
				level.Init(true, i+1, 0, true, 0);
			}else{
				level.Init(false, i+1, 0, false, 0);
			}
			LevelHaulage.Add(level);
		}
		
		for(int i = 0; i < LevelNumPerGameMode; i++ )
		{
			LevelDescriptor level;
			level = new LevelDescriptor();
			
			if( i == 0 )
			{
				level.Init(true, i+1, 0, true, 0);
			}else{
				level.Init(false, i+1, 0, false, 0);
			}
			LevelSkillFull.Add(level);			
		}
	}
	
	public void CheckGameMode()
	{
		// No screen is configured until bGuiMainAwaked is true.
		if( !bGuiMainAwaked )
			return;
		
		// Update calls this every frame, and the comparison with TempGameState skips frames where
		// GameState has not changed. For example, if GameState stays 2 for many frames, the main
		// menu is configured and saved only on the first of them.
		if( TempGameState == GameState )
			return;
		
		TempGameState = GameState;
		
		// Each case sets the visibility of the shared objects itself instead of relying on the
		// previous state, so any state can be entered from any other.
		switch (GameState) {
		case GAME_STATE_SPLASH_SCREEN:
			SplashScreens.SetActiveRecursively(true);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			TargetArrow.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(false);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(false);
			PlayScreen01Gui.SetActiveRecursively(false);
			EnableBacgroundEffect(false);
			// Restarts the splash timer that Update advances while this state is active.
			enableBanner = false; 
			splashTime = 0.0f;
			break;
		case GAME_STATE_GARAGE:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.camera.enabled = true;
			GarageCam.SetActiveRecursively(true);
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(true);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			break;
		case GAME_STATE_MAIN_MENU:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(true);
			MainMusic.SetActiveRecursively(true);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			EnableBacgroundEffect(false);
			enableBanner = false; 
			ChangeBgTexture();
			// Entering the main menu saves progress, subject to the bGameStart check in Save.
			Save();
			break;
		case GAME_STATE_OPTIONS:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			break;
		case GAME_STATE_COINSHOP:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			// Logs an analytics event each time the coin shop screen is entered.
			FlurryAndroid.logEvent("coinshop_screen");
			break;
		// The level selector and the play level selector share one configuration.
		case GAME_STATE_LEVEL_SELECTOR:
		case GAME_STATE_PLAY_LEVEL_SELECTOR:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(true);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			break;
		case GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			// The buy-tractor screen is the only state that turns LevelTrakiCam on.
			LevelTrakiCam.camera.enabled = true;
			LevelTrakiCam.SetActiveRecursively(true);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(true);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(true);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			break;

		case GAME_STATE_PLAY_LEVEL_UNLOCK_ALL:
			TargetArrow.SetActiveRecursively(false);
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(false);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(true);
			PlayScreen01Gui.SetActiveRecursively(false);
			MainMusic.SetActiveRecursively(true);
			EnableBacgroundEffect(false);
			enableBanner = true; 
			ChangeBgTexture();
			break;

		case GAME_STATE_INGAME:
			SplashScreens.SetActiveRecursively(false);
			IngameGuiHaulage.SetActiveRecursively(false);
			IngameGuiPractice.SetActiveRecursively(false);
			GarageCam.SetActiveRecursively(false);
			GarageCam.camera.enabled = false;
			LevelTrakiCam.camera.enabled = false;
			LevelTrakiCam.SetActiveRecursively(false);
			ShowIngameMenu(true);
			MainMusic.SetActiveRecursively(false);
			EnableBacgroundEffect(true);
			MainMenuGui.SetActiveRecursively(false);
			Garage.SetActiveRecursively(false);
			PlayScreenGui.SetActiveRecursively(false);
			PlayScreen01Gui.SetActiveRecursively(false);
			// Haulage shows the target arrow and turns the banner off. Other modes turn the banner
			// on and set bNewFutureShowed.
			if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE ) {
				enableBanner = false; 
				TargetArrow.SetActiveRecursively(true);
			}
			else {
				bNewFutureShowed = true;
				enableBanner = true; 
				TargetArrow.SetActiveRecursively(false);
			}
			// The player car is set up only on the first entry into the in-game state. This class
			// only ever sets isInitPlayerCar to true, so later entries reuse the existing
			// PlayerCar script.
			if( !isInitPlayerCar )
			{
				InitPlayerCarSettings();
				isInitPlayerCar = true;
			}
			break;
		}
	}
	
	//ChengeBackgrounTexture
	public void ChangeBgTexture()
	{
		// Stretches a background GUITexture to fill the screen around its anchor. For an 800x480
		// screen the inset is (-400, -240, 800, 480). The garage background serves the garage,
		// options, coin shop, both selector and buy-tractor states, the main menu uses its own,
		// and other states change nothing.
		if( GameState == GAME_STATE_GARAGE || GameState == GAME_STATE_OPTIONS || GameState == GAME_STATE_COINSHOP || GameState == GAME_STATE_LEVEL_SELECTOR || GameState == GAME_STATE_PLAY_LEVEL_SELECTOR || GameState == GAME_STATE_PLAY_LEVEL_BUY_NEW_TRACTOR )
		{
			GameObject bgr = GameObject.Find("bckgrnd_garage");
			if( bgr )
			{
				GUITexture tex = bgr.GetComponent<GUITexture>();
				tex.pixelInset = new Rect( -Screen.width/2, -Screen.height/2, Screen.width, Screen.height );
			}
		}
		if( GameState == GAME_STATE_MAIN_MENU )
		{
			GameObject bgr = GameObject.Find("bckgrnd_mainmenu");
			if( bgr )
			{
				GUITexture tex = bgr.GetComponent<GUITexture>();
				tex.pixelInset = new Rect( -Screen.width/2, -Screen.height/2, Screen.width, Screen.height );
			}
		}
	}
	
	public void ShowIngameMenu(bool show)
	{

		// bIngameMenuActive gates HandleTouch in LateUpdate, so hiding the menu also stops touch
		// driving.
		bIngameMenuActive = show;
		if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )	
		{
			IngameGui = IngameGuiHaulage;
		}
		else{
			IngameGui = IngameGuiPractice;
		}
		
		IngameGui.SetActiveRecursively(show);
		// With the accelerator option on, the current mode's steering buttons are hidden after the
		// whole GUI has been toggled, which overrides the SetActiveRecursively(show) above.
		if ( bEnableAccelerator ) {
			if( GameMode == GAME_MODE_PLAY_LEVEL_PRACTICE )
			{
				LeftButtonPractice.SetActiveRecursively(false);
				RightButtonPractice.SetActiveRecursively(false);
			}
			if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
			{
				LeftButtonDelivery.SetActiveRecursively(false);
				RightButtonDelivery.SetActiveRecursively(false);
			}
		}

		// Hiding the menu silences the car, broadcasts OnPauseGame to the scene and stops the
		// level timer.
		if( !show )
		{
			EnableCarSound(false);
			PauseGame();
			bPause = true;
			this.bEnableTimer = false;
		}else{
			if( GameMode != GAME_MODE_PLAY_LEVEL_HAULAGE ){
				HelpButton.SetActiveRecursively(false);
			}else{
				HelpButton.SetActiveRecursively(true);
				// GameObject.Find only finds this button while it is active, so it is hidden only
				// if the GUI activation above made it visible.
				GameObject button = GameObject.Find("ingame_fuel");
				if( button ){
					button.SetActiveRecursively(false);
				}
			}
			// The unjoin button for the current mode is shown only while a Ut is coupled.
			if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
			{
				CargoUnJoinerButton.SetActiveRecursively(bCargoJoined);
			}else{
				CargoUnJoinerButton1.SetActiveRecursively(bCargoJoined);
			}
			EnableCarSound(true);
			// ResumeGame is broadcast only when a pause was recorded, so showing the menu twice in
			// a row resumes only once.
			if ( bPause )
			{
				ResumeGame();
				bPause = false;
			}
			this.bEnableTimer = true;
		}
		
	}
	
	public	bool HitTest(GameObject obj, Vector2 pos) {
		// A null or destroyed object counts as a miss. Otherwise the touch position, in screen
		// pixels with z set to 0, is passed to GUITexture.HitTest.
		if( obj && obj.guiTexture.HitTest( new Vector3( pos.x, pos.y, 0) ) )
			return true;
		return false;
	}
	
	public bool HandleTouch()
	{
		// Always returns false; its effect is the calls into pcarSc. All touch input is ignored
		// while bShowFuelEmpty is set.
		if( bShowFuelEmpty )
			return false;
		
		//is touching the car
		if( pcarSc && pcarSc.carObj )
		{
			int count = Input.touchCount;
			// bGasPressed is cleared only when there are touches, then set again if any touch is
			// on the gas button. With no touches it keeps its last value.
			if( count > 0 )
				bGasPressed = false;
			// Every touch is tested against all four buttons, so separate fingers can steer and
			// accelerate at the same time. Touches that have ended or been cancelled are ignored.
			for(int i = 0; i < count; i++ )
			{
				Touch touch = Input.GetTouch(i);
				
				//check gas button
				GameObject go = GameObject.Find("iranyitonyil_gas");
				if( go )
				{
					if( HitTest(go, touch.position ) )
					{
						if( touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended )
						{
							pcarSc.Gas();
							bGasPressed = true;
						}
					}
				}
				
				
				//check brake button
				go = GameObject.Find("iranyitonyil_brake");
				if( go )
				{
					if( HitTest(go, touch.position ) )
					{
						if( touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended )
						{
							pcarSc.Brake();
						}
					}
				}
				
				//check left button
				go = GameObject.Find("iranyitonyil_balra");
				// Uses the first active left button among the name without a suffix and the names
				// ending in 1 to 3. GameObject.Find skips inactive objects, so the variant the
				// current GUI shows is the one found. The right button below works the same way.
				if( !go )
					go = GameObject.Find("iranyitonyil_balra1");
				if( !go )
					go = GameObject.Find("iranyitonyil_balra2");
				if( !go )
					go = GameObject.Find("iranyitonyil_balra3");
				
				if( go )
				{
					if( HitTest(go, touch.position ) )
					{
						if( touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended )
						{
							pcarSc.GoLeft();
						}
					}
				}
				
				//check right button
				go = GameObject.Find("iranyitonyil_jobbra");
				if( !go )
					go = GameObject.Find("iranyitonyil_jobbra1");
				if( !go )
					go = GameObject.Find("iranyitonyil_jobbra2");
				if( !go )
					go = GameObject.Find("iranyitonyil_jobbra3");
				if( go )
				{
					if( HitTest(go, touch.position ) )
					{
						// Skipping here has the same effect as the phase checks above, because
						// this is the last button tested for this touch.
						if( touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended ) continue;
						pcarSc.GoRight();
					}
				}
			}
		}
		
		return false;
	}
	
	public void PauseGame()
	{
		// Sends OnPauseGame to every GameObject in the scene, and objects without a receiver are
		// skipped. Any exception is swallowed, so bPause is set either way. ResumeGame mirrors
		// this with OnResumeGame.
		try{
			UnityEngine.Object[] gameob = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
			GameObject go;
			foreach (UnityEngine.Object gameObject in gameob) {
				go = (GameObject)gameObject;
				if( go )
				{
					go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
				}
			}
		}catch{
		}
		bPause = true;
	}
	
	public	void ResumeGame()
	{
		// Broadcast counterpart of PauseGame; bPause is cleared even if the broadcast throws.
		try{
			UnityEngine.Object[] gameob = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
			GameObject go;
			foreach (UnityEngine.Object gameObject in gameob) {
				go = (GameObject)gameObject;
				if( go )
				{
					go.SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);	
				}
			}
		}catch{
		}
		bPause = false;
	}
	
	public	void	EnableCarSound(bool enable)
	{
		// Enabling restarts the car's AudioSource from the beginning with Play, while disabling
		// only turns the component off. Without a car body, both do nothing.
		if( enable )
		{
			if( pcarSc && pcarSc.carObj ){
				pcarSc.carObj.audio.enabled = true;
				pcarSc.carObj.audio.Play();
			}
		}else{
			if( pcarSc && pcarSc.carObj ){
				pcarSc.carObj.audio.enabled = false;
			}
		}
	}

	public void		InitPlayerCarSettings()
	{
		// Requires a scene object named PlayerCar with a PlayerCar component. The camera then
		// follows the car body at distance 10 and height 8, the default view that Restart,
		// UnJoinCargo, CameraMoveDown and InitNewCar also restore.
		playerCar = GameObject.Find("PlayerCar");
		pcarSc = playerCar.GetComponent<PlayerCar>();
		pcarSc.InitPlayerCar(SelectedCar);
		// Copies the spawn position by value, so later moves of the car do not change it.
		PlayerCarInitPos = new Vector3(pcarSc.carObj.transform.position.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
		
		CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
		cameraAttch.target = pcarSc.carObj.transform; 
		cameraAttch.distance = 10;
		cameraAttch.height = 8;
		cameraAttch.SetOffsets();
	}
	
	public void EnterGarage()
	{
		GameState = GAME_STATE_GARAGE;
	}

	void	Start () {
		
		// Spawns one coin prefab at this object's position when the scene starts.
		GameObject.Instantiate(Resources.Load("prefabs/Bonus01-coin", typeof(GameObject)), this.transform.position, Quaternion.identity);
		
		
		// Builds utPropList with one entry per Ut kind. Each entry holds the Ut's scene name, the
		// name of its coupling collider and the name of the joined prefab that TriggerEnter
		// spawns. The order of the entries is what LastDestroyObject indexes.
		CarProperties carProperty;
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut01";
		carProperty.utanfuto_join = "vontato_utanfuto_01";
		carProperty.joinedUtanfuto = "tarktor1_utanfuto1_1tengely_csatlakoztatott";
		carProperty.JoinedCar = "Ut01_b";
		
		// The starting pose is recorded only if the Ut exists in the scene at Start.
		// SetInitialStateTheUt and Restart put Uts back at this pose.
		GameObject obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut02";
		carProperty.utanfuto_join = "vontato_utanfuto_02";
		carProperty.joinedUtanfuto = "Ut02_b";
		carProperty.JoinedCar = "Ut02_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut03";
		carProperty.utanfuto_join = "vontato_utanfuto_03";
		carProperty.joinedUtanfuto = "tarktor1_utanfuto3_csatlakoztatott";
		carProperty.JoinedCar = "Ut03_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut04";
		carProperty.utanfuto_join = "vontato_utanfuto_04";
		carProperty.joinedUtanfuto = "tarktor1_utanfuto4_csatlakoztatott";
		carProperty.JoinedCar = "Ut04_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut05";
		carProperty.utanfuto_join = "vontato_utanfuto_05";
		carProperty.joinedUtanfuto = "Ut05_b";
		carProperty.JoinedCar = "Ut05_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut06_milk";
		carProperty.utanfuto_join = "vontato_utanfuto_06Milk";
		carProperty.joinedUtanfuto = "Ut06_milk_b";
		carProperty.JoinedCar = "Ut06_milk_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut06_water";
		carProperty.utanfuto_join = "vontato_utanfuto_06Water";
		carProperty.joinedUtanfuto = "Ut06_water_b";
		carProperty.JoinedCar = "Ut06_water_b";
		
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		carProperty = new CarProperties();
		
		carProperty.utanfuto = "Ut06_gas";
		carProperty.utanfuto_join = "vontato_utanfuto_06Gas";
		carProperty.joinedUtanfuto = "tarktor1_utanfuto6b_gas_csatlakoztatott";
		carProperty.JoinedCar = "Ut06_gas_b";
		obj = GameObject.Find(carProperty.utanfuto);
		if( obj )
		{
			carProperty.initialPos = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
			carProperty.initialRot = new Quaternion(obj.transform.rotation.x, obj.transform.rotation.y, obj.transform.rotation.z, obj.transform.rotation.w);
		}
		
		utPropList.Add(carProperty);
		
	}
		
	void LateUpdate()
	{
		// Runs after every Update call in the frame. Depending on the mode, it releases a Ut left
		// behind, handles touch input and, in haulage, runs the deliver-and-detach turn cycle.
		switch( GameMode)
		{
		case GAME_MODE_PLAY_LEVEL_SKILL_FULL:
				if( bIngameMenuActive )
				{
					HandleTouch();
				}	
				break;
		case GAME_MODE_PLAY_LEVEL_HAULAGE:
				// A Ut left by UnJoinCargo stays put until the car is more than about 54.8 units
				// away, which is a squared distance above 3000. Its physics is then turned back on
				// with zero velocity and the reference dropped. This block reads pcarSc.carObj, so
				// a PlayerCar script must exist.
				if( lastUnjoinedUt && pcarSc.carObj )
				{
					Vector3 unjoinedUt = lastUnjoinedUt.transform.position;
					Vector3 unjoinedcarPos = new Vector3 (unjoinedUt.x, lastUnjoinedUt.transform.position.y, lastUnjoinedUt.transform.position.z);
					Vector3 currentCar = pcarSc.carObj.transform.position;
					Vector3 currentCarPos = new Vector3 (currentCar.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
					
					Vector3 difVec = unjoinedcarPos - currentCarPos;
					
					if( difVec.sqrMagnitude > 3000 )
					{
						lastUnjoinedUt.rigidbody.isKinematic = false;
						lastUnjoinedUt.rigidbody.velocity = new Vector3( 0, 0, 0);
						lastUnjoinedUt.rigidbody.angularVelocity = new Vector3( 0, 0, 0);
						lastUnjoinedUt.rigidbody.WakeUp();
						lastUnjoinedUt = null;
					}
				}
		
				if( bIngameMenuActive )
				{
					HandleTouch();
				}							
		
				// When the level's CheckCargoInTheCar returns true, the in-game menu is hidden,
				// which also pauses, and bRestartLevel is set.
				if( this.bEnableCheckCargo )
				{
					if( this.LevelHaulage[this.CurrentHaulageLevel].CheckCargoInTheCar( this ) ){
						ShowIngameMenu(false);
						bRestartLevel = true;
					}
				}
				
				// The target counts as reached when cargo is coupled and CheckTargetFinished
				// holds. While that is true, TargetFinished stays set and the connect button
				// blinks to prompt a detach.
				if( CheckTargetFinished() && bNewTurn )
				{
					TargetFinished = true;
					bTraktorInPos = true;
					//target success
					GameObject obj = GameObject.Find("ingame_connect");
					if( obj )
					{
						GUITexture tex = obj.guiTexture;
						if( tex )
						{
							Color iColor = tex.color;
							// Alpha moves 0.1 per frame, down from 1 until it passes 0 and is
							// clamped, then back up until it passes 1 and is clamped. Each
							// direction takes roughly 11 frames.
							if( !bconnectAlphaUp )
							{
								iColor.a = connectAlpha;
								connectAlpha -= 0.1f;
								if( connectAlpha < 0.0f )
								{
									connectAlpha = 0.0f;
									bconnectAlphaUp = true;
								}
							}else{
								iColor.a = connectAlpha;
								connectAlpha += 0.1f;
								if( connectAlpha > 1.0f )
								{
									connectAlpha = 1.0f;
									bconnectAlphaUp = false;
								}
							}
							
							tex.color = iColor;
						}
					}
					// On the first level, tutorial page 3 advances to 4 when the target is
					// reached.
					if( CurrentHaulageLevel == 0 && tutorialPage == 3 )
						tutorialPage = 4;
							
				}else if( !CheckTargetFinished() )
				{
					//play sound end
					if( bTargetOkSoundPlayed )
						bTargetOkSoundPlayed = false;
					
					// Leaving the target clears bTraktorInPos, which Update uses to play the
					// arrival sound, and re-arms that sound for the next arrival.
					bTraktorInPos = false;
				
				}
				
				// Second half of the turn cycle. One frame after the detach step below cleared
				// bNewTurn, the turn is finished through the level's NextTurn, coupling is allowed
				// again and all contact flags are reset. The return skips the rest of this frame.
				if( !bNewTurn )
				{	
					Vector3 cpos = pcarSc.carObj.transform.position;
					Vector3 vec = cpos - unjoinedCarPos;
					float distance = vec.magnitude;
					
					pcarSc.carObj.GetComponent<CarControll>().ResetCollider();
					bNewTurn = true;
					TargetFinished = false;
					FinishTurn();
					
					bEnableCheckJoin = true;
					
					checkerTraki.ResetAll();
					checkerUt.ResetAll();
					return;
				}
								
				// First half of the turn cycle. TargetFinished is still true from an earlier
				// frame, but UnJoinCargo has since cleared bCargoJoined. Trace: the player parks
				// coupled in the target and taps unjoin; this frame removes the scenario objects
				// and prepares the next turn, and the next frame finishes it.
				if( TargetFinished && !bCargoJoined && bNewTurn )
				{
					DeleteScenarioObjects();
					
					bNewTurn = false;	
					TargetFinished = false;
					
					bEnableCheckJoin = false;
					LevelHaulage[CurrentHaulageLevel].EnableChecker(false);
					
					LevelHaulage[CurrentHaulageLevel].NexTurnNoInit( this );
				}
				break;
		case GAME_MODE_PLAY_LEVEL_PRACTICE: 
				if( lastUnjoinedUt && pcarSc.carObj )
				{
					Vector3 unjoinedUt = lastUnjoinedUt.transform.position;
					Vector3 unjoinedcarPos = new Vector3 (unjoinedUt.x, lastUnjoinedUt.transform.position.y, lastUnjoinedUt.transform.position.z);
					Vector3 currentCar = pcarSc.carObj.transform.position;
					Vector3 currentCarPos = new Vector3 (currentCar.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
					
					Vector3 difVec = unjoinedcarPos - currentCarPos;
					
					if( difVec.sqrMagnitude > 3000 )
					{
						lastUnjoinedUt.rigidbody.isKinematic = false;
						lastUnjoinedUt.rigidbody.velocity = new Vector3( 0, 0, 0);
						lastUnjoinedUt.rigidbody.angularVelocity = new Vector3( 0, 0, 0);
						lastUnjoinedUt.rigidbody.WakeUp();
						lastUnjoinedUt = null;
					}
				}
				
				if( bIngameMenuActive )
				{
					HandleTouch();
				}							
				
				break;	
		}		
		
		// Handles a request to return to the main menu. Scenario objects and the car are removed
		// here, and the new GameState takes effect in the next Update, where CheckGameMode shows
		// the menu and saves.
		if( bGoMainMenu )
		{
			levelStart = true;
			this.bEnableCheckCargo = false;
			DeleteScenarioObjects();
			DeletePlayerCar();
			
			OldState = GAME_STATE_GARAGE;
			GameState = GAME_STATE_MAIN_MENU;
			bGoMainMenu = false;
		}
	}
	
	void	FlashTargetRect() {
		// Called from Update on every haulage frame, even while the timer is stopped.
		LevelHaulage[CurrentHaulageLevel].FlashRect();
	}
	
	void	Update () {
		
		
		// Per-frame order: plugin bookkeeping, the screen-state switch, the arrival sound, the
		// post-unjoin cool-down, then work for the current state and mode.
		TapJoyUpdate();
		
		CheckGameMode();
		
		// Plays the arrival sound once per arrival; LateUpdate re-arms it when the car leaves the
		// target.
		if( bTraktorInPos && !bTargetOkSoundPlayed )
		{	
			bTargetOkSoundPlayed = true;
			A_TargetFinish.audio.Play();
		}
		
		// Cool-down after UnJoinCargo: bJoined stays true, which blocks TriggerEnter, until the
		// car is more than 2.8 units from where it stood at unjoin. For example, a move from
		// (0,0,0) to (2,0,2) covers about 2.83 units and allows coupling again.
		if( bJoined && !bCargoJoined )
		{
			if( pcarSc )
			if( pcarSc.carObj )
			{
				pcarSc.carObj.GetComponent<CarControll>().ResetCollider();
				
				
				Vector3 currentPos = pcarSc.carObj.transform.position;
				Vector3 vec = currentPos - oldCarPos;
				float distance = vec.magnitude;
				if( distance > 2.8f )
				{
					bJoined = false;
				}
			}
		}
		
		
		switch( GameState )
		{
		case GAME_STATE_SPLASH_SCREEN:
			// Accumulates the time spent on the splash screen; CheckGameMode resets it to zero on
			// entry.
			splashTime += Time.deltaTime;
			break;
			
		case GAME_STATE_GARAGE:
			//For Garage Screen
		
		
			break;
		case GAME_STATE_INGAME:
			// Checks for coupling on every in-game frame by passing the car's current collider to
			// TriggerEnter. This assumes pcarSc and its car body exist while in game.
			CarControll car = pcarSc.carObj.GetComponent<CarControll>();
			if( car )
			{
				Collider col = car.GetCollider();
				if( col != null )
				{
					TriggerEnter( col );
				}
			}
		
			break;
		}
		
		switch( GameMode )
		{
			case GAME_MODE_PLAY_LEVEL_SKILL_FULL:

				break;
			case GAME_MODE_PLAY_LEVEL_HAULAGE:
				// restSeconds counts up only while bEnableTimer is set, which ShowIngameMenu and
				// RestartLevel control.
				FlashTargetRect();
				if( bEnableTimer )
				{
					restSeconds += Time.deltaTime;
				}
				break;
			case GAME_MODE_PLAY_LEVEL_PRACTICE:
				
				break;
		}		
	}
	
	public void FinishTurn()
	{
		LevelHaulage[CurrentHaulageLevel].NextTurn( this );
	}
	
	public void SetInitialStateTheUt()
	{	
		// Puts every Ut back at the pose recorded in Start and zeroes its motion. A Ut re-created
		// by UnJoinCargo or Restart has Unity's "(Clone)" suffix, so that name is tried when the
		// original is gone. A Ut found under neither name is skipped.
		for (int i = 0; i < utPropList.Count; i++)
		{
			CarProperties item = utPropList[i];
			string utName = item.utanfuto;
			GameObject utGobj = GameObject.Find(utName);
			if( utGobj )
			{
				utGobj.transform.position = item.initialPos;
				utGobj.transform.rotation = item.initialRot;
				utGobj.rigidbody.velocity = new Vector3( 0, 0, 0);
				utGobj.rigidbody.angularVelocity = new Vector3( 0, 0, 0);
				utGobj.rigidbody.WakeUp();
			}else{
				utName = item.utanfuto + "(Clone)";
				utGobj = GameObject.Find(utName);
				if( utGobj )
				{
					utGobj.transform.position = item.initialPos;
					utGobj.transform.rotation = item.initialRot;
					utGobj.rigidbody.velocity = new Vector3( 0, 0, 0);
					utGobj.rigidbody.angularVelocity = new Vector3( 0, 0, 0);
					utGobj.rigidbody.WakeUp();
				}
			}
		}
	}
	
	public void UnJoinCargo()
	{
		// Does nothing unless cargo is coupled.
		if( bCargoJoined ){
			GameObject obj = GameObject.Find("ingame_connect");
			if( obj )
			{	
				GUITexture tex = obj.guiTexture;
				if( tex )
				{
					Color iColor = tex.color;
					// Stops any blink by making the button fully visible, and resets connectAlpha
					// so the next blink starts from 1.
					iColor.a = 1.0f;		
					tex.color = iColor;
				}
			}
			connectAlpha = 1.0f;
			
			//audio connect
			ConnectSound.PlayOneShot(ConnectSound.clip);
			
			//unJoin car
			pcarSc.UnJoin();
			
			CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			cameraAttch.target = pcarSc.carObj.transform; 
			cameraAttch.distance = 10;
			cameraAttch.height = 8;
			cameraAttch.SetOffsets();
			
			CarControll carControll = pcarSc.carObj.GetComponent<CarControll>();
			carControll.CameramoveUp = false;
			
			//attach ut to car
			if( LastDestroyObject != -1 )
			{	
				// Replaces the coupled clone with a free-standing Ut prefab at the coupled Ut's
				// current pose, taken from UtProperties.mainTransform, and parents it under the
				// Player object.
				CarProperties item = utPropList[LastDestroyObject];
				GameObject destroyableUt = GameObject.Find(item.JoinedCar + "(Clone)");
				UtProperties uProp = destroyableUt.GetComponent<UtProperties>();
							
				Vector3 uPos = uProp.mainTransform.position;
				Quaternion uRot = uProp.mainTransform.rotation;

				GameObject playerob = GameObject.Find("Player");
				GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/"+item.utanfuto, typeof(GameObject)),  uPos, uRot);
				go.transform.parent = playerob.transform;
				
				// In haulage, the level descriptor checks the cargo and returns the object to
				// leave behind. In practice, the new Ut is made kinematic until LateUpdate
				// releases it.
				if(GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE)
				{
					LevelHaulage[this.CurrentHaulageLevel].CheckCargo(this);
					lastUnjoinedUt = LevelHaulage[this.CurrentHaulageLevel].UnJoin(uPos, uRot, go);
				}
				if(GameMode == GAME_MODE_PLAY_LEVEL_PRACTICE)
				{
					go.rigidbody.isKinematic = true;
					lastUnjoinedUt = go;				
				}
				
				GameObject.Destroy(destroyableUt);
				// oldCarPos starts the cool-down that Update checks. bJoined is set true below so
				// that TriggerEnter cannot couple the Ut again before the car has moved away.
				this.oldCarPos = pcarSc.carObj.transform.position;
				
				//unjoinedut stable
				this.unjoinedCarPos = go.transform.position;
				
				this.LastDestroyObject = -1;
				
				bJoined = true;
				
				bCargoJoined = false;
				
				if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
				{
					CargoUnJoinerButton.SetActiveRecursively(false);
				}else{
					CargoUnJoinerButton1.SetActiveRecursively(false);
				}
			}
		}
	}
	
	public	void	DeletePlayerCar() {
		// Destroys the car body and sets the reference to null, so later checks on pcarSc.carObj
		// treat the car as gone.
		if( pcarSc && pcarSc.carObj ) {
			GameObject.Destroy( pcarSc.carObj );
			pcarSc.carObj = null;
		}
	}
	
	public	void	Restart() {
		// Without a PlayerCar script, only the practice Uts are put back.
		if( pcarSc == null )
		{
			if( GameMode == GAME_MODE_PLAY_LEVEL_PRACTICE )
			{
				SetInitialStateTheUt();
			}
			return;
		}		
		pcarSc.Reset();
		bJoined = false;
		bCargoJoined = false;
		
		CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
		
		// A car body removed by DeletePlayerCar is rebuilt for SelectedCar before the camera
		// targets it.
		if( pcarSc.carObj == null )
		{
			InitNewCar( SelectedCar );
		}
		cameraAttch.target = pcarSc.carObj.transform; 
		cameraAttch.distance = 10;
		cameraAttch.height = 8;
		cameraAttch.SetOffsets();

		
		//unjoinedut stable
		if( LastDestroyObject != -1 )
		{
			// A coupled Ut is replaced by a fresh free-standing prefab at its starting pose, and
			// the joined clone is destroyed.
			CarProperties item = utPropList[LastDestroyObject];
			GameObject destroyableUt = GameObject.Find(item.JoinedCar + "(Clone)");
			GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/"+item.utanfuto, typeof(GameObject)),  item.initialPos, item.initialRot);
			GameObject playerob = GameObject.Find("Player");
			go.transform.parent = playerob.transform;
			GameObject.Destroy(destroyableUt);
			LastDestroyObject = -1;
			bJoined = false;
		}
		
		// Practice also puts every Ut back at its starting pose; both modes hide their unjoin
		// button.
		if( GameMode == GAME_MODE_PLAY_LEVEL_PRACTICE )
		{
			SetInitialStateTheUt();
			
			CargoUnJoinerButton1.SetActiveRecursively(false);
			bCargoJoined = false;
		}

		if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			CargoUnJoinerButton.SetActiveRecursively(false);
			bCargoJoined = false;
		}
	}
	
	public	void	TriggerEnter(Collider other) {
		
		// Couples only during a turn (bNewTurn), while coupling checks are enabled and while no
		// coupling or cool-down holds bJoined.
		if( !bNewTurn )
			return;
		
		if( !bEnableCheckJoin )
			return;
		
		if( !bJoined )
		{
			for (int i = 0; i < utPropList.Count; i++)
			{
				CarProperties item = utPropList[i];
				// Matches the touching collider's name against each entry's coupling-collider
				// name. The scene Ut is looked up by its own name and then with "(Clone)", and if
				// neither is found the method returns without coupling.
				if( other.name == item.utanfuto_join )
				{
					if( pcarSc.carObj == null )
						return;
					
					GameObject world = GameObject.Find(item.utanfuto);
					if( world )
					{
						print ("[GameMain acces g1]");
						pcarSc.UtPos = new Vector3(world.transform.position.x, world.transform.position.y, world.transform.position.z);
					}else{
						print ("[GameMain acces g2]");
						world = GameObject.Find(item.utanfuto + "(Clone)");
						if( world )
						{
							print ("[GameMain acces g3]");
							pcarSc.UtPos = new Vector3(world.transform.position.x, world.transform.position.y, world.transform.position.z);
						}else{
							print ("[GameMain acces g4]");
							return;
						}
					}
					//audio connect
					ConnectSound.PlayOneShot(ConnectSound.clip);
					
					// bJoined blocks further coupling. LastDestroyObject keeps the utPropList
					// index of this Ut for UnJoinCargo and Restart.
					bJoined = true;
					LastUtanfutoName = item.utanfuto;
					
					Quaternion rotation = world.transform.rotation;
					Vector3 position = world.transform.position;
					
					this.LastDestroyObject = i;  //stable
					
					HingeJoint hj = pcarSc.carObj.GetComponent<HingeJoint>();
					
					// Spawns the joined prefab at the free Ut's pose; the free Ut is destroyed
					// further down.
					GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/"+item.JoinedCar, typeof(GameObject)), position, rotation);
					
					//setTractor to the new ut position and rotation
					Transform tj = GameObject.Find("TrJoin").transform;
					Vector3 joiner = tj.position;
					Vector3 vCurrent = pcarSc.carObj.transform.position;
										 
					Transform utJoin = go.transform.Find(item.utanfuto_join);
					joiner = new Vector3(joiner.x, joiner.y, joiner.z);
					
					// The car moves by the join child's position minus the TrJoin position, the
					// offset that would carry TrJoin onto the prefab's join child. For example,
					// with TrJoin at (0,0,-2) and the join child at (0,0,-2.5), the car moves 0.5
					// back along z.
					Vector3 corr = joiner - utJoin.position;
					
					Vector3 iPos = pcarSc.carObj.transform.position;
					
					Vector3 mainCarPosition = iPos - corr;
					
					pcarSc.carObj.transform.position = mainCarPosition;
					
					UtProperties utProp = go.GetComponent<UtProperties>();	
					// If the car has no HingeJoint, CreateJoiner receives the signed yaw between
					// the two forward vectors: the asin of the cross product's length, signed by
					// its y component. For example, forwards 30 degrees apart with positive y give
					// asin(0.5) = 30. The result always lies between -90 and 90. If a HingeJoint
					// exists, the prefab's rigidbody is connected to it directly.
					if( hj == null )
					{
						CarControll cc = pcarSc.carObj.GetComponent<CarControll>();
						Transform t1 = go.transform;
						Transform t2 = pcarSc.carObj.transform;
						
						Vector3 resZero = Vector3.Cross( t1.forward, t2.forward);						
						float rotangle = Mathf.Asin( resZero.magnitude * Mathf.Sign(resZero.y)) * Mathf.Rad2Deg;
						
						cc.CreateJoiner( rotangle, go);	
					}else{
						hj.connectedBody = go.rigidbody;
					}
					LevelDescriptor hlevel;
					// In haulage, the level enables its checker, marks the start location and
					// registers the joined prefab as cargo.
					if(GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
					{
						LevelHaulage[this.CurrentHaulageLevel].EnableChecker(true);
						LevelHaulage[this.CurrentHaulageLevel].SetStartLocRed();
						hlevel = LevelHaulage[this.CurrentHaulageLevel];
						hlevel.AddRakomany( go.transform );
					}
					
					// The camera follows the cargo at distance 9 and height 8.5, instead of the
					// car's default 10 and 8.
					CameraAttacher cameraAttch1 = mainCam.GetComponent<CameraAttacher>();
					cameraAttch1.target = go.transform; 
					cameraAttch1.bEnableOffset = true;
					cameraAttch1.distance = 9;
					cameraAttch1.height = 8.5f;
					cameraAttch1.SetOffsets();
					
					GameObject.Destroy(world);
					
					if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE)
					{
						CargoUnJoinerButton.SetActiveRecursively(true);
					}else{
						CargoUnJoinerButton1.SetActiveRecursively(true);
					}

					bCargoJoined = true;
					
					// Tutorial progression: coupling on the first level turns page 2 into 3, and
					// on the second level turns page 4 into 5.
					if( this.CurrentHaulageLevel == 0 && tutorialPage == 2)
						this.tutorialPage = 3;
					if( this.CurrentHaulageLevel == 1 && tutorialPage == 4)
						this.tutorialPage = 5;
				}
			}
		}
	}
	
	bool	CheckTargetFinished() {
		// Only haulage can finish a target. It requires coupled cargo and the car inside the
		// collider named Plane with all four Wall flags clear. Other modes always return false.
		if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			if( !bCargoJoined )
				return false;
			
			if( checkerTraki.PlaneCollider && 
				!checkerTraki.Wall01Collider && 
				!checkerTraki.Wall02Collider && 
				!checkerTraki.Wall03Collider &&
				!checkerTraki.Wall04Collider )
			{
				return true;
			}	
		}
		return false;
	}
	
	public GameObject CreateChecker() {
		
		// Spawned at the origin. Unity names the instance "checker(Clone)", which is the name
		// DeleteScenarioObjects uses to remove it.
		return (GameObject)(GameObject.Instantiate(Resources.Load("prefabs/checker", typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.identity));
	}
	
	public GameObject CreateCargo(string cargoName) {
		// Spawns the named prefab at the origin; Unity gives the instance the "(Clone)" suffix.
		return (GameObject)(GameObject.Instantiate(Resources.Load("prefabs/"+cargoName, typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.identity));
	}
	
	public	void	DeleteCargo( GameObject obj ) {
		GameObject.Destroy( obj ); 
	}
	
	public	void	LevelFinished() {
		bShowTurnFinishedWindow = false;
		bLevelFinished = true;
	}
	
	void	OnApplicationPause(bool pause)  {
		// Logs a pause or resume event with the current screen name to analytics, then flushes the
		// local log.
		string info = "application_paused";
		if ( !pause )
		{
			info = "application_resumed";
		}
		
		string	strGameState = string.Empty;
		// States with no case here report an empty string: the level selector, buy-tractor and
		// unlock-all screens, and the in-game state in skill mode.
		switch (GameState)
		{
		case GAME_STATE_SPLASH_SCREEN:
			strGameState = "NOT YET STARTED";
			break;
		case GAME_STATE_GARAGE:
			strGameState = "GARAGE";
			break;
		case GAME_STATE_MAIN_MENU:
			strGameState = "MAIN MENU";
			break;
		case GAME_STATE_OPTIONS:
			strGameState = "OPTIONS";
			break;
		case GAME_STATE_COINSHOP:
			strGameState = "COINSHOP";
			break;
		case GAME_STATE_PLAY_LEVEL_SELECTOR:
			strGameState = "LEVEL SELECTOR DELIVERY";
			break;
		case GAME_STATE_INGAME:
			if ( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
			{
				strGameState = "IN GAME PRACTICE";
			}
			if( GameMode == GAME_MODE_PLAY_LEVEL_PRACTICE )
			{
				strGameState = "IN GAME DELIVERY";
			}
			break;
		}
		
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			parameters.Add("GameState", strGameState );
			FlurryAndroid.logEvent(info, parameters);
			
			TSLogger.DEBUG("ONPauseEvent", info);
			TSLogger.FlushLog();
		// Ends the analytics session on a pause when none is ended yet. The next call after that
		// starts a new session and clears the flag, so ends and starts always alternate.
		if( pause && !bEndSessionCalled ){
			FlurryAndroid.onEndSession();
			bEndSessionCalled = true;
		}else if( bEndSessionCalled ){
		
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY_RESUME");
			bEndSessionCalled = false;
	  	}
	
	}
	
	public void DeleteScenarioObjects()
	{
		// Haulage only: resets the current scenario to its initial state, and destroys its cargo
		// object (looked up by name, then with "(Clone)") and the checker that CreateChecker
		// spawned.
		if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE )
		{
			Scenario scen = LevelHaulage[this.CurrentHaulageLevel].Scenarios[LevelHaulage[this.CurrentHaulageLevel].currentScenario];
			LevelHaulage[this.CurrentHaulageLevel].SetInitialState( LevelHaulage[this.CurrentHaulageLevel].currentScenario );
			string szallitmanyName;
			GameObject szallitmanyObj;
			if( scen.Szallitmany != null ){
				szallitmanyName = scen.sSzallitmany;
				szallitmanyObj = GameObject.Find( szallitmanyName );
				if( szallitmanyObj ){
					GameObject.Destroy( szallitmanyObj  );
				}else{
					szallitmanyName = scen.sSzallitmany + "(Clone)";
					szallitmanyObj = GameObject.Find( szallitmanyName );
					if( szallitmanyObj ){
						GameObject.Destroy( szallitmanyObj  );
					}
				}
			}
			
			GameObject go = GameObject.Find("checker(Clone)");
			if(go)
			{
				GameObject.Destroy(go);
			}
		}
	}

	public void RestartLevel()
	{
		// The car is re-initialised before Restart, which then aims the camera at the new body.
		// Haulage scenario objects are cleared before the level descriptor restarts, and the timer
		// and cargo checks start again from zero.
		if( pcarSc != null )
		{
			pcarSc.InitPlayerCar( SelectedCar );
		}
		
		Restart();
		
		//restart logic
		if( GameMode == GAME_MODE_PLAY_LEVEL_HAULAGE ){
			DeleteScenarioObjects();
			LevelHaulage[this.CurrentHaulageLevel].RestartLevel( this );
		}
		
		bEnableTimer = true;
		this.restSeconds = 0.0f;
		bEnableCheckCargo = true;
	}
	
	public void CameraMoveUp(CarControll cControll)
	{
		// Works only while bJoined is false. It raises the camera to a near-overhead view
		// (distance 2, height 20) without changing its target. On the first level, tutorial page 1
		// advances to 2.
		if( !bJoined )
		{
			CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			cameraAttch.distance = 2.0f;
			cameraAttch.height = 20;
			cameraAttch.SetOffsets();
			
			if( this.CurrentHaulageLevel == 0 && tutorialPage == 1)
				this.tutorialPage = 2;
		}
	}
	public void CameraMoveDown(CarControll cControll)
	{
		// Restores the default follow view of the car body, but only while nothing is coupled or
		// cooling down.
		if( !bJoined )
		{
			CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			cameraAttch.target = pcarSc.carObj.transform; 
			cameraAttch.distance = 10;
			cameraAttch.height = 8;
			cameraAttch.SetOffsets();
		}
	}
	
	public void CameraMoveUp2()
	{
		
		// Same as CameraMoveUp, without the CarControll argument.
		if( !bJoined )
		{
			CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			cameraAttch.distance = 2.0f;
			cameraAttch.height = 20;
			cameraAttch.SetOffsets();

			if( this.CurrentHaulageLevel == 0 && tutorialPage == 1)
				this.tutorialPage = 2;
		}
		
	}
	public void CameraMoveDown2()
	{
		if( !bJoined )
		{
			CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			cameraAttch.target = pcarSc.carObj.transform; 
			cameraAttch.distance = 10;
			cameraAttch.height = 8;
			cameraAttch.SetOffsets();
		}
	}
	
	public void InitNewCar(int car)
	{
		// Does nothing before the PlayerCar script is found; otherwise builds the chosen car and
		// restores the default camera.
		if( pcarSc == null )
			return;
		pcarSc.InitPlayerCar(car);
		
		CameraAttacher cameraAttch = mainCam.GetComponent<CameraAttacher>();
			
		cameraAttch.target = pcarSc.carObj.transform; 
		cameraAttch.distance = 10;
		cameraAttch.height = 8;
		cameraAttch.SetOffsets();
	}

	public void TriggerEnterCamColl(Collider other) {
	}
	public void TriggerExitCamColl(Collider other) {
	}
	
	public void WriteDebug(string tag, string message) {
		TSLogger.DEBUG( tag, message );
	}
	
	/// <summary>
	/// Each CheckGameMode case sets this: off for the splash screen, the main menu and haulage
	/// play, and on for every other state.
	/// </summary>
	public bool enableBanner = true;
	/// <summary>
	/// Saved and loaded with the other settings in files of version 1.10 or later.
	/// </summary>
	public float LowPassKernelWidthInSeconds = 1.0f;
	public	float dDeviceOrientetion = 1;
	public AdMobAdPlacement placement = AdMobAdPlacement.HOME;
	
	public void EnableBacgroundEffect(bool enable) {
		// Plays or stops the main camera's AudioSource. setSoundValue sets that source's volume
		// from SoundFxValue.
		AudioSource audioSource = mainCam.GetComponent<AudioSource>();
		if( !enable )
		{
			audioSource.Stop();
		}else{
			audioSource.Play();
		}
	}
	
	public void InitializeExternalPlugins()
	{
		// Starts the analytics session; OnApplicationPause ends it on pause and starts it again
		// later.
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
    }
	// admob banners
	void createBanner()
	{
		AssemblyCSharp.TSLogger.DEBUG ( TAG, "createBanner" );
		// Requests a banner at the placement held in the placement field.
		AdMobAndroid.createBanner( AdMobAndroidAd.BANNER, placement );
	}

	public void TapJoyUpdate()
	{	HandleFeaturedAps();
		// Runs every frame from Update, after HandleFeaturedAps. Once coins have been bought it
		// sets IsGetPlayerCoinsCalled and returns. Otherwise it logs and sets the same flag on
		// every frame while IsGetPlayerCoinsUpdated stays false.
		if (bCoinBuyed ) {
			if (!IsGetPlayerCoinsCalled) {
				IsGetPlayerCoinsCalled = true;				
			}
			return;
		}
		if (!IsGetPlayerCoinsUpdated) {
			TSLogger.DEBUG(TAG, "GetPlayerTapPointsTotal() called");
			IsGetPlayerCoinsCalled = true;
		}
	}

	void OnEnable()
    {
		// Subscribes the GameCircle and billing handlers. OnDisable removes the same set, so
		// enabling and disabling stay balanced.
		TSLogger.DEBUG ( TAG, "GameMainExt::OnEnable()" );
		OnEnableAmazon();
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
    }

	void OnDisable()
    {
		TSLogger.DEBUG ( TAG, "GameMainExt::OnDisable()" );
		OnDisableAmazon();
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
    }
	
	public void AddTapJoyValueToDictionary(string key, string val)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "AddTapJoyValueToDictionary('" + key + "','" + val+ "')");
		// Creates the map on first use; a repeated key replaces the earlier value.
		if (mTapJoyData == null) {
			mTapJoyData = new Dictionary<string, string>();
		}
		if (mTapJoyData.ContainsKey(key))
		{
			mTapJoyData[key] = val;
		}
		else
		{
			mTapJoyData.Add(key, val);
		}
	}

	public void AddIABValueToDictionary(string name, string key, string val)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "AddIABValueToDictionary(" + name + "," + key + "," + val + ")"); 
	    // Stores a product key and value under a display name. Dictionary.Add throws
	    // ArgumentException if that name was added before.
	    IABStruct struc = new IABStruct();
		struc._key = key;
		struc._val = val;
		if (mIABData == null)
		{
			mIABData = new Dictionary<string, IABStruct>();
		}
		mIABData.Add(name, struc);
	}
	
	public void PurchaseProduct(string productID)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "PurchaseProduct(" + productID + ")");
		// Sends a purchase only after billingSupportedEvent has reported support; otherwise it
		// just logs.
		if (IsBillingSupported)
		{
			IABAndroid.purchaseProduct(productID);
		}
		else
		{
			AssemblyCSharp.TSLogger.DEBUG(TAG, "billing not Supported");
		}
	}
	
	void billingSupportedEvent( bool isSupported )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "billingSupportedEvent( " + (!isSupported ? "false" : "true") + " )");
		// Sets the flag that PurchaseProduct checks; it stays false until this event arrives.
		IsBillingSupported = isSupported;
	}
	
	void purchaseSignatureVerifiedEvent( string signedData, string signature )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "purchaseSignatureVerifiedEvent. signedData: " +  signedData + ", signature: " + signature);
	}
	
	public void DisplayIABData(string id)
	{
			// Buys the product key stored under the given name, and an unknown name does nothing.
			// mIABData is created by AddIABValueToDictionary, so that method must have run first.
			if( mIABData.ContainsKey(id) )
			{
				IABAndroid.purchaseProduct( mIABData[id]._key );
			}		
	}
	
	public void BuyUnlimitedFuel()
	{
		// Requests a fixed product id directly, without the IsBillingSupported check that
		// PurchaseProduct makes. purchaseSucceededEvent sets bFuelUnlimited when that id comes
		// back.
		IABAndroid.purchaseProduct( "farm_unlimited_fuel" );
	}
	
	void purchaseSucceededEvent( string productId )
	{
			// Uses the first IAB entry whose key equals the product id, and its value must parse
			// as a whole coin amount. For example, a value of 5000 awards 5000 coins and reports
			// "5" to analytics (integer division by 1000), while a non-numeric value awards
			// nothing. A coin purchase also sets bCoinBuyed and removes the banner. This loop
			// needs mIABData to exist.
			AssemblyCSharp.TSLogger.DEBUG(TAG, "purchaseSucceededEvent: " + productId );		
			
			foreach(var data in mIABData)
            {
				if (data.Value._key == productId)
				{
					int iAmount = 0;
					if( int.TryParse(data.Value._val, out iAmount ))
					{
						string strCoins = string.Format("{0}", iAmount/1000);
						Dictionary<string,string> parameters = new Dictionary<string, string>();
						parameters.Add("Coin", strCoins );
						FlurryAndroid.logEvent("coinshop_coins_purchased", parameters );
						
						AwardTapPoints( iAmount );	
						
						bCoinBuyed = true;
						RemoveBannerAd();
					}
					
					break;
				}
				
			}
			// The unlimited-fuel product is checked separately, whether or not it appears in
			// mIABData.
			if (productId == "farm_unlimited_fuel") {
				bFuelUnlimited = true;
			}
	}
	
	void purchaseCancelledEvent( string productId )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "purchaseCancelledEvent: " + productId );
	}	

	void purchaseRefundedEvent( string productId )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "purchaseRefundedEvent: " + productId );
	}
	
	void purchaseFailedEvent( string productId )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "purchaseFailedEvent: " + productId );
	}
	
	void transactionsRestoredEvent()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "transactionsRestoredEvent" );
	}
	
	void transactionRestoreFailedEvent( string error )
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "transactionRestoreFailedEvent: " + error );
	}
	
	void failedToReceiveAdEvent( String error )
	{
		AssemblyCSharp.TSLogger.INFO(TAG, "failedToReceiveAdEvent called:" + error);
		// A failed banner request still counts as displayed, but not as destroyable, so
		// RemoveBannerAd will not call hideBanner for it.
		IsBannerDisplayed = true;
		IsGetBannerAdCalled = false;		
		IsBannerDestroyable = false;
	}
	
	
	void receivedAdEvent()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "receivedAdEvent");
		// A received banner is marked destroyable, which lets RemoveBannerAd hide it.
		IsBannerDisplayed = true;
		IsGetBannerAdCalled = false;
		IsBannerDestroyable = true;
	}
	
	public void RemoveBannerAd() {
		AssemblyCSharp.TSLogger.INFO(TAG, "RemoveBannerAd called | IsBannerDestroyable: " + IsBannerDestroyable );
		// Hides the banner only if one was received; both flags are cleared either way.
		if ( IsBannerDestroyable )
		{
			AdMobAndroid.hideBanner(true);
		}
		IsBannerDisplayed = false;
		IsBannerDestroyable = false;
	}
	
	public void SpendTapPoints(int amount) {
		
		AssemblyCSharp.TSLogger.DEBUG(TAG, "SpendTapPoints(" + amount + ")");
		// There is no lower bound here: spending 6000 from a balance of 5000 leaves -1000.
		CoinNum -= amount;
	}
	
	public void AwardTapPoints(int amount) {
		AssemblyCSharp.TSLogger.DEBUG(TAG, "AwardTapPoints(" + amount + ")");
		// Adds coins with no upper bound; purchaseSucceededEvent calls it with the parsed product
		// amount.
		CoinNum += amount;
	}
	
	public void LoadFeaturedApp() {
	}
	
	public void ShowFeaturedApp() {
	}
	
	public void ShowOffers() {
	}
	
	public void GetPlayerTapPointsTotal() {
	}
	
	private static FileInfo GetPlayerDataFileInfo()
	{
		// Builds the save-file path under Application.persistentDataPath and creates the folder
		// first if needed. A folder error is only logged and the FileInfo is still returned, so a
		// later open fails inside the try block of Load or Save.
		string path = Application.persistentDataPath;
		
		try {
			DirectoryInfo existFolder = new DirectoryInfo(path);
			if (existFolder.Exists == false)
			{
				existFolder.Create();
			}
		}
		catch (Exception exc)
		{
			TSLogger.ERROR("PlayerInfoStruct", exc.Message);
		}
		
		string fullPath = Path.Combine( path, "FarmDriver.dat" );
		// Backslashes are turned into forward slashes so the path uses one separator style on
		// every platform.
		fullPath = fullPath.Replace("\\", "/");
		
		TSLogger.INFO("PlayerInfo", fullPath);
		
		FileInfo fileInfo = new FileInfo(fullPath);
		TSLogger.INFO("PlayerInfo", fileInfo.FullName);
		
		return fileInfo;
	}
}
