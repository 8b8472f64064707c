/*
 * Switches between two groups of objects: ObjectTrue shown with ObjectFalse hidden, or the
 * reverse.
 */
using UnityEngine;

public class GuIActive : MonoBehaviour
{
	bool On;
	public bool IsBool;
	public GameObject[] ObjectTrue;
	public GameObject[] ObjectFalse;


	public void GUIActive()
	{
		if(IsBool)
		{
			// With IsBool, each call alternates the two states, starting with ObjectTrue shown
			// because On starts false. Without it, every call forces ObjectTrue on and ObjectFalse
			// off.
			On = !On;
			if(On)
			{
				for(int i = 0; i<ObjectTrue.Length ; i++)
				{
					ObjectTrue[i].SetActive(true);
				}
				for(int i = 0; i<ObjectFalse.Length ; i++)
				{
					ObjectFalse[i].SetActive(false);
				}
			}
			else
			{
				for(int i = 0; i<ObjectTrue.Length ; i++)
				{
					ObjectTrue[i].SetActive(false);
				}
				for(int i = 0; i<ObjectFalse.Length ; i++)
				{
					ObjectFalse[i].SetActive(true);
				}
			}
		}
		else
		{
			for(int i = 0; i<ObjectTrue.Length ; i++)
			{
				ObjectTrue[i].SetActive(true);
			}
			for(int i = 0; i<ObjectFalse.Length ; i++)
			{
				ObjectFalse[i].SetActive(false);
			}
		}

	}
}
