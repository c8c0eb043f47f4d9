/*
 * Spins mainTransform about world up at rotationAngleStep degrees per second, showing each frame
 * the angle from before that frame's increment.
 */
using UnityEngine;

public class GarageCarRotate : MonoBehaviour 
{
	public Transform mainTransform;
	public float rotationAngle = 0.0f;
	public float rotationAngleStep = 25.0f;
	
	void Start () 
	{	
	}
	
	void Update () 
	{
		Quaternion rotationCar = Quaternion.Euler (0, rotationAngle, 0);
		
		rotationAngle += rotationAngleStep*Time.deltaTime;
		
		mainTransform.rotation = rotationCar;
	}
}
