/*
 * Spawns the chosen tractor prefab at this object's pose, reconnects or removes its trailer joint,
 * and forwards the driving inputs to the spawned car's CarControll. InitPlayerCar must run before
 * Reset, UnJoin or the input methods. UnJoin makes the car kinematic, and the next FixedUpdate
 * releases it with zero velocity. During play, FixedUpdate also writes the car's speed into the
 * on-screen speed text.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCar : MonoBehaviour
{
	private GameMain gMain;	
	public GameObject carObj;
	public GameObject Traktor;
	public GameObject Utanfuto;
	public Vector3  UtPos;
	/// <summary>
	/// Captured in InitPlayerCar, and restored by Reset.
	/// </summary>
	private Vector3 initialPos;
	private Quaternion initialRot;
	public int TraktorType;
	public GameObject JoinObject;
	public Vector3 HingeJointPos;
	public Vector3 HingeJointAxis;
	
	/// <summary>
	/// Index n maps to the prefab "prefabs/Traktor0(n+1)_join", so valid indexes run from 0 to 11.
	/// </summary>
	private List<string> traktors;
	
	/// <summary>
	/// Set by UnJoin and cleared by the next FixedUpdate, so the car stays kinematic for one
	/// physics step.
	/// </summary>
	public bool bsetKinematic;
	
	public Vector3 jLocalPos;
	public Quaternion jLocalRot;

	public float maxSpeed=42;
    public float minSpeed=-10;
	
	void Awake ()
	{
		// Needs a GameObject named "Player" that has a GameMain component.
		gMain = GameObject.Find ("Player").GetComponent<GameMain> ();
		traktors = new List<string> ();
		traktors.Add ("Traktor01_join");
		traktors.Add ("Traktor02_join");
		traktors.Add ("Traktor03_join");
		traktors.Add ("Traktor04_join");
		traktors.Add ("Traktor05_join");
		traktors.Add ("Traktor06_join");
		traktors.Add ("Traktor07_join");
		traktors.Add ("Traktor08_join");
		traktors.Add ("Traktor09_join");
		traktors.Add ("Traktor10_join");
		traktors.Add ("Traktor11_join");
		traktors.Add ("Traktor12_join");
	}
	
	
	public void AddJoin ()
	{
	
		// Hinges around the vertical axis, at a local point slightly above the car and 2.47 units
		// behind it.
		HingeJoint joint = carObj.AddComponent<HingeJoint> ();
		joint.axis = new Vector3 (0, 1, 0);	
		joint.anchor = new Vector3 (0, 0.1f, -2.47f);
		
	}
	
	public void InitPlayerCar (int car)
	{
		//Destroy the previous traktor
		if (carObj != null)
			Destroy (carObj);
		
		// The pose is taken before spawning so that Reset can put the car back here.
		initialPos = transform.position;
		initialRot = transform.rotation;
		
		// For example, car 2 loads "prefabs/Traktor03_join".
		carObj = (GameObject)Instantiate (Resources.Load ("prefabs/" + traktors [car], typeof(GameObject)), transform.position, Quaternion.identity);
		carObj.transform.rotation = initialRot;
		
		// Looked up by name after spawning, and this throws if no "TrJoin" object exists.
		JoinObject = GameObject.Find ("TrJoin");
		jLocalPos = JoinObject.transform.localPosition;
		jLocalRot = JoinObject.transform.localRotation;
		
		HingeJoint hj = carObj.GetComponent<HingeJoint> ();
		CarControll cc = carObj.GetComponent<CarControll> ();
		cc.Restart ();
		
		// Prefabs without a hinge get their joiner removed, while a hinge is linked to the car's
		// own rigidbody.
		if (hj == null) {
			cc.RemoveJoiner ();
		} else {			
			hj.connectedBody = carObj.rigidbody;
		}
		
		AudioSource aud = carObj.audio;
		// For example, a SoundFxValue of 75 gives a volume of 0.75.
		aud.volume = (float)(gMain.SoundFxValue) / 100.0f;
		
		minSpeed = -10.0f;

	}
	
	// Use this for initialization
	void Start ()
	{
	
		
	}

	public void OnTriggerEnter(Collider other){
		print("Playercar: "+other.name);
	}
	
	
	public void Reset ()
	{
		
		// Does nothing when no car has been spawned yet.
		if (carObj == null)
			return;
		
		
		carObj.transform.rotation = initialRot;
		carObj.transform.position = initialPos;
		
		HingeJoint hj	 = carObj.GetComponent<HingeJoint>();
		
		if(hj == null){
			CarControll cc = carObj.GetComponent<CarControll>();
			cc.RemoveJoiner();
		}else{			
			hj.connectedBody = carObj.rigidbody;
		}
		
		CarControll car = carObj.GetComponent<CarControll> ();		
		car.Restart ();
	}
	
	public void UnJoin(){
		
		// Makes the car kinematic here; FixedUpdate turns this off in the next step, after
		// clearing all motion.
		carObj.rigidbody.isKinematic = true;	
		bsetKinematic = true;
		HingeJoint hj	 = carObj.GetComponent<HingeJoint>();
		
		if (hj) {
			hj.connectedBody = carObj.rigidbody;
		}else{
			CarControll cc = carObj.GetComponent<CarControll>();
			cc.RemoveJoiner();
		}
		
	}
	
	
	// Called every physics step
	void FixedUpdate ()
	{
		if (carObj)
			if (bsetKinematic) {
				bsetKinematic = false;
				carObj.rigidbody.isKinematic = false;
				carObj.rigidbody.velocity = new Vector3 (0.0f, 0.0f, 0.0f); // Gravitytol valo vontatas... elfordulas miatt..
				carObj.rigidbody.angularVelocity = new Vector3 (0.0f, 0.0f, 0.0f);
				carObj.rigidbody.WakeUp ();
			}

	
		// Only the in-game state does any work, and the speed text is updated only while
		// bIngameMenuActive is set.
		switch (gMain.GameState) {
			case GameMain.GAME_STATE_GARAGE :
		break;
			case GameMain.GAME_STATE_INGAME :
				if (carObj) {
					CarControll cc = carObj.GetComponent<CarControll> ();
				
				if (gMain.bIngameMenuActive) {
					//GUI update
					GameObject MphourtextGUI = GameObject.Find ("MphourText");
					GUIText MphourGui = MphourtextGUI.GetComponent<GUIText> ();					
					
					
					if (MphourGui) {										
						// The absolute value shows reversing as a positive speed, and the cast
						// truncates, so -7.8 shows as 7.
						int iMph = (int)Mathf.Abs (cc.GetCurrSpeed ());

						
						// ********** set Speed-  master
						string sMph = string.Format ("{0} km/h", iMph);
						MphourGui.text = sMph;
					}
				}
			}
			break;
		
		}
	}
	
	/// <summary>
	/// This and the other input methods need carObj to exist.
	/// </summary>
	public void Brake ()
	{
		CarControll cc = carObj.GetComponent<CarControll> ();		
		cc.Brake ();
	}
	
	public void Gas ()
	{
		CarControll cc = carObj.GetComponent<CarControll> ();		
		cc.Gas ();
	}
	
	public void GoLeft ()
	{
		CarControll cc = carObj.GetComponent<CarControll> ();		
		cc.GoLeft ();
	}

	public void GoRight ()
	{
		CarControll cc = carObj.GetComponent<CarControll> ();		
		cc.GoRight ();
	}
}
