using UnityEngine;

public class UtProperties : MonoBehaviour
{  
  
	public Transform Wheel01;
	public Transform Wheel02;
	public Transform JoinPoint;
	public Transform mainTransform;
	
	public WheelCollider w1coll;
	public WheelCollider w2coll;
	public float m_wheelRotationAngle01;//fokoval forgatja a kerekeket	
	/// <summary>
	/// Not read by the code shown here.
	/// </summary>
	public float AntiRoll = 5000.0f;
	
	// Use this for initialization
	void Start ()
	{
		// Lowers the trailer's centre of mass to help keep it from rolling over.
		rigidbody.centerOfMass = new Vector3(0,-0.5f,0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
