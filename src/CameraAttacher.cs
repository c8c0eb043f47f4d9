using UnityEngine;

/// <summary>
/// Follow camera of Main Camera: it keeps distance behind and height above its target, looking at
/// it. GameMain sets target, distance and height, then calls SetOffsets.
/// </summary>
public class CameraAttacher : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 8.0f;
	/// <summary>
	/// Set when the camera moves over to a hitched trailer: from then on a new distance and height
	/// are eased in at offsetDamping per second instead of taken at once.
	/// </summary>
	public bool bEnableOffset;
	public float offsetDamping = 2.0f;
	
	private float currentDistance = 10.0f;
	private float currentHeight = 8.0f;
	
	public void SetOffsets ()
	{
		if (!bEnableOffset) {
			currentDistance = distance;
			currentHeight = height;
		}
	}
	
	// Runs after the other scripts have moved the target this frame
	void LateUpdate ()
	{
		if (!target)
			return;
		
		currentDistance = Mathf.Lerp (currentDistance, distance, offsetDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, height, offsetDamping * Time.deltaTime);
		
		Vector3 back = -target.forward;
		transform.position = target.position + back * currentDistance + new Vector3 (0, currentHeight, 0);
		transform.LookAt (target.position);
	}
}
