/*
 * Grows or shrinks this object when it is clicked, on the axes chosen in ScaleUI, but only while a
 * GameObject tagged "ScaleTrue" is active.
 */
using UnityEngine;

public class Scale : MonoBehaviour 
{

	public GameObject ScaleGUI;

	void Awake () 
	{
	
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Looked up every frame; FindWithTag returns only active objects, so this becomes null
        // while the scale panel is hidden.
        ScaleGUI = GameObject.FindWithTag("ScaleTrue");


		
	}
	
	
	
	void OnMouseDown () 
	{
	
	
		
		if (ScaleGUI != null && ScaleGUI.activeSelf)
		{
		
			// MinPlus false adds ScaleUI.size to each selected axis and true subtracts it; with
			// size 0.5 and X and Y selected, (1,1,1) becomes (1.5,1.5,1).
			if (ScaleUI.MinPlus == false) 
			{
				
				if (ScaleUI.ScaleX) 
				{
					
					transform.localScale += new Vector3(ScaleUI.size, 0, 0);
					
				}
				if (ScaleUI.ScaleY) 
				{
					
                    transform.localScale += new Vector3(0, ScaleUI.size, 0);
					
				}
				
				if (ScaleUI.ScaleZ) 
				{
					
                    transform.localScale += new Vector3(0, 0,  ScaleUI.size);
					
				}
					
			} else 
			{
				
				
				if (ScaleUI.ScaleX) 
				{
					
                    transform.localScale -= new Vector3(ScaleUI.size, 0, 0);
					
				}
				if (ScaleUI.ScaleY) 
				{
					
                    transform.localScale -= new Vector3(0, ScaleUI.size, 0);
					
				}
				
				if (ScaleUI.ScaleZ) 
				{
					
                    transform.localScale -= new Vector3(0, 0, ScaleUI.size);
					
				}	
				
				
			}
		
		}
	}
}
