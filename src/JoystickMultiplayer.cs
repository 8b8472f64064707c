/*
 * Drags an on-screen joystick graphic after one chosen touch and snaps it back on release. Update
 * adopts the finger whose touch begins on the graphic, and MoveJoystic turns that touch into
 * normalized screen coordinates clamped near the rest position.
 */
using UnityEngine;

public class JoystickMultiplayer : MonoBehaviour
{
	public float playSpeed;
	private Vector3 oJoyPos;
	public int touch2Watch = 64;
	private Vector3 joyDelta;
	private Transform joyTransform;
	public float maxJoyDelta = 0.05f;
	public static int currTouch = 0;
	
	
	void  Start ()
	{
		joyTransform = transform;
		oJoyPos = joyTransform.position;
	}
	
	void  Update ()
	{
		if(Input.touches.Length <= 0)
		{
		}
		else
		{
			foreach (Touch touch in Input.touches)
			{
				currTouch = touch.fingerId;
				if ( guiTexture!=null &&  guiTexture.HitTest( touch.position ) && touch.phase == TouchPhase.Began )
				{
					touch2Watch = currTouch;
				}
				
				if (touch.phase == TouchPhase.Moved && currTouch == touch2Watch)
				{
					joyTransform.position = MoveJoystic (touch);
				}
				
				if (touch.phase == TouchPhase.Stationary && currTouch == touch2Watch)
				{
				}
				
				if (touch.phase == TouchPhase.Ended && currTouch == touch2Watch)
				{
					joyTransform.position = oJoyPos;
					// 64 is the idle value, so no Moved or Ended touch matches until another touch
					// begins on the graphic.
					touch2Watch = 64;
				}
			}
		}
	}
	
	Vector3 MoveJoystic(Touch touch)
	{
		float posX = touch.position.x/Screen.width;
		float posY = touch.position.y/Screen.height;
		
		// Example: rest x 0.1 and maxJoyDelta 0.05, with a touch at x 300 on a 1000-pixel screen,
		// gives 0.3, which is clamped to 0.15.
		Vector3 tempPos = new Vector3(Mathf.Clamp(posX, oJoyPos.x-maxJoyDelta, oJoyPos.x + maxJoyDelta) ,Mathf.Clamp(posY, oJoyPos.y-maxJoyDelta, oJoyPos.y + maxJoyDelta), 0);
		
		joyDelta= new Vector3(tempPos.x - oJoyPos.x, 0, tempPos.y - oJoyPos.y).normalized;
		
		return tempPos;
	}
}
