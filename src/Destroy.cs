/*
 * Removes its own GameObject 1.5 seconds after the component starts.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	void Start () {
	Destroy (gameObject, 1.5f); 
	}

	void Update () {
	
	}
}
