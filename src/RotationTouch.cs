/*
 * Moves a first-person CharacterController from on-screen arrow buttons and the TestJoystick
 * stick, and turns this transform when a finger drags over the test GUITexture. Each frame the
 * button flags and the static TestJoystick.Torotation are summed into a local direction, turned
 * into world space by this transform's rotation, then passed to player.Move scaled by speedGo. The
 * gravity flag, flipped by Gravity(), chooses between two modes. When it is false the player
 * walks: vertical look is dropped and a falling and jumping velocity is added. When it is true the
 * player flies along the full look direction with no fall.
 */
using UnityEngine;

public class RotationTouch : MonoBehaviour 
{
	public CharacterController player;
	
	public GameObject playerGameobject;
	
	Vector3 moveDerectory = Vector3.zero;

	public GUITexture test;

	float xpos, ypos;

	public float speedRotation;

	Vector3 worldDirection;

	bool move,  
		 moveBack, 
		 moveLeft, 
		 moveRight;

	public float speedGo;

	bool gravity, jump;

	Vector3 velocity;

	public float gravitation; 
	
	public float JumpY;

	void Start () 
	{
	
	}
	
	void Update () 
	{	
		foreach (Touch touch in Input.touches) 
		{
		
			if (touch.tapCount > 0) 
			{
			
				if (touch.phase == TouchPhase.Moved) 
				{
                    
					if (test.HitTest (touch.position))
					{
					
						xpos += touch.deltaPosition.x * Time.deltaTime * speedRotation;
						
						ypos -= touch.deltaPosition.y * Time.deltaTime * speedRotation;
						
						// Pitch is held within ±80 degrees so the view cannot flip over the top;
						// yaw is left unbounded.
						ypos = Mathf.Clamp(ypos, -80, 80);
							
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (ypos, xpos, 0), Time.deltaTime * speedRotation);
					}
				}
				
			}		
		}
		
		// Later checks overwrite earlier ones, so with several buttons held left wins, then right,
		// then back, then forward.
		if (move) 
		{		
			
			moveDerectory = Vector3.forward;
			
		}
		
		if (moveBack) 
		{
			
			moveDerectory = Vector3.back;
		
		}
		
		if (moveRight) 
		{
			
			moveDerectory = Vector3.right;
		
		}
		
		
		if (moveLeft) 
		{
			
			moveDerectory =  Vector3.left;
			
		}
		
		if(!moveBack && !move  && !moveRight && !moveLeft) 
		
		{
		
			moveDerectory = Vector3.zero;
		
		}
		
	
		
		worldDirection = transform.TransformDirection(TestJoystick.Torotation + moveDerectory);
		
		
		if (gravity == false) 
		{
			
			moveDerectory = new Vector3 (worldDirection.x, 0, worldDirection.z);
			
		
		} else 
		{
			
			moveDerectory = worldDirection;
			
		}
		
		if (gravity == false) 
		{
			
			if (player.isGrounded) 
			{
			
				if (jump == false) 
				{
					
					velocity = Vector3.zero;
					
					
				}
			
				// A jump only takes effect on the ground; pressed in mid-air it stays pending
				// until the controller lands.
				if (jump == true) 
				{
					
					velocity.y = JumpY;
					
					jump = false;
					
					
				}
			
			} 		else 	
			{
			
				velocity.y += Physics.gravity.y * Time.deltaTime * gravitation;
			
			}
			
			// Velocity is added before the speedGo scaling, so jump and fall speeds are multiplied
			// by speedGo as well.
			moveDerectory += velocity;
		
		}
		
		player.Move (moveDerectory * speedGo * Time.deltaTime );
		
	}
	
	public void MoveForward ()
	
	
	{
		
		move = true;
		
		
		
	}
	
	public void DontForward () 
	
	{
		
		move = false;
		
	}
	
	public void MoveBack () 
	{
		
		moveBack = true;	
		
	}
	
	public void DontBack () 
	{
		
		moveBack = false;	
		
	}
	
	public void MoveRight () 
	{
		
		moveRight = true;	
		
	}
	
	public void DontRight () 
	{
		moveRight = false;
		
	}
	
	public void MoveLeft () 
	
	{
		
		moveLeft = true;
		
		
		
	}
	
	public void DontLeft () 
	{
		
		moveLeft = false;
		
		
	}
	
	public void Gravity () 
	{
		
		gravity = !gravity;
		
	}
	
	public void Jump () 
	{
		
		jump = true;
		
		
	}
}
