/*
 * Spins a collectible coin. On any trigger entry it adds coinValue to GameMain.CoinNum once, hides
 * its mesh, plays a sound and spawns a particle prefab. While the coin is captured, FixedUpdate
 * accumulates time, and Respawn shows it again after respawnTime.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour 
{
	public GameMain gMain;
	
	public float respawnTime;
	
	public string coinName;
	
	public bool bCaptured;
	
	public float elapsedRestSecond;
	
	public float coinRotateSpeed = 10.0f;
	
	public int coinValue;

	private AudioSource CaptureSound;
	private MeshRenderer mrenderer;

	void Start () 
	{
		elapsedRestSecond = 0.0f;		
		
		gMain = GameObject.Find("Player").GetComponent<GameMain>();
		
		mrenderer = GetComponent<MeshRenderer>();
		
		CaptureSound = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns coinRotateSpeed degrees per second about the local up axis.
		transform.Rotate(new Vector3 (0,1,0) , coinRotateSpeed * Time.deltaTime);
	}
	
	void FixedUpdate ()
	{
		if(bCaptured)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step.
			elapsedRestSecond+=Time.deltaTime;
		
			if(elapsedRestSecond > respawnTime)
			{
				Respawn();
			}
		}
	}

	void Respawn() 
	{
		bCaptured = false;
		
		elapsedRestSecond = 0;
		
		if(mrenderer)
		{
			mrenderer.enabled = true;
		}
	}

	void SetCaptured()
	{
		// The guard ignores triggers while the coin is hidden; its collider stays active.
		if(!bCaptured)
		{
			gMain.CoinNum += coinValue;
			bCaptured = true;
			
			enableParticle();
			playCaptureSound();
			
			if(mrenderer)
			{
				mrenderer.enabled = false;
			}
			
			FlurryAndroid.logEvent("practice_coin",false);		
		}
	}

	
	void playCaptureSound()
	{
		if(CaptureSound)
			CaptureSound.PlayOneShot(CaptureSound.clip);
	}
	
	void enableParticle()
	{
		Instantiate(Resources.Load("prefabs/Bonus01-coin",typeof(GameObject)), transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Any collider that enters counts as a capture.
	/// </summary>
	public void OnTriggerEnter(Collider other)
    {
		SetCaptured();       
    }

}
