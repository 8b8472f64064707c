/*
 * Thruster attached to a block. While BoolUniversal.TrusterOn is set, it pushes the nearest
 * Rigidbody up its hierarchy along its forward axis every frame, shows its child particle system
 * and repeats its sound every ForwardTimeout seconds. When the flag clears, it stops the sound and
 * the particles.
 */
using UnityEngine;

public class TrusterTest : MonoBehaviour 
{

	Rigidbody rigid; 

	ParticleSystem papricle;
	
	float _forwardTimeout;
	
	public float ForwardTimeout;
	
	public float speed;
	
	bool hasParticles;
	
	bool firstFrame;

	// Use this for initialization
	void Start () 
	{
	
	papricle = gameObject.GetComponentInChildren <ParticleSystem>();
	
	rigid = gameObject.GetComponentInParent <Rigidbody>();
		
	
	firstFrame = true;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(papricle != null)
		{
		
			hasParticles = true;
		} 
		else 
		{
			
			hasParticles = false;
			
		}
		
		if (BoolUniversal.TrusterOn == true) 
		{
		
			
			
			_forwardTimeout += Time.deltaTime;
			
			if (firstFrame == true) 
			{
			
				// On the first frame the timer is set to exactly ForwardTimeout, which is not
				// greater, so the sound starts on the next frame and then repeats every
				// ForwardTimeout seconds.
				_forwardTimeout = ForwardTimeout;
                
                     firstFrame = false;
                
                
            }         
        
                
        
            if (hasParticles == true) 
            {
            
               papricle.active = true;
               
            }
			
			if (_forwardTimeout > ForwardTimeout) 
			{
				
				audio.Play ();
				
				_forwardTimeout = 0;
			}
			
			
			// A weld destroys the block's own Rigidbody, so the thruster then pushes the one it hangs under.
			if (rigid == null)
			{
				rigid = gameObject.GetComponentInParent <Rigidbody>();
			}
			
			// Force is applied at the thruster's own position, so a thruster placed off the centre
			// of mass also spins the body.
			rigid.AddForceAtPosition (transform.forward * speed, transform.position);
			
			
		} 		else 
		
		{
		
			audio.Stop ();
			
			// Resetting firstFrame makes the sound start again promptly the next time thrusters
			// turn on.
			firstFrame = true;
			
			if (hasParticles == true) 
            {
            
				papricle.active = false;
                             
                
            }
		}
		
	}
}
