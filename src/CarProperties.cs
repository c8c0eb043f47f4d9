/*
 * Plain data holder for a vehicle's trailer names, joined vehicle, and starting position and
 * rotation.
 */
using UnityEngine;

public class CarProperties
{
    public string       utanfuto;       // Utánfutó típusa (Ut01,Ut02 stb)
    public string       utanfuto_join;  // Utánfutó csatlakozó
    public string       JoinedCar;

    public Vector3				initialPos;
    public Quaternion 			initialRot;

    public string           joinedUtanfuto;
	
	public CarProperties()
	{

	}
}
