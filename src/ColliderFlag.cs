/// <summary>
/// Holds one flag for the plane and one for each of four walls; ResetAll clears all five together.
/// </summary>
public class ColliderFlag
{
	public bool PlaneCollider;
	public bool Wall01Collider;
	public bool Wall02Collider;
	public bool Wall03Collider;
	public bool Wall04Collider;

	public ColliderFlag()
	{
	}
	
	public void ResetAll()
	{
		PlaneCollider = false;
		Wall01Collider = false;		
		Wall02Collider = false;
		Wall03Collider = false;
		Wall04Collider = false;
	}
}
