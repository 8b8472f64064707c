/*
 * Runs the grab beam while GravyGun is active, reading and clearing the shared BoolUniversal
 * flags. While fire is set, a ray of range 100 draws the line and holds any hit GetBlock rigidbody
 * at a distance locked on the first hit. There, brosit throws the block and froze pins it
 * kinematic, and either one ends the grab. With fire off, the lock resets and the ray's target
 * gets gravity back.
 */
using UnityEngine;

public class LaserV2 : MonoBehaviour 
{
	public float distance = 3;
	public GameObject GravyGun;
	public GameObject line;
	private LineRenderer lr;
	public float brositdistance;
	private Quaternion lineposition;
	private bool distanceBool;
	private Quaternion rotation;
	
	void Start ()
	{
		lineposition = line.transform.rotation;
		lr = line.GetComponent <LineRenderer> ();
		lr.enabled = false;
	}
	/// <summary>
	/// The measured distance overwrites this when a grab starts, so a value set here only holds
	/// once distanceBool is already true.
	/// </summary>
	public void Distance(float distance2)
	{
		distance = distance2;
	}
	
	void Update () 
	{
		if (GravyGun.activeSelf) 
		{
			if (BoolUniversal.fire)
			{
				lr.enabled = true;
				
				Ray ray = new Ray (transform.position, transform.forward); //! Создаём Рэй
				RaycastHit hit; //! Создаём хит
				if (Physics.Raycast (ray, out hit, 100)) //! Если хит
				{ 
					
					if (hit.collider) //! Если есть обьект с коллайдером
					{ 
						if (hit.collider.gameObject.tag != "Stena") //! Если хит не стена.
						{
							// A hit on a Stena-tagged collider leaves the beam at its last length.
							lr.SetPosition (1, new Vector3 (0, 0, hit.distance - 1)); //! Делаем лине рендерер который высотой равен расстоянию от игрока до блока (-1 просто тогда красиво)
						}
						
					}
					if (hit.rigidbody && hit.collider.tag == "GetBlock") //! Если хит имеет риджидбади и имеет тег.
					{
						//! Это нужно чтобы блок привязывался к определённому расстоянию и держался на этом расстоянии
						if(!distanceBool)
						{
							distance=Vector3.Distance(transform.position, hit.transform.position);
							rotation = hit.transform.rotation;
							distanceBool = true;
						}
						
						line.transform.LookAt (hit.transform.position);
						hit.rigidbody.isKinematic = false; //! Не кинематикните 
						hit.rigidbody.useGravity = false; //! Не гравитируйте 
						// Each frame the block is placed along the ray at the locked distance and
						// kept at least 0.5 high, so the ray keeps hitting it.
						hit.transform.position = ray.origin + (ray.direction * distance);
						hit.transform.position = new Vector3 (hit.transform.position.x, Mathf.Clamp(hit.transform.position.y,0.5f, 500), hit.transform.position.z);
						// Uses only the y and w parts of this object's rotation and drops x and z.
						hit.transform.rotation = new Quaternion (0,transform.rotation.y,0,transform.rotation.w);
						if(BoolUniversal.brosit)
						{
							// With fire cleared, the next frame releases the grab and restores
							// gravity if the ray still hits the block.
							hit.rigidbody.AddForceAtPosition(transform.forward*brositdistance,hit.point);//! Бросаем
							BoolUniversal.brosit = false;
							BoolUniversal.fire = false;
						}
						
						
						if(BoolUniversal.froze)
						{
							hit.rigidbody.isKinematic = true;
							BoolUniversal.fire = false;
							BoolUniversal.froze = false;
						}
						
					} 
					else 
					{	
						line.transform.LookAt (hit.point);
					}
				}
				else 
				{
					lr.enabled = false;
				}
			}
			else
			{
				// Gravity comes back only on the rigidbody the unlimited ray hits this frame.
				distanceBool = false;
				lr.enabled = false;
				RaycastHit hit;
				
				
				if(Physics.Raycast(transform.position, transform.forward, out hit))
				{
					if(hit.rigidbody)
					{
						if(!hit.rigidbody.useGravity)
						{
							hit.rigidbody.useGravity = true;
						}
					}
				}
				
			}
			
			
			// Throw and freeze requests made while not firing are dropped, so they don't carry
			// over to the next grab.
			if (!BoolUniversal.fire) 
			{
				if(BoolUniversal.brosit)
				{
					BoolUniversal.brosit = false;
				}
			}
			if (!BoolUniversal.fire) 
			{
				if(BoolUniversal.froze)
				{
					
					BoolUniversal.froze = false;
				}
			}
		}
	}
}
