/*
 * Plays a random FallSounds clip on collision when any velocity component exceeds -1; the array
 * needs at least one clip.
 */
using UnityEngine;

public class fall : MonoBehaviour 
{

	public AudioClip[] FallSounds;

	void OnCollisionEnter () 
		
	{
		if (rigidbody.velocity.x > -1 || rigidbody.velocity.y > -1 || rigidbody.velocity.z > -1)
		{
			
			audio.PlayOneShot(FallSounds[Random.Range(0, FallSounds.Length)]);
			
			
		}
		
	}
}
