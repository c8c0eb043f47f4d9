using UnityEngine;

/// <summary>
/// A GUITexture button of the in-game HUD. Touches and the mouse are tested with HitTest each frame;
/// a release over the armed button sends message to the Player object.
/// </summary>
public class TouchButton : MonoBehaviour
{
	public string message;
	public ButtonState state = ButtonState.normal;
	
	void Update ()
	{
		bool bOver = guiTexture.HitTest (Input.mousePosition);
		bool bPressed = bOver && Input.GetMouseButton (0);
		
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Canceled || !guiTexture.HitTest (new Vector3 (touch.position.x, touch.position.y, 0)))
				continue;
			bOver = true;
			if (touch.phase != TouchPhase.Ended)
				bPressed = true;
		}
		
		// Released over the button that was pressed on it
		if (state == ButtonState.armed && bOver && !bPressed)
			GameObject.Find ("Player").SendMessage (message, SendMessageOptions.DontRequireReceiver);
		
		if (bPressed)
			state = ButtonState.armed;
		else if (bOver)
			state = ButtonState.hover;
		else
			state = ButtonState.normal;
	}
}
