/*
 * Flips the shared static DeleteOn flag each time DeleteButt runs.
 */
using UnityEngine;

public class DeleteButton : MonoBehaviour
{
	public static bool DeleteOn;

	// Use this for initialization
	void Awake ()
	{
	
	}		
	public void DeleteButt ()
	{
		DeleteOn = !DeleteOn;
	}
}
