/*
 * Fires one randomly chosen ball from fireposition whenever the shared fire flag is set, then
 * clears the flag so each toggle shoots once.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
	public Rigidbody[] balls;
	public Transform fireposition;
	
	// Use this for initialization
	void Start ()
	{
	
	}		
	// Update is called once per frame
	void Update ()
	{
		if(BoolUniversal.fire)
		{
			int rand = Random.Range(0,balls.Length);
			Rigidbody clone = (Rigidbody)Instantiate(balls[rand], fireposition.position, fireposition.rotation);
			clone.AddForce (fireposition.forward*4000);
			BoolUniversal.fire = false;
		}
	}
}
