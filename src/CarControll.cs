/*
 * Drives a wheel-collider vehicle once per frame. Update turns input into throttle and steering
 * through usePeadals, derives speed and engine RPM from the rear wheels, and picks a gear. It then
 * applies rear motor or brake torque and sets the front steer angle. Gas, Brake, GoLeft and
 * GoRight only raise flags that usePeadals reads and clears, while the keyboard axes or a
 * low-pass-filtered accelerometer feed the same steerButtons and speedButtons. CheckUtTav and the
 * trigger callbacks compare distances from the TrJoin object, and pause and resume freeze and
 * restore the rigidbody.
 */
using UnityEngine;

public class CarControll : MonoBehaviour 
{
	/// <summary>
	/// Only the back wheels get motor and brake torque; the front pair is used only for its steer
	/// angle.
	/// </summary>
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;

	/// <summary>
	/// Rear motor torque is EngineTorque / GearRatio[CurrentGear] * speedButtons; e.g. 200 with
	/// ratio 4 at full throttle gives 50 per wheel.
	/// </summary>
	public float EngineTorque = 200.0F;
	public float MaxEngineRPM = 1750.0F;
	public float MinEngineRPM = 200.0F;
	/// <summary>
	/// Negative reverse limit: when EngineRPM falls below it, Update zeroes the throttle for that
	/// frame.
	/// </summary>
	public float BackMaxEngineRPM = -500.0F;
	/// <summary>
	/// Must hold at least one entry, because Update indexes it with CurrentGear every frame.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear=0;
	/// <summary>
	/// Average rear-wheel rpm times the current gear ratio, recomputed in Update; its sign gives
	/// the rolling direction that usePeadals uses to choose brakes.
	/// </summary>
	public float EngineRPM;

	/// <summary>
	/// Applied to the rear wheels when the input opposes the current rolling direction.
	/// </summary>
	public float brakeTorque = 200.0F;

	/// <summary>
	/// Set by OnTriggerStay when a non-wall collider is within 1.2 of TrJoin, and read through
	/// GetCollider.
	/// </summary>
	private bool bVontatoCollide;
	private Collider otherCollider;
	
	private bool bPressedGasOrBreak;
	private bool bPressedGasOrBreakBill;
	/// <summary>
	/// One-pass flags set by Gas, Brake, GoLeft and GoRight and cleared at the end of usePeadals,
	/// so a held button must set them again every frame.
	/// </summary>
	private bool bGasPressed = false;
	private bool bBrakePressed = false;
	private bool bSteerLeft = false;
	private bool bSteerRight = false;
	private bool moveBack = false;
	/// <summary>
	/// Set by Restart; while true, Update holds the rear wheels with a huge brake torque and no
	/// motor torque until the body is at rest.
	/// </summary>
	private bool bBreak = false;

	/// <summary>
	/// The button paths clamp it to -1..1, and Update multiplies it into motor torque.
	/// </summary>
	public float speedButtons=0.0f;
	/// <summary>
	/// Front steer angle is 25 degrees times this value; the accelerometer path doesn't clamp it.
	/// </summary>
	public float steerButtons=0.0f;
	public float speed;

	public GameObject MessageReceiver;

	private GameObject trJoint;
	
	private bool bPause = false;
	
	/// <summary>
	/// Together with lastCloseObject, this makes CameraMoveDown go out only when the trailer that
	/// raised the camera moves away.
	/// </summary>
	public bool CameramoveUp = false;
	/// <summary>
	/// Captured by OnPauseGame and written back by OnResumeGame.
	/// </summary>
	private Vector3 saveVelocity;
	private Vector3 saveAngularVelocity;
	private bool bAwake;

	private GameMain gMain;

	private GameObject lastCloseObject;
	
	public Vector3 charJoinPos;
	private CharacterJoint chJoint;

	/// <summary>
	/// Adds a CharacterJoint to this object that connects to utanfuto's rigidbody and twists about
	/// the local up axis within ±70 degrees around angle; e.g. angle 10 gives limits -60 and 80.
	/// Each call adds another joint, and chJoint keeps only the newest one.
	/// </summary>
	public void CreateJoiner(float angle, GameObject utanfuto)
	{

		chJoint = gameObject.AddComponent<CharacterJoint>();

		chJoint.anchor = new Vector3(charJoinPos.x, charJoinPos.y, charJoinPos.z);	   
			
		chJoint.axis = new Vector3(0.0f, 1.0f, 0.0f);
		chJoint.swingAxis = new Vector3(1.0f, 0.0f, 0.0f);


		// Constraint the angular limits.
		SoftJointLimit l = new SoftJointLimit();
		l.limit = -70.0f + angle;
		
		SoftJointLimit h = new SoftJointLimit();
		h.limit = 70.0f + angle;
		chJoint.lowTwistLimit = l;
		chJoint.highTwistLimit = h;
		chJoint.connectedBody = utanfuto.rigidbody;
	}
	
	/// <summary>
	/// Destroys the joint from the latest CreateJoiner call, if there is one.
	/// </summary>
	public void RemoveJoiner()
	{
		if(chJoint)
			Destroy(chJoint);
	}

	/// <summary>
	/// Blend weight for each call of LowPassFilterAccelerometer; Start sets it, and usePeadals
	/// recomputes it on every accelerometer frame.
	/// </summary>
	private float LowPassFilterFactor;
	Vector3 lowPassValue = Vector3.zero;
	float AccelerometerUpdateInterval = 1.0f/60.0f;
	
	/// <summary>
	/// Exponential smoothing: each axis moves LowPassFilterFactor of the way toward the current
	/// reading. E.g. with factor 0.1, a stored 0 and a reading of 1 it gives 0.1, then 0.19.
	/// Mathf.Lerp clamps the factor to 0..1.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer()
	{
		lowPassValue.x = Mathf.Lerp(lowPassValue.x, Input.acceleration.x, LowPassFilterFactor);
		lowPassValue.y = Mathf.Lerp(lowPassValue.y, Input.acceleration.y, LowPassFilterFactor);
		lowPassValue.z = Mathf.Lerp(lowPassValue.z, Input.acceleration.z, LowPassFilterFactor);
		return lowPassValue;
	}

	void Start() 
	{
		// Moves the center of mass 0.5 down and 0.5 along local z from the body origin.
		rigidbody.centerOfMass = new Vector3(0, -0.5f, 0.5f);
		
		MessageReceiver = GameObject.Find("Player");
		
		trJoint = GameObject.Find("TrJoin");

		bAwake = true;
		
		// Requires a Player object that carries GameMain; the factor below divides by its kernel
		// width.
		gMain = GameObject.Find("Player").GetComponent<GameMain>();
		
		// E.g. a kernel width of 0.5 gives (1/60)/0.5, about 0.033.
		LowPassFilterFactor = AccelerometerUpdateInterval / gMain.LowPassKernelWidthInSeconds;
		// Seeding with the current reading keeps the filter from ramping up from zero.
		lowPassValue = Input.acceleration;
	}
	
	/// <summary>
	/// Clears motion and re-enables physics. Setting bBreak makes Update brake hard until the
	/// body's speed truncates to 0, and then release the brakes.
	/// </summary>
	public void Restart()
	{
		CurrentGear = 0;
		bBreak = true;
			
		CameramoveUp = false;

		rigidbody.isKinematic = false;
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);
		rigidbody.WakeUp();
	}
		
	/// <summary>
	/// Returns at once while GameMain shows fuel empty, which also leaves the button flags set for
	/// the next pass.
	/// </summary>
	void usePeadals()
	{			
		if(gMain.bShowFuelEmpty)
			return;

		if(!gMain.bEnableAccelerator)
		{			
			// A nonzero keyboard axis overrides button steering; otherwise each held button moves
			// steering 0.1 per frame, clamped to ±1.
			if(Input.GetAxis("Horizontal") != 0)
			{				
				steerButtons = Input.GetAxis("Horizontal");
			}
			else
			{				
				if(bSteerRight)
				{
					steerButtons+=0.1f;
					if(steerButtons > 1.0f)
						steerButtons = 1.0f;
				}
			
				if(bSteerLeft)
				{
					steerButtons-=0.1f;
					if(steerButtons < -1.0f)
						steerButtons = -1.0f;
				}
			}
						
			// With no steer button, steering returns toward 0 by 0.1 per frame and snaps to 0 once
			// within 0.1; e.g. 0.35 goes to 0.25, then 0.15, then 0. This also runs right after a
			// keyboard read, so an axis value of 1 becomes 0.9 that frame.
			if (bSteerLeft == false &&
				bSteerRight == false &&
				steerButtons != 0.0f)
			{	
				if(steerButtons > 0)
					steerButtons-=0.1f;				
				if(steerButtons < 0)				
					steerButtons+=0.1f;
					
				if(Mathf.Abs(steerButtons) <= 0.1)
					steerButtons = 0.0f;				
			}
		}
		else
		{
			// Divides by 1 minus the kernel width, unlike Start; e.g. a width of 0.2 gives
			// (1/60)/0.8, about 0.021.
			LowPassFilterFactor = AccelerometerUpdateInterval / (1.0f - gMain.LowPassKernelWidthInSeconds);
			Vector3 Accelerator = LowPassFilterAccelerometer();
			
			// The device orientation value sets the sign; the result is also written back to
			// GameMain.
			steerButtons = -gMain.dDeviceOrientetion*Accelerator.x;					
			gMain.AcceleratorValue = steerButtons;
		}
		
		// Without button pedals, the vertical axis sets the throttle directly. Input that opposes
		// the EngineRPM sign gets brakeTorque, zero input gets a light 60 drag, and anything else
		// releases the brakes.
		if (bBrakePressed == false &&
			bGasPressed == false)
		{
			speedButtons = Input.GetAxis("Vertical");
		
			if (speedButtons > 0.0f)
			{
				gMain.bGasPressed = true;
			}
			else
			{
				gMain.bGasPressed = false;
			}
	
			if (EngineRPM < 0.0f && speedButtons > 0.0f)
			{
				BackLeftWheel.brakeTorque = brakeTorque; 			
				BackRightWheel.brakeTorque = brakeTorque; 				
			}	
			else if (EngineRPM > 0.0f && speedButtons < 0.0f)
			{
				BackLeftWheel.brakeTorque = brakeTorque; 					
				BackRightWheel.brakeTorque = brakeTorque; 					
			}
			else if (speedButtons == 0.0f)
			{
				BackLeftWheel.brakeTorque = 60.0f; 						
				BackRightWheel.brakeTorque = 60.0f; 
			}
			else
			{
				BackLeftWheel.brakeTorque = 0;
				BackRightWheel.brakeTorque = 0;
			}
		}
		else
		{

			// Button pedals ramp the throttle 0.1 per frame toward ±1. If both are held in one
			// frame, they cancel out and the brake branch sets the torque last.
			if (bGasPressed == true)
			{
				speedButtons+=0.1f;
				if(speedButtons > 1.0f)
					speedButtons = 1.0f;
				
				if (EngineRPM < 0.0f)
				{
					BackLeftWheel.brakeTorque = brakeTorque;
					BackRightWheel.brakeTorque = brakeTorque;						
				}
				else
				{
					BackLeftWheel.brakeTorque = 0.0f;						
					BackRightWheel.brakeTorque = 0.0f;						
				}
			}
					
			if (bBrakePressed == true)
			{
				speedButtons-=0.1f;
				if(speedButtons < -1.0f)
					speedButtons = -1.0f;
				
				// Brake only brakes while rolling forward; at or below zero RPM it releases, so
				// the negative throttle drives in reverse.
				if (EngineRPM > 0.0f)
				{
					BackLeftWheel.brakeTorque = brakeTorque;
					BackRightWheel.brakeTorque = brakeTorque;							
				}
				else
				{
					BackLeftWheel.brakeTorque = 0.0f;
					BackRightWheel.brakeTorque = 0.0f;
				}
			}		
		}
		
		// Clearing here is what makes the button flags last one pass.
		bGasPressed = false;
		bBrakePressed = false;
		bSteerLeft = false;
		bSteerRight = false;		
	}

	public float GetCurrSpeed()
	{
		return speed;
	}
	
	void CalculateSpeed()
	{
		// Example: 100 rpm with radius 0.5 gives 50, then 50*2*PI*60/1000 = 18.8 km/h. The sign
		// follows wheel direction.
		float RotationPerMinute = (BackLeftWheel.rpm + BackRightWheel.rpm)/2.0f;				
		float WheelRotationPerSecond = RotationPerMinute * BackLeftWheel.radius;
		
		speed = (WheelRotationPerSecond * 2 * Mathf.PI * 60) / 1000;
	}
	
	/// <summary>
	/// Looks up GameMain again if Start hasn't cached it yet. Acts only in the in-game state,
	/// saving the velocities and making the body kinematic, while bPause stops Update.
	/// </summary>
	void OnPauseGame()
	{
		if(gMain == null)
		{			
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		
		if(gMain == null)
		{
			return;
		}
		
		if(gMain.GameState == GameMain.GAME_STATE_INGAME)
		{
			saveVelocity = rigidbody.velocity;
			saveAngularVelocity = rigidbody.angularVelocity;
						
			rigidbody.isKinematic = true;
						
			bPause = true;	
		}

	}
	
	/// <summary>
	/// Restores the saved velocities only in the in-game state; a resume in any other state leaves
	/// bPause set and Update halted.
	/// </summary>
	void OnResumeGame()
	{		
		if(gMain == null)
		{			
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		
		if(gMain == null)
		{
			return;
		}
			
		if(gMain.GameState == GameMain.GAME_STATE_INGAME)
		{
			bPause = false;

			rigidbody.isKinematic = false;
			rigidbody.velocity = saveVelocity;
			rigidbody.angularVelocity = saveAngularVelocity;
			
			rigidbody.WakeUp();
		}
	}
	
	/// <summary>
	/// Doesn't set bBreak, so the next usePeadals pass overwrites these brake torques unless fuel
	/// is shown empty.
	/// </summary>
	public void StopTractor()
	{
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);
		
		BackLeftWheel.motorTorque = 0; 
		BackRightWheel.motorTorque = 0;
		
		BackLeftWheel.brakeTorque = 900000;
		BackRightWheel.brakeTorque = 900000;
	}
	
	/// <summary>
	/// Runs one check per named trailer, trying the scene name and then its (Clone) name. Within 15
	/// of TrJoin it sends CameraMoveUp and records that trailer. Beyond 15 it sends CameraMoveDown
	/// only if the camera is up and that trailer is the recorded one. A distance of exactly 15 does
	/// nothing.
	/// </summary>
	void CheckUtTav()
	{
		if (trJoint == null)
		{
			trJoint = GameObject.Find("TrJoin");
		}
		
		GameObject target = GameObject.Find("Ut01");
		
		if(target == null)
		{
			target = GameObject.Find("Ut01(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				// Sent on every frame the trailer stays close, not only on approach.
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				lastCloseObject = null;
			}
		}
		
		
		target = GameObject.Find("Ut02");
		
		if(target == null)
		{
			target = GameObject.Find("Ut02(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				lastCloseObject = null;
			}
		}
		
		target = GameObject.Find("Ut03");
		
		if(target == null)
		{
			target = GameObject.Find("Ut03(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
		
		target = GameObject.Find("Ut04");
		
		if(target == null)
		{
			target = GameObject.Find("Ut04(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp  && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
						
		target = GameObject.Find("Ut05");
		
		if(target == null)
		{
			target = GameObject.Find("Ut05(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
		
		target = GameObject.Find("Ut06_gas");
		
		if(target == null)
		{
			target = GameObject.Find("Ut06_gas(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
		
		
		target = GameObject.Find("Ut06_water");
		
		if(target == null)
		{
			target = GameObject.Find("Ut06_water(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
		
		target = GameObject.Find("Ut06_milk");
		
		if(target == null)
		{
			target = GameObject.Find("Ut06_milk(Clone)");
		}
		
		if(target)
		{			
			Vector3 targetPos = target.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
			if(distance < 15)
			{
				MessageReceiver.SendMessage("CameraMoveUp",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = true;
				
				lastCloseObject = target;
			}
			else if(distance > 15 && CameramoveUp && target == lastCloseObject)
			{
				MessageReceiver.SendMessage("CameraMoveDown",this,SendMessageOptions.DontRequireReceiver);
				CameramoveUp = false;
				
				lastCloseObject = null;
			}
		}
	}
	
	/// <summary>
	/// Order matters: input and speed are read first, the RPM from the old gear drives the shift,
	/// the limits clip the throttle, and torque uses the gear picked this frame.
	/// </summary>
	void Update()
	{
		if(bPause)
			return;
		
		CheckUtTav();
		
		CalculateSpeed();
		
		usePeadals();
		
		// The int cast counts any speed below 1 as stopped, which releases the brake set by
		// Restart.
		if((int)rigidbody.velocity.magnitude == 0 && bBreak == true)
		{
			bBreak = false;
			BackLeftWheel.brakeTorque = 0.0f;
			BackRightWheel.brakeTorque = 0.0f;
		}
		
		// E.g. rear wheels at 100 and 120 rpm with ratio 5 give 550.
		EngineRPM = (BackLeftWheel.rpm + BackRightWheel.rpm)/2.0f * GearRatio[CurrentGear];
		
		ShiftGears();
		
		if (EngineRPM > MaxEngineRPM)
		{
			speedButtons=0.0f;
		}
		
		if (EngineRPM < BackMaxEngineRPM)
		{
			speedButtons=0.0f;
		}
		
		// Pitch is 1 at rest and rises with |EngineRPM|, reaching the cap of 2 at MaxEngineRPM.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		if ( audio.pitch > 2f )
		{
			audio.pitch = 2f;	
		}
		
		if(bBreak == false)
		{
			BackLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedButtons;
			BackRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedButtons;							
		}
		else
		{
			BackLeftWheel.motorTorque = 0;
			BackRightWheel.motorTorque = 0;
			
			BackLeftWheel.brakeTorque = 900000;
			BackRightWheel.brakeTorque = 900000;
		}
		FrontLeftWheel.steerAngle = 25.0f * steerButtons;
		FrontRightWheel.steerAngle = 25.0f * steerButtons;
	}
	
	// this is used to shift gears.
	public void ShiftGears()
	{
		// At the top limit, takes the first index whose ratio brings wheel rpm under MaxEngineRPM,
		// or keeps the gear if none does. E.g. wheel rpm 100, ratios {20,10,5} and max 1750: 2000
		// fails and 1000 passes, so gear 1.
		if ( EngineRPM >= MaxEngineRPM )
		{
			int AppropriateGear = CurrentGear;
			
			for ( int i= 0 ; i < GearRatio.Length ; i ++ )
			{
				if ( (BackLeftWheel.rpm + BackRightWheel.rpm)/2.0f * GearRatio[i] < MaxEngineRPM )
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		// Both checks use the EngineRPM from before this call, so both can run in one call. This
		// one scans from the last index down for a ratio that gives more than MinEngineRPM. E.g.
		// wheel rpm 30, ratios {20,10,5} and min 200: 150 fails and 300 passes, so gear 1. At rest
		// or in reverse none qualify, and the gear stays.
		if ( EngineRPM <= MinEngineRPM )
		{
			int AppropriateGear = CurrentGear;
			
			for ( int j = GearRatio.Length-1 ; j >= 0 ; j -- )
			{
				if ((BackLeftWheel.rpm + BackRightWheel.rpm)/2.0f * GearRatio[j] > MinEngineRPM )
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}

	/// <summary>
	/// Wall and Plane contacts go to the Player object by message. Any other collider within 1.2 of
	/// TrJoin becomes the one GetCollider returns.
	/// </summary>
	public void OnTriggerStay(Collider other) 
	{
		if(other.name == "Wall01" || other.name == "Wall02" || 
		   other.name == "Wall03" || other.name == "Wall04" ||
		   other.name == "Plane")
		{			
			MessageReceiver.SendMessage("TriggerStayCar", other,  SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			if(trJoint == null)
			{
				trJoint = GameObject.Find("TrJoin");
			}
			
			Vector3 targetPos = other.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
		
		    if( distance < 1.2)
		    {
			   bVontatoCollide = true;
			   otherCollider = other;		        
		    }
		}
	}
	
	
	/// <summary>
	/// Clears the tracked collider only if the entering one is farther than 1.3 from TrJoin.
	/// </summary>
	public void OnTriggerEnter(Collider other) 
	{
		if(other.name == "Wall01" || other.name == "Wall02" || 
		   other.name == "Wall03" || other.name == "Wall04" ||
		   other.name == "Plane")
		{			
			MessageReceiver.SendMessage("TriggerEnterCar", other,  SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			if(trJoint == null)
			{
				trJoint = GameObject.Find("TrJoin");
			}
			
			Vector3 targetPos = other.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
			
		    if( distance > 1.3)
		    {
			   bVontatoCollide = false;	
			   otherCollider = null;
			   
			   
		    }		    
		}
	}
		
	/// <summary>
	/// Clears only the flag; GetCollider then returns null and drops the stored collider.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.name == "Wall01" || other.name == "Wall02" || 
		   other.name == "Wall03" || other.name == "Wall04" ||
		   other.name == "Plane")
		{			
			MessageReceiver.SendMessage("TriggerExitCar", other,  SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			if(trJoint == null)
			{
				trJoint = GameObject.Find("TrJoin");
			}
			
			Vector3 targetPos = other.transform.position;
			Vector3 dir = trJoint.transform.position - targetPos;
			float distance = dir.magnitude;
			bVontatoCollide = false;		   
		}
	}
	
	/// <summary>
	/// Returns the tracked collider only while the flag is set; otherwise it clears the stored
	/// reference.
	/// </summary>
	public Collider GetCollider()
	{
		if(bVontatoCollide)
		{						
			return otherCollider;		
		}
		else
		{	
			otherCollider = null;
			return null;
		}
	}
	
	public void ResetCollider()
	{		
		bVontatoCollide = false;
		otherCollider = null;
	}
		
	/// <summary>
	/// Must be called every frame the pedal is held, since usePeadals clears the flag after one
	/// pass.
	/// </summary>
	public void Brake()
	{
		bBrakePressed = true;
		bPressedGasOrBreakBill = true;
	}
	
	public void Gas()
	{
		bGasPressed = true;
		bPressedGasOrBreakBill = true;
	}

	public void GoLeft()
	{
		bSteerLeft = true;
	}
	
	public void GoRight()
	{
		bSteerRight = true;
	}

}
