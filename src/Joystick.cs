/*
 * Drives a CharacterController from a touch joystick. A finger that begins on this object's
 * GUITexture is watched. Its movement drags the knob and sets a unit direction. While it moves or
 * rests, the player moves that way with gravity, and release snaps the knob back.
 */
using UnityEngine;


public class Joystick : MonoBehaviour 
{

	public Transform player;
	public float playSpeed;


	private Vector3 moveGo = Vector3.zero;
	public int gravity = 20;
	private Vector3 oJoyPos;
	private Vector3 joyDelta;
	private Transform joyTransform;
	public CharacterController troller;
	/// <summary>
	/// Only a Began touch on the GUITexture sets this, and release puts it back to 64, so other
	/// fingers never steer.
	/// </summary>
	public int touch2Watch = 64;

	private Vector3 velocity;
	public static int currTouch =0;
	public float maxJoyDelta = 0.05f;
	
	void Start () 
	{

		joyTransform = transform;
		oJoyPos = joyTransform.position;

	}
	void ApplyDeltaMove()
	{

		// moveGo is rebuilt with y of zero after Move, so each call falls one step only (gravity
		// 20 at 0.02 s gives y of -0.4). The move uses the direction from the previous call.
		moveGo.y -= gravity * Time.deltaTime;
		troller.Move (moveGo * playSpeed * Time.deltaTime);
		moveGo = player.forward * joyDelta.z + player.right * joyDelta.x;

	}
	
	void Update () 
	{
		if (Input.touches.Length > 0) 
		{
			foreach (Touch t in Input.touches) 
			{
				currTouch = t.fingerId;
				
				if(guiTexture != null && guiTexture.HitTest(t.position) && t.phase == TouchPhase.Began )
				{
					touch2Watch = currTouch;
				}
				
				if(t.phase == TouchPhase.Moved && currTouch == touch2Watch)
				{
					joyTransform.position = MoveJoystic (t);
					ApplyDeltaMove ();
				}
				
				if(t.phase == TouchPhase.Stationary && currTouch == touch2Watch)
				{
					ApplyDeltaMove ();
				}
				
				if(t.phase == TouchPhase.Ended && currTouch == touch2Watch)
				{
					joyTransform.position = oJoyPos;
					touch2Watch = 64;
				}
			}

		}
	
	}


	Vector3 MoveJoystic(Touch touch)
	{
		
		// Pixels become 0–1 screen units, the same space as oJoyPos.
		float currentX = touch.position.x / Screen.width;				//Сюда передаём координаты нажатия на джойстик и не даём виздеть за пределы.
		float currentY = touch.position.y / Screen.height;
		Vector3 currPos = new Vector3( Mathf.Clamp(currentX, oJoyPos.x - maxJoyDelta, oJoyPos.x + maxJoyDelta),
		                              Mathf.Clamp(currentY, oJoyPos.y - maxJoyDelta, oJoyPos.y + maxJoyDelta),0);
		// With maxJoyDelta 0.05, a drag of 0.02 to the right gives (1,0,0): any offset means full
		// speed, and no offset gives zero.
		joyDelta = new Vector3(currPos.x - oJoyPos.x, 0, currPos.y - oJoyPos.y).normalized;				//Нормализуем дельту
		return currPos;
	}
	
	
}
