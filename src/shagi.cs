/*
 * Plays the anim clip on this object's legacy Animation component whenever controller is grounded
 * and moving faster than 5 units per second.
 */
using UnityEngine;

public class shagi : MonoBehaviour 
{

	
	
	public CharacterController controller;
	
	public AnimationClip anim;

	
	void Update () 
		
	{
		
		if (controller.isGrounded == true) 
		{
		
			if (controller.velocity.magnitude > 5) 
			{
				
				animen ();
					
				
			}
			
			
		}
		
		
		
	}
	
	void animen () 
	
	{
		
		animation.clip = anim;
		
		animation.Play();
	    
		
	}
	
}
