/*
 * On-screen block menu: the "Blocks" button toggles two buttons that spawn BlockPrefab1 or
 * BlockPrefab2 at blockPosition.
 */
using UnityEngine;

public class creatorCube : MonoBehaviour 
{
	
	BoxCollider boxcol; 

	private int OnClick1;

	public Rigidbody BlockPrefab1;
	
	public Rigidbody BlockPrefab2;

	public Transform blockPosition;

	
	
	void Awake () 
	{
	
	}
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	void OnGUI()
	
	{
		
		
		if (GUI.Button (new Rect (10, 30,90,90), "Blocks")) 
		{
			
			// A count of 1 shows the sub-buttons; a count of 2 resets it to 0 and hides them.
			OnClick1 ++;
		}
		
		if (OnClick1 == 1) 
		{
			
			
			if (GUI.Button (new Rect (10, 120, 50, 30), "Cube1")) 
			{
				
				
				Instantiate(BlockPrefab1, blockPosition.position, blockPosition.rotation);
				
			}
			
			
			if (GUI.Button (new Rect (10, 150, 50, 30), "Cube2")) 
			{
				
				Instantiate(BlockPrefab2, blockPosition.position, blockPosition.rotation);
				
				
			}
			
			
		}
		
		if (OnClick1 == 2) 
		{
			OnClick1 = 0;
			
		}
		
	}
	
	
	
}
