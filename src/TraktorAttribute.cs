/*
 * Holds one tractor's stats, which the XML loader fills in. Current fuel is a float, and it is set
 * either to the maximum fuel or to a given starting amount.
 */
using UnityEngine;

public class TraktorAttribute
{

	public string sType;
	public int iMaxSpeed;
	public int iMaxFuel;
	public int iMaxPower;
	public int iPrice;
	
	/// <summary>
	/// Set only through resetFuelParams or SetFuelParams.
	/// </summary>
	public float iCurrentFuel;
	
	public int ifogy_alap_per_perc;
	public int ifogy_gaz_per_perc;
	public TraktorAttribute ()
	{
		//defult constuctor
	}
	
	public void Init (string Type, int MaxSpeed, int MaxFuel, int MaxPower, int Price, int f_alap, int f_gaz)
	{
		sType = Type;
		iMaxSpeed = MaxSpeed;
		iMaxFuel = MaxFuel;
		iMaxPower = MaxPower;
		iPrice = Price;
		ifogy_alap_per_perc = f_alap;
		ifogy_gaz_per_perc = f_gaz;
	}

	public void resetFuelParams(){
		iCurrentFuel = iMaxFuel;
	}
	public void SetFuelParams(int fuel){
		iCurrentFuel = fuel;
	}
	
}
