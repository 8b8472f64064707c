using UnityEngine;

public class TrusterTest : MonoBehaviour 
{

	Rigidbody rigid; 

	ParticleSystem papricle;
	
	float _forwardTimeout;
	
	public float ForwardTimeout;
	
	public float speed;
	
	bool on;
	
	bool on2;

	// Use this for initialization
	void Start () 
	{
	
	papricle = gameObject.GetComponentInChildren <ParticleSystem>();
	
	rigid = gameObject.GetComponentInParent <Rigidbody>();
		
	
	on2 = true;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(papricle != null)
		{
		
			on = true;
		} 
		else 
		{
			
			on = false;
			
		}
		
		if (BoolUniversal.TrusterOn == true) 
		{
		
			
			
			_forwardTimeout += Time.deltaTime;
			
			if (on2 == true) 
			{
			
				_forwardTimeout = ForwardTimeout;
                
                     on2 = false;
                
                
            }         
        
                
        
            if (on == true) 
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
			
			rigid.AddForceAtPosition (transform.forward * speed, transform.position);
			
			
		} 		else 
		
		{
		
			audio.Stop ();
			
			on2 = true;
			
			if (on == true) 
            {
            
				papricle.active = false;
                             
                
            }
		}
		
	}
}
