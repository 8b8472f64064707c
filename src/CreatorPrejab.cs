/*
 * Spawns a copy of the prefab rigidbody at instatePos each time CreatPrefab is called.
 */
using UnityEngine;

public class CreatorPrejab : MonoBehaviour
{
	public Rigidbody prefab;
	public Transform instatePos;
	public void CreatPrefab ()
	{
		Object.Instantiate (prefab, instatePos.position, new Quaternion (gameObject.transform.rotation.x,instatePos.transform.rotation.y,0,instatePos.transform.rotation.w));
		 
		
	}


}
