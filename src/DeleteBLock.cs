/*
 * Pressing and releasing on this block destroys it, but only while DeleteButton.DeleteOn is set.
 */
using UnityEngine;

public class DeleteBLock : MonoBehaviour {
	void OnMouseUpAsButton()
	{
		if (DeleteButton.DeleteOn) 
		{
			Destroy (gameObject);
		}
	}
}
