/*
 * Parses the game's XML asset once at startup and fills GameMain with tractor stats, game mode
 * texts, haulage and skill level settings, and two key/value tables. Start runs the parse before
 * GameMain's plugin setup and Load, and only then sets bGameStart. Level elements are matched to
 * GameMain's level arrays by their position in the document, so those arrays must already exist
 * and be large enough.
 */
using UnityEngine;
using System;
using System.Xml;

public class LoadXmlData : MonoBehaviour
{

	/// <summary>
	/// The XML text asset that LoadGameData parses.
	/// </summary>
	public TextAsset GameAsset;
	private GameMain gMain;


	// Use this for initialization
	void Start ()
	{
	// GameMain must be on this same GameObject, or the calls below throw.
	gMain = gameObject.GetComponent<GameMain> ();
	LoadGameData ();
	gMain.InitializeExternalPlugins ();
	gMain.Load ();	
	gMain.bGameStart = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void LoadGameData ()
	{
		XmlDocument xmlDoc = new XmlDocument ();
		// With no resolver, external DTDs and entities are not fetched.
		xmlDoc.XmlResolver = null;

		xmlDoc.LoadXml (GameAsset.text);
		
		// GetElementsByTagName finds matching elements at any depth, in document order.
		XmlNodeList TraktorsNode = xmlDoc.GetElementsByTagName ("Tractor"); 
		// Counts tractors so that only the first one gets the fixed starting fuel below.
		int i = 0;
		foreach (XmlNode xtrach in TraktorsNode) {
			
			// Get nodes properties 
			XmlNodeList elemList = xtrach.ChildNodes;
			
			TraktorAttribute ta = new TraktorAttribute ();
			
			// Children are matched by exact name and unknown ones are ignored; a missing element
			// leaves its field at null or 0, and non-numeric text makes Convert.ToInt32 throw.
			foreach (XmlNode xnode in elemList) {
				if (xnode.Name == "name")  //ertek atadas
					ta.sType = xnode.InnerText;
				if (xnode.Name == "price")  //ertek atadas
					ta.iPrice = Convert.ToInt32 (xnode.InnerText);
				if (xnode.Name == "speed")  //ertek atadas
					ta.iMaxSpeed = Convert.ToInt32 (xnode.InnerText);
				if (xnode.Name == "maxfuel")  //ertek atadas
					ta.iMaxFuel = Convert.ToInt32 (xnode.InnerText);
				if (xnode.Name == "power")  //ertek atadas
					ta.iMaxPower = Convert.ToInt32 (xnode.InnerText);
				if (xnode.Name == "fogyaszatas_alap")  //ertek atadas
					ta.ifogy_alap_per_perc = Convert.ToInt32 (xnode.InnerText);
				if (xnode.Name == "fogyaszatas_gaz")  //ertek atadas
					ta.ifogy_gaz_per_perc = Convert.ToInt32 (xnode.InnerText);
			}
			// For example, a first tractor with maxfuel 200 starts with 120 fuel, while a second
			// with maxfuel 150 starts with 150.
			if (i == 0)
					ta.SetFuelParams (120);
				else
			ta.resetFuelParams ();
			gMain.Traktors.Add (ta);
			i++;
		}
		
		//********** GameMode *************
		{
			// Names and descriptions go into two separate lists, so they stay aligned only if
			// every GameMode has both.
			XmlNodeList GameMode = xmlDoc.GetElementsByTagName ("GameMode"); 
			
			foreach (XmlNode xGameMode in GameMode) {
				
				// Get nodes properties 
				XmlNodeList elemList = xGameMode.ChildNodes;
				
				foreach (XmlNode xnode in elemList) {
					if (xnode.Name == "Name")  //ertek atadas
						gMain.GameModeNames.Add (xnode.InnerText);
					
					
					if (xnode.Name == "Description")  //ertek atadas
						gMain.ModeDescriptor.Add (xnode.InnerText);
				}
			}
		}
		//********** HAULAGE *************
		{
			XmlNodeList HaulageNode = xmlDoc.GetElementsByTagName ("HAULAGE"); 


			// The level index restarts at 0 for each HAULAGE element, and every child node,
			// comments included, moves it on by one.
			foreach (XmlNode xhaulage in HaulageNode) {
				
				// Get nodes properties 
				XmlNodeList elemList = xhaulage.ChildNodes;
				int levelCount = 0;
				foreach (XmlNode xnode in elemList) {
					XmlNodeList levels = xnode.ChildNodes;
					// Per-level defaults: reward mode 0 (time), zero times and counts, and no
					// reward values seen yet.
					int rewMode = 0;
					// A time-only string parses to the current date at that time, using the
					// current culture.
					DateTime rtp_A = DateTime.Parse ("00:00:00");
					DateTime rtp_B = DateTime.Parse ("00:00:00");
					DateTime rtp_C = DateTime.Parse ("00:00:00");
					
					int rce_A = 0;
					int rce_B = 0;
					int rce_C = 0;
					int cnt = 0;
					foreach (XmlNode xlevel in levels) {
						if (xlevel.Name == "Time")
							gMain.LevelHaulage [levelCount].SetTime (xlevel.InnerText);
						
						if (xlevel.Name == "Tractor")  //ertek atadas
							gMain.LevelHaulage [levelCount].SetLevelNeedTractor (Convert.ToInt32 (xlevel.InnerText));
						if (xlevel.Name == "description")
							gMain.LevelHaulage [levelCount].SetLevelDesc (xlevel.InnerText);
						
						
						// "Car" picks car-count rewards and any other text picks time rewards;
						// children are read in order, so reward elements placed before reward_mode
						// are read in time mode.
						if (xlevel.Name == "reward_mode")
							if (xlevel.InnerText == "Car")
								rewMode = 1;
							else
								rewMode = 0;
						
						// cnt counts reward values read. Once it reaches 3, init runs for the
						// third value and again for each later child while still in this mode; for
						// example Rew_1, Rew_2, Rew_3 give cnt 1, 2, 3, and a following
						// reward_per_coins repeats the call with the same values.
						if (rewMode == 0) {
							if (xlevel.Name == "Rew_1_star_time") {
								rtp_A = DateTime.Parse (xlevel.InnerText);
								cnt++;
								}
							if (xlevel.Name == "Rew_2_star_time") {
								rtp_B = DateTime.Parse (xlevel.InnerText);
								cnt++;
								}
							if (xlevel.Name == "Rew_3_star_time") {
								rtp_C = DateTime.Parse (xlevel.InnerText);
								cnt++;
								}
							if (cnt == 3)
								gMain.LevelHaulage [levelCount].InitRewardsTime (rtp_A, rtp_B, rtp_C);
						}
						
						if (rewMode == 1) {
							if (xlevel.Name == "Rew_1_star_car") {
								rce_A = Convert.ToInt32 (xlevel.InnerText);
								cnt++;
								}
							if (xlevel.Name == "Rew_2_star_car") {
								rce_B = Convert.ToInt32 (xlevel.InnerText);
								cnt++;
								}
							if (xlevel.Name == "Rew_3_star_car") {
								rce_C = Convert.ToInt32 (xlevel.InnerText);
								cnt++;
								}
							if (cnt == 3)
								gMain.LevelHaulage [levelCount].InitRewardsCar (rce_A, rce_B, rce_C);
						}
						
						if (xlevel.Name == "reward_per_coins_all") {
							gMain.LevelHaulage [levelCount].reward_fully_coins = Convert.ToInt32 (xlevel.InnerText);
						}
						if (xlevel.Name == "reward_per_coins") {
							gMain.LevelHaulage [levelCount].reward_coins = Convert.ToInt32 (xlevel.InnerText);
						}
						
						
						// Every Scene adds one scenario, so a level can hold several, in document
						// order; missing children stay empty or 0.
						if (xlevel.Name == "Scene") {
							string startLoc = string.Empty, endLoc = string.Empty, potkocsi = string.Empty, Szalitmany = string.Empty;
							int turn = 0;
							int maxCargoNum = 0;
							string Actual_cargo = string.Empty;
							string Actual_cargo_start = string.Empty;
							string Actual_cargo_end = string.Empty;
							XmlNodeList Scenes = xlevel.ChildNodes;
							foreach (XmlNode xscene in Scenes) {
								
								if (xscene.Name == "StartLoc") //ertek atadas
									startLoc = xscene.InnerText;
								if (xscene.Name == "EndLoc") //ertek atadas
									endLoc = xscene.InnerText;
								if (xscene.Name == "potkocsi") //ertek atadas
									potkocsi = xscene.InnerText;
								if (xscene.Name == "Szalitmany") //ertek atadas
									Szalitmany = xscene.InnerText;
								if (xscene.Name == "turn") //ertek atadas
									turn = Convert.ToInt32 (xscene.InnerText);
								if (xscene.Name == "MaxCargoNum") //ertek atadas
									maxCargoNum = Convert.ToInt32 (xscene.InnerText);
								if (xscene.Name == "Actual_cargo") //ertek atadas
									Actual_cargo = xscene.InnerText;
								if (xscene.Name == "Actual_cargo_start") //ertek atadas
									Actual_cargo_start = xscene.InnerText;
								if (xscene.Name == "Actual_cargo_end") //ertek atadas
									Actual_cargo_end = xscene.InnerText;
								
							}
							
							// The cargo start and end are passed before the cargo name, in a
							// different order from the one in which they are read.
							gMain.LevelHaulage [levelCount].AddScenario (startLoc, endLoc, potkocsi, Szalitmany, turn, maxCargoNum,
                                                                         Actual_cargo_start, Actual_cargo_end,
                                                                         Actual_cargo);
						}
					}
					
					levelCount++;
				}
				
			}
		}
		
		//********* SkillfullNode *********		
		{
			XmlNodeList SkillfullNode = xmlDoc.GetElementsByTagName ("SKILLFULL_ROUTES"); 
			foreach (XmlNode xSkillFull in SkillfullNode) {
				
				// Get nodes properties 
				XmlNodeList elemList = xSkillFull.ChildNodes;
				// Maps children onto LevelSkillFull by position in the same way, but reads only
				// Time and Tractor.
				int levelCount = 0;
				foreach (XmlNode xnode in elemList) {
					XmlNodeList levels = xnode.ChildNodes;
					
					foreach (XmlNode xlevel in levels) {
						if (xlevel.Name == "Time")
							gMain.LevelSkillFull [levelCount].SetTime (xlevel.InnerText);
						
						if (xlevel.Name == "Tractor")  //ertek atadas
							gMain.LevelSkillFull [levelCount].SetLevelNeedTractor (Convert.ToInt32 (xlevel.InnerText));
						
					}
					levelCount++;
				}
				
			}
		}

		//******* TapJoy ********************
	//write dictionary for all tackjoy params
		XmlNodeList TapJoyNode = xmlDoc.GetElementsByTagName("TapJoy");   
		foreach (XmlNode xchild in TapJoyNode)

		{
			// Both attributes must be present, because a missing one makes the indexer return null
			// and .Value throw.
			gMain.AddTapJoyValueToDictionary(xchild.Attributes["key"].Value, xchild.Attributes["value"].Value);
		}


	//write dictionary for all IAB params
	XmlNodeList IABNode = xmlDoc.GetElementsByTagName("InApp");   
	foreach (XmlNode xchild in IABNode)
		
	{
		// Each InApp element needs name, key and value attributes, and a missing one throws in the
		// same way.
		gMain.AddIABValueToDictionary(xchild.Attributes["name"].Value, xchild.Attributes["key"].Value, xchild.Attributes["value"].Value);
	}
	}
	

	
}
