/*
 * Virtual thumbstick drawn as a GUITexture. A finger that begins a touch on the texture takes
 * ownership by fingerId. While that finger moves, the texture follows it within maxX and maxY of
 * its rest position, and the offset direction is published in the static Torotation, which
 * RotationTouch adds to its movement. Releasing the finger returns the stick, its colour and
 * Torotation to rest.
 */
using UnityEngine;

public class TestJoystick : MonoBehaviour 
{
	
	
	
	Color mycolor;
	
	Transform JoysPos;
	
	Vector3 StandratPos;

	public float speed;
	
	Vector3 JoyDelta;
	
	int CuretTouch;

	/// <summary>
	/// 11 marks that no finger owns the stick; it is compared with fingerId and restored when the
	/// owning touch ends.
	/// </summary>
	int TouchThis = 11;
	
	float x;
	
	float y;
	
	public float maxX;
	
	public float maxY;
	
	public CharacterController player;
	
	bool test;
	
	public static Vector3 Torotation;
	
	
	// Use this for initialization
	void Start () 
	{
		
		JoysPos = transform;

		StandratPos = transform.position;
		
		mycolor = guiTexture.color;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		foreach (Touch touch in Input.touches) 
		{
			
			CuretTouch = touch.fingerId;
			
			// Dividing by the screen size gives 0–1 viewport coordinates, the space a GUITexture's
			// transform position uses.
			x = touch.position.x / Screen.width;
			
			y = touch.position.y / Screen.height;
			
			
			
			if (touch.tapCount > 0) 
			{
			
				if (guiTexture.HitTest (touch.position))
				{
				 
					if (touch.phase == TouchPhase.Began) 
					{
						
						TouchThis = CuretTouch;
						
					}
					
				}
					
			}
			
			if (CuretTouch == TouchThis) 
			{
			
				if (touch.phase == TouchPhase.Moved) 
				{
					
					JoysPos.position = JoyMoved ();
					
					MovePlayer ();
						
					
				}
				
				
				if (touch.phase == TouchPhase.Stationary) 
				{

						MovePlayer ();
					
					
				}
				
				if (touch.phase == TouchPhase.Ended) 
				{
				
					JoysPos.position = StandratPos;

					JoyDelta = Vector3.zero;
					
					test = false;

					TouchThis = 11;
					
					Torotation = Vector3.zero;
					
					guiTexture.color = mycolor;
					
				}
			
			}

		}

	}
	
	void MovePlayer () 
	{
		
		Torotation = Vector3.forward *JoyDelta.z + Vector3.right * JoyDelta.x;

	}
	
	
	Vector3 JoyMoved () 
	
	{
		
        guiTexture.color = new Color(1, 1, 1, 0.3f);
		
		Vector3 newPos = new Vector3 (Mathf.Clamp (x, StandratPos.x - maxX, StandratPos.x + maxX), Mathf.Clamp (y, StandratPos.y - maxY, StandratPos.y + maxY), 0);
		
		// Screen x maps to x and screen y to z, normalized so only direction counts; from rest
		// (0.1,0.1), a touch at (0.2,0.1) with maxX 0.05 clamps to 0.15 and gives (1,0,0).
		JoyDelta = new Vector3 (newPos.x - StandratPos.x, 0, newPos.y - StandratPos.y).normalized;
		   
		
		return newPos;  
	
	}
	
}
