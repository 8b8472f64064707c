/*
 * Replaces the current scene with Map1 or Map2 when either method is called.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour {

	public void Start1Map () {
		Application.LoadLevel("Map1");
	}
	
	public void Start2Map () {
		Application.LoadLevel("Map2");
	}
}
