/*
 * Plays footstep clips while a CharacterController walks, choosing them by the surface underneath.
 * A downward raycast each frame records whether there is ground and which PhysicMaterial it has.
 * While grounded and moving faster than 2 units per second, a timer calls PlayAudio every
 * ForwardTimeout seconds. PlayAudio takes the next clip from each Surface whose material friction
 * matches.
 */
using UnityEngine;

[System.Serializable]
public class Surface
{

	public PhysicMaterial material;
	public AudioClip[] sound;
	public int SoundNumber;

}


public class SoundMove : MonoBehaviour 
{

	public CharacterController controller;

	public bool grounded;

	public float disttoground;

	public Surface[] materials;

	PhysicMaterial curentmaterial;

	float _forwardTimeout; 

	public float ForwardTimeout;

	// Update is called once per frame
	void Update () 
	{

	
		if (grounded) 
		{
			if (controller.velocity.magnitude > 2)
			{
				
				
			
				_forwardTimeout += Time.deltaTime;
				if (_forwardTimeout > ForwardTimeout) 
				{
					
					PlayAudio	();
					_forwardTimeout = 0.0f; 	 
				} 
				
			} else 
			
			{
			
				_forwardTimeout = 0;
			}
		
		} else 
		{
		
			_forwardTimeout = 0;
		}
		
		
		// The raycast runs after the step logic, so each step uses the ground found on the
		// previous frame.
		RaycastHit hit;
		if (Physics.Raycast(transform.position, -Vector3.up, out hit, disttoground + 0.5f)) 
		{
			
			curentmaterial = hit.collider.material;
			grounded = true;
		}
		else 
		{
			grounded = false;
		}
		
		
	}
	
	void PlayAudio ()  
	
	{
		for (int i = 0; i < materials.Length; i++) 
		{
			
			
			// Surfaces are matched by staticFriction value, not by reference; each match advances
			// its own SoundNumber, wrapping to 0 after its last clip.
			if (materials[i].material.staticFriction == curentmaterial.staticFriction) 
			{
				
				audio.clip = materials[i].sound[materials[i].SoundNumber];
				
				materials[i].SoundNumber ++;
				
				if (materials[i].SoundNumber >= materials[i].sound.Length) 
				{
					
					materials[i].SoundNumber = 0;
					
				}
				
				
			} 
			
		}
		
		audio.Play ();
		
	}
}
