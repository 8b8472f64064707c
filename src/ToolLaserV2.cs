/*
 * Multi-mode tool gun whose mode is one flag in BoolUniversal: delete, weld (screplenie), hide,
 * gravity (gravy), duplicate or thruster (Truster). While ToolGun is active and fire is set, a
 * 100-unit ray looks for a rigidbody not tagged "Truster". On a hit it draws the beam to the
 * object, applies every mode flag that is on, plays a sound and clears fire, so each shot acts
 * once. Every frame it then clears all modes if two are on together and shows the indicator object
 * of each mode that is on.
 */
using UnityEngine;

public class ToolLaserV2 : MonoBehaviour 
{

    public GameObject ToolGun;
    
    public GameObject line;
      
    private LineRenderer lr;
    
    private Quaternion lineposition;
    
    private Transform gameobject1;
    
    private Transform gameobject2;
    
    /// <summary>
    /// Number of weld hits so far, 0 to 2; gameobject1 holds the first part between the two shots.
    /// </summary>
    private int gmObjcount;
    
    
    public GameObject Hide;
    
    public GameObject Delete;
    
    public GameObject Weld;
    
    public GameObject Gravy;
    
    public GameObject Duplicate;
    
    public GameObject TrusterOn;
    
    public GameObject truster;
    
    private GameObject gametrust;
    
	// Use this for initialization
	void Start () 
    {
    
        lineposition = line.transform.rotation;
        
        lr = line.GetComponent<LineRenderer>();
        
        lr.enabled = false;
    
    
    }
    
	// Update is called once per frame
	void Update () 
    {
           
        // Firing acts only while the tool gun object is active, and only then are brosit and froze
        // cleared, keeping TestLaser's throw and freeze from acting.
        if(ToolGun.activeSelf)
        
        {
        
            if (BoolUniversal.fire == true) 
            
            {
                
                Ray ray = new Ray (transform.position, transform.forward);
			
			    RaycastHit hit;
                
                if (Physics.Raycast (ray, out hit, 100)) 
			    {		
				
					
					// Objects without a rigidbody, and placed thrusters, are skipped with the beam
					// hidden, and fire stays set.
					if (hit.rigidbody == true && hit.collider.tag != "Truster")
					{
						
						// A second weld hit counts only on an object other than the first, so
						// shooting the same part twice just stores it again.
						if (BoolUniversal.screplenie == true && hit.transform != gameobject1) 
						{
                            
							gmObjcount ++;
						
                    
						}
						
						lr.enabled = true;
						
						// The beam aims at the object's pivot, while its length is set to the
						// distance of the hit point.
						lr.transform.LookAt(hit.transform.position);
						
                        
                        
						lr.SetPosition (1, new Vector3(0, 0, hit.distance));
                        
						
					
				
					
						if (BoolUniversal.delete == true) 
						{
                            
                            // Destroy takes effect at the end of the frame, so the later mode
                            // checks in this shot still see the object.
                            Destroy(hit.collider.gameObject);
						}
					
                        if (BoolUniversal.screplenie == true) 
						{
						
							if (gmObjcount == 1) 
							{
							
								gameobject1 = hit.transform;
								
								BoolUniversal.fire = false;
							
							}
						
							if (gmObjcount == 2) 
							{
							
								gameobject2 = hit.transform;
                                
                         
								
                                // The first part becomes a child of the second and loses its
                                // Rigidbody, so it moves rigidly with the second; the counter then
                                // resets for the next pair.
                                gameobject1.parent = gameobject2;
							
                                Destroy(gameobject1.GetComponent<Rigidbody>());
                                
								gameobject1 = null;
								
								gameobject2 = null;
								
								gmObjcount = 0;
						
								
								BoolUniversal.fire = false;
							}
                        
					
						}
						
						
						if (BoolUniversal.hide == true) 
						{
                            
							// Hide toggles the "GetBlock" tag, which TestLaser requires before it
							// grabs a block, so this switches whether the physics gun can hold it.
							if (hit.collider.tag == "GetBlock") 
							{
								
								hit.collider.gameObject.tag = "Untagged";
								
								BoolUniversal.fire = false;
                            
							}
                            else
                            {
                            
                                 hit.collider.gameObject.tag = "GetBlock";
								
								BoolUniversal.fire = false;
                            
                            }
                        
                        
						}
                        
						if (BoolUniversal.gravy == true) 
						{
							if (hit.rigidbody.useGravity == true) 
							{
					
								hit.rigidbody.useGravity = false;
								
								BoolUniversal.fire = false;
                            
							}
                            
                            else
                            {
                            
                                 hit.rigidbody.useGravity = true;
								
								BoolUniversal.fire = false;
                            
                            }
						}
                        
                        if (BoolUniversal.duplicate == true) 
                        {
                            
                           
                            // The copy appears 2 units along -x from the original's rigidbody
                            // position, with the same rotation.
                            Instantiate(hit.transform.gameObject, new Vector3( hit.rigidbody.position.x - 2, hit.rigidbody.position.y, hit.rigidbody.position.z), hit.transform.rotation);
                        
                        }
						
						if (BoolUniversal.Truster == true) 
						{
						
						
							gametrust =  Instantiate(truster, hit.point, transform.rotation) as GameObject;
							
					  
						
							// Parenting the thruster to the hit object makes it move with it;
							// TrusterTest then finds the Rigidbody to push through
							// GetComponentInParent.
							gametrust.transform.parent = hit.transform;
                        
                        	

						
							gametrust = null;
						
						}
                        audio.Play();
                        
						// Clearing fire here ends the shot after one pass, whichever mode acted.
						BoolUniversal.fire = false; 
					}
					else 
					{

						
						lr.transform.LookAt(hit.point);
				
						lr.enabled = false;

					}
				} else 
				{
					
					
					lr.enabled = false;
					
					
				}
				
			} else 
			
			{
				
				lr.enabled = false;
				
			}
			
			if ( BoolUniversal.brosit == true) 
			{
				
				BoolUniversal.brosit = false;
				
			}
			
			if ( BoolUniversal.froze == true) 
			{
				
				BoolUniversal.froze = false;
				
			}	
			
		}
		
		// Leaving weld mode part-way discards a half-made weld.
		if (gmObjcount == 1 || gmObjcount == 2) 
		{
		    if (BoolUniversal.screplenie == false)
            {
    			gameobject1 = null;
    			
    			gameobject2 = null;
    			
    			gmObjcount = 0;
            }
			
		}
		
		
		// Any two modes on at once turn all six off, so enabling a second mode without first
		// turning off the current one leaves no mode active.
		if(BoolUniversal.hide == true && BoolUniversal.gravy == true || BoolUniversal.hide == true && BoolUniversal.delete == true || 
		   
		   BoolUniversal.hide == true && BoolUniversal.screplenie == true || BoolUniversal.hide == true && BoolUniversal.duplicate == true || 
		   
		   BoolUniversal.hide == true && BoolUniversal.Truster == true || BoolUniversal.gravy == true && BoolUniversal.delete == true || 
		   
		   BoolUniversal.gravy == true && BoolUniversal.screplenie == true || BoolUniversal.gravy == true && BoolUniversal.duplicate == true|| 
		   
		   BoolUniversal.gravy == true && BoolUniversal.Truster == true || BoolUniversal.screplenie == true && BoolUniversal.delete == true ||
		   
		   BoolUniversal.screplenie == true && BoolUniversal.duplicate == true || BoolUniversal.screplenie == true && BoolUniversal.Truster == true ||
		   
		   BoolUniversal.duplicate == true && BoolUniversal.delete == true || BoolUniversal.duplicate == true && BoolUniversal.Truster == true ||
		   
		   BoolUniversal.Truster == true && BoolUniversal.delete == true) 
		   
		{
			
			
    		BoolUniversal.screplenie = false;
    		
    		BoolUniversal.delete = false;
    		
    		BoolUniversal.hide = false;
    		
    		BoolUniversal.gravy = false;
            
            BoolUniversal.duplicate = false;
            
            BoolUniversal.Truster = false;
			
		}
		
		
		// Each indicator object mirrors its mode flag every frame.
		if (BoolUniversal.hide == true) 
		{
			
			Hide.SetActive(true);
			
		}
		else 
		{
			
			Hide.SetActive(false);
			
		}
		
		if (BoolUniversal.gravy == true) 
		{
    		
			Gravy.SetActive(true);
			
		}
		else 
		{
			
			Gravy.SetActive(false);
			
		}
		
		if (BoolUniversal.delete == true) 
		{
    	
			Delete.SetActive(true);
			
		}
		else 
		{
			
			Delete.SetActive(false);
			
		}
		
		if (BoolUniversal.screplenie == true) 
		{
    		
			Weld.SetActive(true);
			
		}
		else 
		{
			
			Weld.SetActive(false);
			
		}
		if (BoolUniversal.duplicate == true) 
		{
			
			Duplicate.SetActive(true);
			
		}
		else 
		{
			
			Duplicate.SetActive(false);
			
		}
		if (BoolUniversal.Truster == true) 
		{
			
			TrusterOn.SetActive(true);
			
		}
		else 
		{
			
			TrusterOn.SetActive(false);
			
		}
        }	
	
}
