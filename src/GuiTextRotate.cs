using UnityEngine;

/// <summary>
/// Fuel needle on FuelMutato: draws its object's GUITexture image turned by angle degrees about
/// the image's centre. GuiMain sets angle each frame, from -137 (empty) to +137 (full).
/// </summary>
public class GuiTextRotate : MonoBehaviour
{
	public float angle;
	
	void OnGUI ()
	{
		// The GUITexture's screen rect has its origin at the bottom left, GUI rects at the top left.
		Rect screen = guiTexture.GetScreenRect ();
		Rect rect = new Rect (screen.x, Screen.height - screen.y - screen.height, screen.width, screen.height);
		Vector2 pivot = new Vector2 (rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		
		GUIUtility.RotateAroundPivot (angle, pivot);
		GUI.DrawTexture (rect, guiTexture.texture);
		GUIUtility.RotateAroundPivot (-angle, pivot);
	}
}
