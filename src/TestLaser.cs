/*
 * Physics-gun beam that holds, throws or freezes blocks, driven by flags in BoolUniversal. While
 * fire is set it draws the beam to the first hit and keeps any rigidbody tagged "GetBlock"
 * floating distance units ahead. The brosit flag throws the held block and froze pins it, and
 * either one ends the shot. When fire is off, the object in front has gravity restored, so a held
 * block drops.
 */
using UnityEngine;


public class TestLaser : MonoBehaviour 
{
	
	public float distance = 3.0f;
	
	private LineRenderer lr;
	
	public bool OnLaser;
	
	public float brositdistance;
	
	bool thisRigidbody = false;
	
	bool thisRigidbodyOff = false;
	
	// Use this for initialization
	void Start ()
	{
		
		// get LineRenderer component
		lr = GetComponent<LineRenderer>();
		
		lr.enabled = false;
		
	}
	
	/// <summary>
	/// Public setter for the hold distance, so another component can change how far ahead a grabbed
	/// block is kept.
	/// </summary>
	public void Distance (float distance2) 
	{
		
		
		distance = distance2;
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
		
		if (BoolUniversal.fire ==  true) 
			
		{
			
			
			
			lr.enabled = true;
			
			Ray ray = new Ray (transform.position, transform.forward);
			
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit, 100)) 
			{		
				
				
				if(hit.collider)
				{
					
					// The far end of the line is placed at hit.distance along z, so the beam stops
					// at the hit surface.
					lr.SetPosition (1, new Vector3(0, 0, hit.distance));
					
				}
			
			
				
				if (hit.rigidbody && hit.collider.tag == "GetBlock") 
				{
					
					hit.rigidbody.isKinematic = false;
					
					hit.rigidbody.useGravity = false;
					
					// With gravity off and the block moved here every frame, it stays at a fixed
					// distance in front of the beam.
					hit.transform.position = ray.origin + ray.direction * distance;
					
					if (BoolUniversal.brosit == true) 
					{
					
						hit.rigidbody.AddForceAtPosition(transform.forward * brositdistance, hit.point);
						
						BoolUniversal.brosit = false;
						
						BoolUniversal.fire = false;
						
					}
					
					if (BoolUniversal.froze == true) 
					{
					
						hit.rigidbody.isKinematic = true;
						
						BoolUniversal.fire = false;
						
						BoolUniversal.froze = false;
						
					}
				
				}
				
				
				
			} else 
			{
				
				
				lr.enabled = false;
				
				
			}
		
				
				
		} else 
		
		{
			lr.enabled = false;
			
			RaycastHit hit;
			
			if (Physics.Raycast (transform.position, transform.forward, out hit))
			{
				if (hit.rigidbody) 
				
				{
					
					if (hit.rigidbody.useGravity == false) 
					{
						
						hit.rigidbody.useGravity = true;
						
					}
					
				}
			
			}
			
			
			
		}
		
		// Throw or freeze requests made while not firing are dropped, so they cannot act on the
		// next grab.
		if (BoolUniversal.fire == false && BoolUniversal.brosit == true) 
		{
		
			BoolUniversal.brosit = false;
		}
		
		if (BoolUniversal.fire == false && BoolUniversal.froze == true) 
		{
		
			BoolUniversal.froze = false;
		}
		
	}
	
	
}
