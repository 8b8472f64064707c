/*
 * While Fire1 is held, a coroutine stretches the line from this object to the ray hit, or 100
 * units ahead, and pins any hit rigidbody at distance along the ray.
 */
using UnityEngine;
using System.Collections;

public class MoveLine : MonoBehaviour {
	private LineRenderer line;
	public float radius;
	public float distance;
	public bool OnBlock;
	void Start () {
		line = gameObject.GetComponent<LineRenderer>();
		line.enabled = false;
	}

	void Update () 
	{
		if( Input.GetButtonDown( "Fire1" ) )
		{

		// Stopping first keeps one Laser loop per press; starting it by name is what lets
		// StopCoroutine find it.
		StopCoroutine( "Laser" );
		StartCoroutine( "Laser" );
		}
	}

	IEnumerator Laser() 
	{
		line.enabled = true;
		while( Input.GetButton( "Fire1" ) ) 
		{
			Ray ray = new Ray( transform.position, transform.forward );
			line.SetPosition( 0, ray.origin );
			RaycastHit hit;
			if( Physics.Raycast( ray, out hit, 100) ) 
			{
				line.SetPosition( 1, hit.point );
				if(hit.rigidbody )
				{
					hit.transform.position = ray.origin + (ray.direction*distance);
				}
			} 
			else line.SetPosition( 1, ray.GetPoint( 100 ) );
			yield return null;
		}
		line.enabled = false;
	}

}
