/*
 * Records the position and rotation of each object in ObjectsToRecord and, while Space is held,
 * plays them back in reverse. While Record is true, recording samples every 0.01 s into one
 * ListToRecord per object. Holding Space stops recording, starts FramePerSeccond to advance
 * CurrentFrame FrapePerSeccond times a second, and each frame starts ReturnTime to pull objects
 * toward the sample that many steps from the end. Releasing Space runs Restart, which frees the
 * objects, discards the history and starts recording afresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeWarp : MonoBehaviour 
{
	
	public List<GameObject> ObjectsToRecord;
	
	private bool warps;
	
	[System.Serializable]     
	public class ListToRecord
	{
		
		
		public GameObject Object; 
		
		public List<Vector3> Position = new List<Vector3>();
		
		public List<Quaternion> Rotation = new List<Quaternion>();
		
		
	}
	
	ListToRecord lastRecord;
	
	public List<ListToRecord> Lists = new List<ListToRecord>();
	
	private bool Record = true;
	
	public int CurrentFrame = 1;
	
	public int FrapePerSeccond = 25;

	public float Speed = 5;
	
	// Use this for initialization
	void Start () 
	{
	
		CreateList ();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
		
		if (Input.GetKey (KeyCode.Space)) 
		{
		
			// A new ReturnTime coroutine starts on every frame Space is held; each one makes a
			// single step after a 0.01 s wait.
			StartCoroutine("ReturnTime");
			
			if (Record == true) 
			{
			
				StartCoroutine("FramePerSeccond");
				
				Record = false;
				
			}
			
		} else 
		
		{
			
			if (Record == false) 
			{
				
				StartCoroutine("Restart");
				
				Record = true;
				
			}
			
		}
		
	}
	
	void CreateList () 
	
	{
	
		for (int i = 0; i < ObjectsToRecord.Count; i++) 
		{
		
			Lists.Add (new ListToRecord());
		
		} 

		AddObjectToList ();
		
	}
	void AddObjectToList () 
	{
		
		for (int i = 0; i < ObjectsToRecord.Count; i++) 
		{
		
			// Entries line up by index with ObjectsToRecord, so Lists[i] records
			// ObjectsToRecord[i].
			Lists[i].Object = ObjectsToRecord[i];
			
		}
		
		StartCoroutine("RecordObjectsPosToList");
		
	}
	
	IEnumerator RecordObjectsPosToList () 
	
	{
		
		for (int i = 0; i < Lists.Count; i++)
		{
			Lists[i].Position.Add (Lists[i].Object.transform.position);
			
			Lists[i].Rotation.Add (Lists[i].Object.transform.localRotation);
		}
		
		// The coroutine restarts itself after each wait and stops once Record is false, adding one
		// sample per object each time.
		yield return new WaitForSeconds (0.01f);
		
		if (Record == true) 
		{
		
			StartCoroutine("RecordObjectsPosToList");
			
		}
		
	}
	
	IEnumerator ReturnTime () 
	
	{
		
		yield return new WaitForSeconds (0.01f);

		for (int i = 0; i < Lists.Count; i++)
		{
			// Objects are made kinematic so physics does not fight the playback moves.
			Lists[i].Object.rigidbody.isKinematic = true;
			
		
		
		   // Once CurrentFrame reaches the last index the object settles on the first recorded
		   // sample; with 50 samples and CurrentFrame 3, the target is index 46.
		   if (CurrentFrame >= Lists[i].Position.Count - 1)  
				{
					
					Lists[i].Object.transform.localRotation = Quaternion.Lerp (Lists[i].Object.transform.localRotation , Lists[i].Rotation[0], Time.deltaTime * Speed);
					
					Lists[i].Object.transform.position = Vector3.Lerp (Lists[i].Object.transform.position , Lists[i].Position[0], Time.deltaTime * Speed);
					
				} 	else 
				{
					
					Lists[i].Object.transform.localRotation = Quaternion.Lerp (Lists[i].Object.transform.localRotation , Lists[i].Rotation[Lists[i].Rotation.Count - CurrentFrame - 1] , Time.deltaTime * Speed);
					
					Lists[i].Object.transform.position = Vector3.Lerp (Lists[i].Object.transform.position , Lists[i].Position[Lists[i].Position.Count - CurrentFrame - 1] , Time.deltaTime * Speed);
					
				}
		
		}
			
			if (warps == false) 
		    {
			
				warps = true;
			
		    }
		
	}
	
	IEnumerator FramePerSeccond () 
	
	{
		
		// With FrapePerSeccond 25, CurrentFrame rises by one every 0.04 s until Space is released.
		yield return new WaitForSeconds (1.0f / FrapePerSeccond);
		
		if (Record == false) 
		{
			
			CurrentFrame ++;
			
			StartCoroutine("FramePerSeccond");
			
		}
		
	}
	
	IEnumerator Restart () 
	
	{
		
		
		for (int i = 0; i < Lists.Count; i++)
		{
			
			Lists[i].Object.rigidbody.isKinematic = false;

			
		}
		
		// A fresh list drops the old history; CreateList then rebuilds one entry per object and
		// restarts recording.
		Lists = new List<ListToRecord>();
		
		yield return new WaitForSeconds (0.1f);
		
		CurrentFrame = 1;
		
		CreateList ();
		
	}
	
}
