/*
 * Each frame, points this arrow toward the current haulage level's target, which depends on
 * whether the cargo is joined.
 */
using UnityEngine;

public class pathArrow : MonoBehaviour
{
	public  GameMain gMain;
	private Transform initTransform;
	public float currentRotationAngle;
	public GameObject target;	
	public Quaternion initRotation;	
	public  float rotationDamping = 3f;
	// Use this for initialization
	void Start ()
	{
		GameObject go = GameObject.Find ("Player");
		gMain = go.GetComponent<GameMain> ();
		
		
		initRotation = new Quaternion (transform.rotation.x, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gMain) {
			target = gMain.LevelHaulage [gMain.CurrentHaulageLevel].GetTarget (gMain.bCargoJoined);
			if (target) {
			// Aiming at a point at the arrow's own height turns it only around the vertical axis;
			// it is then tipped 45 degrees about its local x axis.
			transform.LookAt (new Vector3 (target.transform.position.x, transform.position.y, target.transform.position.z));				
				transform.Rotate (new Vector3 (1, 0, 0), -45);				
			}
		}
	}
}
