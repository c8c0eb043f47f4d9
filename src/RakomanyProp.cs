using UnityEngine;

public class RakomanyProp : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Lowers the centre of mass so the cargo tips over less easily.
		rigidbody.centerOfMass = new Vector3(0,-0.5f,0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
