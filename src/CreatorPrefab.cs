/*
 * A click spawns prefab at instatePos, using this object's rotation, and plays its audio.
 */
using UnityEngine;

public class CreatorPrefab : MonoBehaviour {
	
	public Rigidbody prefab;
	public Transform instatePos;
	void Start ()
	{
	
	}

	void Update ()
	{
	}
	void OnMouseDown ()
	{
		Instantiate (prefab, instatePos.position, gameObject.transform.rotation);
		audio.Play ();
	}
	
}
