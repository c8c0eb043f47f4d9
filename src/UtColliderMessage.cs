/*
 * Passes this collider's trigger enter, exit and stay events to the "Player" object as
 * TriggerEnterUT, TriggerExitUT and TriggerStayUT. DontRequireReceiver means no error is raised
 * when nothing handles them.
 */
using UnityEngine;

public class UtColliderMessage : MonoBehaviour
{
	private GameObject MessageReceiver;
	
	// Use this for initialization
	void Start ()
	{
		MessageReceiver = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void OnTriggerEnter (Collider other)
	{
		MessageReceiver.SendMessage ("TriggerEnterUT", other, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerExit (Collider other)
	{
		MessageReceiver.SendMessage ("TriggerExitUT", other, SendMessageOptions.DontRequireReceiver);
		
	}
	
	void OnTriggerStay (Collider other)
	{
		MessageReceiver.SendMessage ("TriggerStayUT", other, SendMessageOptions.DontRequireReceiver);		
	}
}
