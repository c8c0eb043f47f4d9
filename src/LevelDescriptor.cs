/*
 * Runs a level as an ordered list of Scenario records and tracks its turns, lost cargo and star
 * rewards. Each scenario stores object names, and LevelDescriptor resolves them to scene objects
 * with GameObject.Find, trying the bare name first and then the name with "(Clone)" appended.
 * InitScenario and ResetTurn place the active potkocsi at the start location, create its cargo
 * through GameMain and move the Checker onto the end location. NexTurnNoInit counts a finished
 * turn, and NextTurn then either moves to the next scenario, replays the current one or ends the
 * level. FlashRect is meant to be called repeatedly to fade the start and end markers while their
 * flash flags are set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Plain data record. The string fields are filled by AddScenario, and the GameObject fields are
/// filled later by lookups in LevelDescriptor.
/// </summary>
public class Scenario
{
	//needed objects
	public GameObject startLoc;
	public GameObject endLoc;
	public GameObject potkocsi;
	public GameObject Szallitmany;
	public GameObject Checker;
	
	//helper variable
	public int turnNumber;
	/// <summary>
	/// Counts the turns completed in this scenario against turnNumber. ResetScenarios sets it back
	/// to 0.
	/// </summary>
	public int finishedTurn;
	
	public string sStartLoc;
	public string sEndLoc;
	public string sPotkocsi;
	public string sSzallitmany;
	public string sChecker;
	/// <summary>
	/// CheckCargoInTheCar compares this exact count against the cargo objects it finds.
	/// </summary>
	public int iMaxCargoNum;
	public string sActual_cargo_start;
	public string sActual_cargo_end;
	public string sActual_cargo;
	/// <summary>
	/// Becomes true on the first AddRakomany for non-liquid cargo, so the cargo is snapped onto the
	/// vehicle only once until ResetScenarios clears it.
	/// </summary>
	public bool bFirstJoin;
	
}

public class LevelDescriptor
{
	public bool bSelected;
	public bool bOldSelectedSate;
	private int iLevelNum;
	public int iStarNum;
	public bool bUnlocked;
	private DateTime timeValue;
	public string sLevelDesc;
	private int iLevelNeedTractor;
	private int SceneNum;
	
	/// <summary>
	/// Order is play order and currentScenario indexes it. Most methods index this list without a
	/// bounds check, so currentScenario must stay below Count.
	/// </summary>
	public List<Scenario> Scenarios;

	//textures
	Texture endTexture;
	Texture startTexture;

	public List<string> potkocsiNames;
	/// <summary>
	/// Parallel to potkocsiNames: entry i holds the scene object found for name i, or null if none
	/// was found when StorePotkocsi ran.
	/// </summary>
	public List<GameObject> potkocsik;	
	public int currentScenario;
	
	
	private DateTime revTime1star;
	private DateTime revTime2star;
	private DateTime revTime3star;
	
	private int revCar1star;
	private int revCar2star;
	private int revCar3star;
	
	public int actRevardType; //0=time, 1=car
	
	/// <summary>
	/// AddScenario adds each scenario's turn count to both MaxTurn and MaxCargoInLevel, so the two
	/// stay equal. For example, scenarios of 2 and 3 turns give 5 for each.
	/// </summary>
	public int MaxTurn;
	public int FinishedTurn;
	public int MaxCargoInLevel;
	public int LostCargoInLevel;
	public int reward_fully_coins;
	public int reward_coins;
	public float maxtime;
	
	bool bEnableFlashStartRect;
	bool bEnableFlashEndRect;
	/// <summary>
	/// cAlpha drives the start marker and cAlpha1 the end marker, while the single bAlphaUp
	/// direction flag is shared by both.
	/// </summary>
	float cAlpha=1.0f;
	float cAlpha1=1.0f;
	bool bAlphaUp;
	
	/// <summary>
	/// StorePotkocsi runs here, so the listed vehicle objects must already be in the scene when
	/// this object is built. Otherwise their entries in potkocsik are null.
	/// </summary>
	public LevelDescriptor()
	{
		Scenarios = new List<Scenario>();
		
		endTexture = (Texture)Resources.Load("level/Textures/target_to");
		startTexture = (Texture)Resources.Load("level/Textures/target_from");
		
		potkocsiNames= new List<string>();
		potkocsik = new List<GameObject>();
		
		potkocsiNames.Add("Ut01");
		potkocsiNames.Add("Ut02");
		potkocsiNames.Add("Ut03");
		potkocsiNames.Add("Ut04");
		potkocsiNames.Add("Ut05");
		potkocsiNames.Add("Ut06_gas");
		potkocsiNames.Add("Ut06_milk");
		potkocsiNames.Add("Ut06_water");
		
		StorePotkocsi();
	}
	
	public void Init(bool selected, int levelNum, int starNum, bool Unlocked, int LevelNeedTractor)
	{
		bSelected = selected;
		iLevelNum = levelNum;
		iStarNum = starNum;
		bUnlocked = Unlocked;
		iLevelNeedTractor = LevelNeedTractor;
		// Copies the selection state so the previous value can be compared with a later one.
		bOldSelectedSate = selected;
	}
	
	public void InitRewardsTime(DateTime rev1, DateTime rev2, DateTime rev3)
	{
		revTime1star = rev1;
		revTime2star = rev2;
		revTime3star = rev3;
		actRevardType = 0;		//time
	}
	
	public void InitRewardsCar(int rev1, int rev2, int rev3)
	{
		revCar1star = rev1;
		revCar2star = rev2;
		revCar3star = rev3;
		actRevardType = 1;		//car
	}
	
	/// <summary>
	/// Checks the thresholds from best to worst, and an earlier or equal time wins. With 3-, 2- and
	/// 1-star limits of 1:00, 2:00 and 3:00, a time of 1:30 misses the 3-star limit and returns 2.
	/// The thresholds need to be ascending for the result to make sense.
	/// </summary>
	public int GetRewardStarsNumInTime(DateTime time)
	{
		if(time.CompareTo(revTime3star) <= 0)
		{
			return 3;
		}
		
		if(time.CompareTo(revTime2star) <= 0)
		{
			return 2;
		}
		
		if(time.CompareTo(revTime1star) <= 0)
		{
			return 1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// A higher count is better here. With 1-, 2- and 3-star thresholds of 5, 10 and 15, a value of
	/// 12 fails the 3-star test and returns 2.
	/// </summary>
	public int GetRewardStarsNumInCar(int cars)
	{
		if(revCar3star <= cars)
		{
			return 3;
		}
		
		if(revCar2star <= cars)
		{
			return 2;
		}
		
		if(revCar1star <= cars)
		{
			return 1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Applies only to cargo other than Water, Gas and Milk. The first call moves the cargo onto tr
	/// with a local offset of -0.5 x and +1 y. Every call then stops all "szalitmany"-tagged bodies
	/// and wakes them.
	/// </summary>
	public void AddRakomany(Transform tr)
	{
		Scenario actual = Scenarios[currentScenario];
			
		// Water, Gas and Milk have no separate cargo object. The same three-way test recurs
		// throughout the class to skip cargo handling.
		if(actual.sSzallitmany != "Water" && actual.sSzallitmany != "Gas" && actual.sSzallitmany != "Milk")
		{
			if(!actual.bFirstJoin) {
				
				actual.Szallitmany.transform.position = tr.position;
				actual.Szallitmany.transform.rotation = tr.rotation;
				actual.Szallitmany.transform.Translate(-0.5f,1f,0f);
				
				actual.bFirstJoin = true;	
			}
					
			GameObject []cargoObjects = GameObject.FindGameObjectsWithTag("szalitmany");
			
			foreach(GameObject cargoObj in cargoObjects) {
				cargoObj.rigidbody.AddForce(0,0,0);
				cargoObj.rigidbody.angularVelocity = new Vector3(0,0,0);
				cargoObj.rigidbody.velocity = new Vector3(0,0,0);
				cargoObj.rigidbody.WakeUp();	
			}	
		}
	}
	
	/// <summary>
	/// Appends a scenario with all runtime objects still unset. InitScenario must run for it before
	/// the play methods use it.
	/// </summary>
	public void AddScenario(string sStarLoc, string sEndLoc, string sPCar, string sSzallitmany, 
				int turn,int maxCargo, string ActSt, string ActEnd, string ActSzall)
	{
		Scenario newScenario = new Scenario();
		
		newScenario.sStartLoc = 			sStarLoc;
		newScenario.sEndLoc = 				sEndLoc;
		newScenario.sSzallitmany = 			sSzallitmany;
		newScenario.sPotkocsi = 			sPCar;
		newScenario.turnNumber = 			turn;
		newScenario.sActual_cargo = 		ActSzall;
		newScenario.sActual_cargo_start = 	ActSt;
		newScenario.sActual_cargo_end = 	ActEnd;
		newScenario.iMaxCargoNum = 			maxCargo;
		newScenario.bFirstJoin = 			false;
		
		
		newScenario.finishedTurn = 0;
		
		Scenarios.Add(newScenario);
		
		MaxTurn += turn;
		MaxCargoInLevel += turn;
	}
	
	/// <summary>
	/// Ignored for liquid cargo, so Szallitmany keeps its previous value in that case.
	/// </summary>
	public void AddCargoToScenario(GameObject obj)
	{
		Scenario act = Scenarios[currentScenario];
		
		if(act.sSzallitmany != "Water" && act.sSzallitmany != "Gas" && act.sSzallitmany != "Milk") {
			act.Szallitmany = obj;
		}
	}
	
	/// <summary>
	/// Activates every listed vehicle, whether it is found by its bare name or as a "(Clone)"
	/// instance.
	/// </summary>
	public void UnhideAllCar()
	{
		for (int i=0; i< potkocsiNames.Count; i++)
		{
			GameObject g = GameObject.Find(potkocsiNames[i]);
			if(g == null)
			{
				g = GameObject.Find(potkocsiNames[i] + "(Clone)");
			}
			g.SetActiveRecursively(true);
		}

	}
			
	/// <summary>
	/// Appends to potkocsik, so each call adds another full set of entries after the existing ones.
	/// </summary>
	public void StorePotkocsi()
	{
		//store re usable potkocsi
		for (int i=0; i< potkocsiNames.Count; i++)
		{
			potkocsik.Add(GameObject.Find(potkocsiNames[i]));
		}
	}
	
	/// <summary>
	/// Requires the named start and end locations and the "Player" object to exist in the scene.
	/// The loop then activates the scenario's vehicle and deactivates every other listed one.
	/// </summary>
	public void InitScenario(int num,GameMain gMain)
	{
		Scenario act = Scenarios[num];
		act.startLoc = GameObject.Find(act.sStartLoc);
		act.endLoc = GameObject.Find(act.sEndLoc);
		
		act.endLoc.renderer.material.mainTexture = endTexture;
		act.startLoc.renderer.material.mainTexture = endTexture;
		
		// Turns flashing back on and restarts both markers from fully opaque.
		bEnableFlashStartRect = true;
		bEnableFlashEndRect = true;
		cAlpha = 1.0f;
		cAlpha1 = 1.0f;
		
		// The Checker sits on the end location with its yaw negated. For example, an end marker at
		// 90° yaw gives the Checker -90°.
		act.Checker = gMain.Chechker;
		act.Checker.transform.position = act.endLoc.transform.position;
		Vector3 orr = act.endLoc.transform.rotation.eulerAngles;
		act.Checker.transform.rotation = 
									Quaternion.Euler(orr.x,-orr.y,orr.z);

		GameObject player = GameObject.Find("Player");
		player.SetActiveRecursively(true);

	
		
		
		for(int i=0; i<potkocsiNames.Count; i++) {
			
			if(potkocsiNames[i] == act.sPotkocsi) {
				
				act.potkocsi = GameObject.Find(act.sPotkocsi);
				if(act.potkocsi == null) {
					act.potkocsi = GameObject.Find(act.sPotkocsi + "(Clone)");
					// Stores the clone at the same index so later lookups in potkocsik find the
					// live instance.
					potkocsik[i] = act.potkocsi;
				}
				
				
				
				
				act.potkocsi.SetActiveRecursively(true);
			
				act.potkocsi.transform.position = act.startLoc.transform.position;
				act.potkocsi.transform.rotation = act.startLoc.transform.rotation;
				// Lifts the vehicle 1 unit along its local up axis after placing it on the start
				// marker.
				act.potkocsi.transform.Translate(0f,1f,0f);			
				// Hands the vehicle back to physics. UnJoin makes it kinematic again.
				act.potkocsi.rigidbody.isKinematic = false;
			
				if(act.sSzallitmany != "Water" && act.sSzallitmany != "Gas" && act.sSzallitmany != "Milk") {
					
					
					act.Szallitmany = gMain.CreateCargo(act.sSzallitmany);
						
					act.Szallitmany.transform.position = act.potkocsi.transform.position;
					act.Szallitmany.transform.rotation = act.startLoc.transform.rotation;
				
					// Per-cargo local offsets: Lucerna moves -0.5 x and +0.8 y, tragya moves +0.8
					// y, and other types keep the vehicle's position.
					if(act.sSzallitmany == "Lucerna") {
							act.Szallitmany.transform.Translate(-0.5f,0.8f,0f);
					}
					
					if(act.sSzallitmany == "tragya") {
						act.Szallitmany.transform.Translate(0f,0.8f,0f);		
					}
				} else {
					// A null cargo makes CheckCargo and CheckCargoInTheCar return early, and makes
					// NextTurn skip DeleteCargo.
					act.Szallitmany = null;		
				}
			
			} else {
			
				//rejtsd el a többit
				
				GameObject temp = GameObject.Find(potkocsiNames[i]);
				if(temp == null) {
					temp = GameObject.Find(potkocsiNames[i] + "(Clone)");
				}
				temp.SetActiveRecursively(false);
				
			}
		}
	}
	
	/// <summary>
	/// Repeats the InitScenario setup for currentScenario but reuses act.Checker instead of taking
	/// it from GameMain. InitScenario must therefore have run for this scenario first. Unlike
	/// InitScenario, it does not write clones back into potkocsik.
	/// </summary>
	public void ResetTurn(GameMain gMain)
	{
		Scenario act = Scenarios[currentScenario];
		act.startLoc = GameObject.Find(act.sStartLoc);
		act.endLoc = GameObject.Find(act.sEndLoc);
		
		act.endLoc.renderer.material.mainTexture = endTexture;
		act.startLoc.renderer.material.mainTexture = endTexture;
		
		act.Checker.transform.position = act.endLoc.transform.position;
		
		bEnableFlashStartRect = true;
		bEnableFlashEndRect = true;
		cAlpha = 1.0f;
		cAlpha1 = 1.0f;

		Vector3 orr = act.endLoc.transform.rotation.eulerAngles;
		act.Checker.transform.rotation = Quaternion.Euler(orr.x,-orr.y,orr.z);

		GameObject player = GameObject.Find("Player");
		player.SetActiveRecursively(true);

		

		
		for(int i=0; i<potkocsiNames.Count; i++) {
			
			if(potkocsiNames[i] == act.sPotkocsi) {
				
				act.potkocsi = GameObject.Find(act.sPotkocsi);
				if(act.potkocsi == null) {
					act.potkocsi = GameObject.Find(act.sPotkocsi + "(Clone)");
				}
				
				act.potkocsi.SetActiveRecursively(true);
				
				act.potkocsi.transform.position = act.startLoc.transform.position;
				act.potkocsi.transform.rotation = act.startLoc.transform.rotation;
				act.potkocsi.transform.Translate(0f,1f,0f);
				act.potkocsi.rigidbody.isKinematic = false;
				
				if(act.sSzallitmany != "Water" && act.sSzallitmany != "Gas" && act.sSzallitmany != "Milk")  {
					
					act.Szallitmany = gMain.CreateCargo(act.sSzallitmany);
						
					act.Szallitmany.transform.position = act.potkocsi.transform.position;
					act.Szallitmany.transform.rotation = act.startLoc.transform.rotation;
				
					if(act.sSzallitmany == "Lucerna") {
							act.Szallitmany.transform.Translate(-0.5f,0.8f,0f);
					}
					
					if(act.sSzallitmany == "tragya") {
						act.Szallitmany.transform.Translate(0f,0.8f,0f);			
					}
				} else {
					
					act.Szallitmany = null;		
				}
			
			} else {
			
				//rejtsd el a többit
				
				GameObject temp = GameObject.Find(potkocsiNames[i]);
				if(temp == null) {
					temp = GameObject.Find(potkocsiNames[i] + "(Clone)");
				}
				temp.SetActiveRecursively(false);
				
			}
		}
	}
	
	/// <summary>
	/// Leaves the given vehicle at the given pose and makes it kinematic so physics no longer moves
	/// it. It becomes the current scenario's potkocsi.
	/// </summary>
	public GameObject UnJoin(Vector3 unJoinPos, Quaternion unJoinrot, GameObject ut)
	{
		Scenario act = Scenarios[currentScenario];
		act.potkocsi = ut;
				
		act.potkocsi.transform.position = unJoinPos;
		act.potkocsi.transform.rotation = unJoinrot;
		act.potkocsi.rigidbody.isKinematic = true;
		
		return act.potkocsi;
	}
	
	/// <summary>
	/// Only raises the star count and only to values below 4. With 2 stars stored, 3 is accepted,
	/// while 1 or 4 is ignored.
	/// </summary>
	public void SetStarNum(int Num)
	{
		if(Num<4 && iStarNum <Num)
		{
			iStarNum = Num;	
		}
	}
	
	public int GetStarNum()
	{
		return iStarNum;
	}
	
	public bool isSelected()
	{
		return bSelected;
	}
	
	public void SetSelectionState(bool Selected)
	{
		bSelected = Selected;
	}
	
	public int GetLevelNum()
	{
		return iLevelNum;	
	}

	public bool isUnlocked()
	{
		return bUnlocked;
	}
	
	public void SetUnlockState(bool unlock)
	{
		bUnlocked = unlock;
	}
	
	public int GetLevelNeedTractor()
	{
		return iLevelNeedTractor;
	}
	
	public void SetLevelNeedTractor(int tractorNum)
	{
		iLevelNeedTractor = tractorNum;
	}
	
	/// <summary>
	/// DateTime.Parse throws on text it cannot read, such as an empty or malformed string.
	/// </summary>
	public void SetTime(string time)
	{
		timeValue = DateTime.Parse(time);
	}
	
	public void SetLevelDesc(string desc)
	{
		sLevelDesc = desc;
	}
	
	/// <summary>
	/// Counts a finished turn but never advances currentScenario. When a non-final scenario is
	/// complete it re-initialises the same index, and NextTurn does the advancing later.
	/// </summary>
	public void NexTurnNoInit(GameMain gMain)
	{
		int actuals = Scenarios.Count;
		
		Scenario act = Scenarios[currentScenario];
		FinishedTurn++;
		act.finishedTurn++;
		
		if(act.finishedTurn == act.turnNumber) {
			// True while more scenarios follow. With 3 scenarios, index 1 gives 2 > 1 and
			// continues, while index 2 gives 2 > 2 and ends the level.
			if(actuals-1 > currentScenario) {
				gMain.DeleteScenarioObjects();
				InitScenario(currentScenario, gMain);	//HELYBEN VAGYUNK HA MEGJATSZUK
				gMain.bShowTurnFinishedWindow = true;
				gMain.ShowIngameMenu(false);
			}
			else {
				// Keeps the remaining seconds at the moment the level is completed.
				maxtime = (float)gMain.restSeconds;
				EnableChecker(true);
				gMain.ShowIngameMenu(false);
				gMain.DeleteScenarioObjects();
				gMain.LevelFinished();
				
				
			}
		} else {
			
			gMain.bShowTurnFinishedWindow = true;
			gMain.ShowIngameMenu(false);					
		}
	}
	
	/// <summary>
	/// Relies on finishedTurn already having been raised by NexTurnNoInit. A completed scenario
	/// moves to the next one or finishes the level, and an incomplete one deletes its cargo and
	/// replays through ResetTurn.
	/// </summary>
	public void NextTurn(GameMain gMain)
	{
		int actuals = Scenarios.Count;
		
		Scenario act = Scenarios[currentScenario];
		
		if(act.finishedTurn == act.turnNumber) {
			if(actuals-1 > currentScenario) {
				gMain.DeleteScenarioObjects();
				currentScenario++;
				InitScenario(currentScenario, gMain);
			}
			else {
				maxtime = (float)gMain.restSeconds;				
				gMain.DeleteScenarioObjects();
				gMain.LevelFinished();					
			}
		} else {
			
			if(act.Szallitmany != null) {
				gMain.DeleteCargo(act.Szallitmany);
			}
			ResetTurn(gMain);					
		}
	}
	
	/// <summary>
	/// The argument is passed straight to SetActiveRecursively, so true makes the Checker active.
	/// </summary>
	public void EnableChecker(bool hide)
	{
		Scenario act = Scenarios[currentScenario];		
		
		act.Checker.SetActiveRecursively(hide);
		
	}
	
	/// <summary>
	/// Adds at most one to LostCargoInLevel per call, no matter how many tagged objects are more
	/// than 5 units from the vehicle. If the vehicle reference is null, it looks for a "_b(Clone)"
	/// instance instead.
	/// </summary>
	public void CheckCargo(GameMain gMain) {
	
		Scenario act = Scenarios[currentScenario];
		GameObject pot = act.potkocsi;

		if(pot == null) {
			pot = GameObject.Find(act.sPotkocsi + "_b(Clone)");
			
			if(pot == null)
				return;
		}
		
		if(act.Szallitmany == null) {
			return;
		}
		
		Vector3 Ppos = pot.transform.position;
		
		bool bOk = true;
		
		GameObject []  cargoObjects = 
				GameObject.FindGameObjectsWithTag("szalitmany");
			
		foreach(GameObject cargoObj in cargoObjects) {
			
			Vector3 cargoPos = cargoObj.rigidbody.transform.position;
			
			Vector3 distVec = cargoPos - Ppos;
			float dist = distVec.magnitude;
			
			if(dist > 5) {
				bOk = false;	
			} 
		}
		
		if(!bOk) {
			LostCargoInLevel++;
		}
	}
	
	/// <summary>
	/// Counts tagged objects more than 10 units from the vehicle and requires that count to equal
	/// iMaxCargoNum exactly. With iMaxCargoNum 2, two such objects return true, while one or three
	/// return false.
	/// </summary>
	public bool CheckCargoInTheCar(GameMain gMain)
	{
		Scenario act = Scenarios[currentScenario];
		GameObject pot = act.potkocsi;

		if(pot == null) {
			pot = GameObject.Find(act.sPotkocsi + "_b(Clone)");
			
			if(pot == null)
				return false;
		}
		
		if(act.Szallitmany == null) {
			return false;
		}
		
		Vector3 Ppos = pot.transform.position;
		
		int waitingActNum = act.iMaxCargoNum;	//nezd meg a mennyi kell van e olyan
		int carOk = 0;
		
		GameObject []  cargoObjects = 
				GameObject.FindGameObjectsWithTag("szalitmany");
			
		foreach(GameObject cargoObj in cargoObjects) {

			Vector3 cargoPos = cargoObj.rigidbody.transform.position;
			
			Vector3 distVec = cargoPos - Ppos;
			float dist = distVec.magnitude;
			
			if(dist > 10) {
				carOk++;	
			} 
		}
		
		if(carOk == waitingActNum) {
			return true;
		}
			
		return false;
	}
	
	/// <summary>
	/// Clears progress but keeps each scenario's resolved objects.
	/// </summary>
	public void ResetScenarios()
	{
		int num = Scenarios.Count;
		for(int i=0; i<num; i++)
		{
			Scenario s = Scenarios[i];
			s.finishedTurn = 0;
			
			s.bFirstJoin = false;
		}
	}
	
	/// <summary>
	/// ResetScenarios must run before InitScenario so the first scenario starts with zero finished
	/// turns.
	/// </summary>
	public void RestartLevel(GameMain gMain)
	{
		ResetScenarios();
		FinishedTurn = 0;
		LostCargoInLevel = 0;
		currentScenario = 0;
		InitScenario(currentScenario,gMain);
	}
	
	/// <summary>
	/// Parks the vehicle on the start marker and deactivates it. Both markers switch to
	/// startTexture, and with flashing turned off FlashRect keeps them fully opaque.
	/// </summary>
	public void  SetInitialState(int num)
	{
		Scenario act = Scenarios[num];
		act.startLoc = GameObject.Find(act.sStartLoc);
		act.endLoc = GameObject.Find(act.sEndLoc);
		// Relies on Unity's object-to-bool conversion, which treats a missing or destroyed object
		// as false.
		if (act.startLoc && act.potkocsi)
		{
			act.potkocsi.transform.position = act.startLoc.transform.position;
			act.potkocsi.transform.rotation = act.startLoc.transform.rotation;
			act.potkocsi.transform.Translate(0f,1f,0f);
			act.potkocsi.SetActiveRecursively(false);
		}
		
		if (act.endLoc)
		{
			act.endLoc.renderer.material.mainTexture = startTexture;
			act.startLoc.renderer.material.mainTexture = startTexture;
			
			bEnableFlashStartRect = false;
			bEnableFlashEndRect = false;
		}
	}
	
	/// <summary>
	/// Stops only the start marker from flashing. The end marker keeps its current state.
	/// </summary>
	public void SetStartLocRed()
	{
		Scenario act = Scenarios[currentScenario];		
		act.startLoc = GameObject.Find(act.sStartLoc);		
		if (act.startLoc)
		{
			act.startLoc.renderer.material.mainTexture = startTexture;

			bEnableFlashStartRect = false;
		}
		
	}
	/// <summary>
	/// Repeats only the Checker placement from InitScenario and leaves the vehicle and cargo alone.
	/// </summary>
	public void MoveChecker(GameMain gMain)
	{
		Scenario act = Scenarios[currentScenario];
		act.endLoc = GameObject.Find(act.sEndLoc);
		
		act.Checker = gMain.Chechker;
		act.Checker.transform.position = act.endLoc.transform.position;
		Vector3 orr = act.endLoc.transform.rotation.eulerAngles;
		act.Checker.transform.rotation = 
									Quaternion.Euler(orr.x,-orr.y,orr.z);
	}
	
	/// <summary>
	/// Returns the start location when isStart is false and the end location when it is true. It
	/// returns null if the chosen object is not in the scene.
	/// </summary>
	public GameObject GetTarget(bool isStart)
	{
		Scenario actScen = Scenarios[currentScenario];
		actScen.startLoc = GameObject.Find(actScen.sStartLoc);
		actScen.endLoc = GameObject.Find(actScen.sEndLoc);
		if(isStart == false) {
			if(actScen.startLoc) {
				return actScen.startLoc;
			}
		
		} else {
			if(actScen.endLoc)  {
				return actScen.endLoc;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Each call moves a flashing marker's alpha by 0.1, writing the value from before the step.
	/// Starting at 1.0 and falling, the alpha goes below 0 after 11 calls, is clamped to 0, and the
	/// shared bAlphaUp then reverses direction for both markers.
	/// </summary>
	public void FlashRect()
	{
		Scenario actScen = Scenarios[currentScenario];
		actScen.startLoc = GameObject.Find(actScen.sStartLoc);
		actScen.endLoc = GameObject.Find(actScen.sEndLoc);
		
		if(bEnableFlashStartRect)
		{
			if (actScen.startLoc)
			{
				Color	cl = actScen.startLoc.renderer.material.color;
				if(!bAlphaUp)
				{
					cl.a = cAlpha;
		
					cAlpha -= 0.1f;
					if(cAlpha < 0.0f)
					{
						cAlpha = 0.0f;
						bAlphaUp = true;
					}
				}
				else
				{
					cl.a = cAlpha;
		
					cAlpha += 0.1f;
					if(cAlpha > 1.0f)
					{
						cAlpha = 1.0f;
						bAlphaUp = false;		
					}
				}
				
				actScen.startLoc.renderer.material.color = cl;
			}
			
		}
		else
		{
			
			// A marker that is not flashing is held at full alpha.
			if(actScen.startLoc) {
				Color	cl = actScen.startLoc.renderer.material.color;
				cl.a = 1.0f;
				actScen.startLoc.renderer.material.color = cl;
			}
		}
		
		//------------------megerkeztel-------------------------
		if(bEnableFlashEndRect)
		{
			if (actScen.endLoc)
			{
				Color	cl = actScen.endLoc.renderer.material.color;
				if(!bAlphaUp)
				{
					cl.a = cAlpha1;
		
					cAlpha1 -= 0.1f;
					if(cAlpha1 < 0.0f)
					{
						cAlpha1 = 0.0f;
						bAlphaUp = true;
					}
				}
				else
				{
					cl.a = cAlpha1;
		
					cAlpha1 += 0.1f;
					if(cAlpha1 > 1.0f)
					{
						cAlpha1 = 1.0f;
						bAlphaUp = false;		
					}
				}
				
				actScen.endLoc.renderer.material.color = cl;
			}
			
		}
		else
		{
			
			if(actScen.endLoc) {			
				Color	cl = actScen.endLoc.renderer.material.color;
				cl.a = 1.0f;
				actScen.endLoc.renderer.material.color = cl;
			}
		}
		
		
	}
		
	
}
