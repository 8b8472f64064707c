/*
 * Holds game-wide toggle flags in static fields, so every instance and other scripts such as
 * FireBall read the same values. Each button instance flips the flag chosen by its number, and
 * Update mirrors CarOn onto its Car object.
 */
using UnityEngine;

public class BoolUniversal : MonoBehaviour
{
	public static bool fire; 
	public static bool brosit;
	public static bool gravy;
	public static bool froze;
	public static bool delete;
	public static bool screplenie;
	public static bool hide;
	public static bool duplicate;
	public static bool Truster;
	public static bool TrusterOn;
	public int number;
	public static bool CarOn;
	public GameObject Car;
	public static bool fireWepon;
	// Use this for initialization
	void Awake()
	{
		if(Car != null)
		{
			Car.SetActive(false);
		}
	}

	public void BoolActive()
	{
		// number picks which flag to flip; values outside 1 to 9 change nothing.
		if(number == 1)
			fire = !fire;
		if (number == 2)
			brosit = !brosit;
		if(number == 3)
				gravy = !gravy;
		if(number == 4)
				froze = !froze;
		if(number == 5)
				delete = !delete;
			if(number == 6)
				screplenie = !screplenie;
			if(number == 7)
				hide = !hide;
			if(number == 8)
				duplicate = !duplicate;
			if(number == 9)
				Truster = !Truster;
	}
	// Update is called once per frame
	void Update()
	{
		if(Car != null)
		{
			// This runs every frame, so a change to CarOn anywhere shows or hides Car on the next
			// frame.
			if(CarOn)
			{
				Car.SetActive(true);
			}
			else
			{
				Car.SetActive(false);
			}
		}
	}
	public void TrustOn()
	{
		TrusterOn = true;
	}
	public void TrustOff()
	{
		TrusterOn = false;
	}
	public void FireOn()
	{
		fireWepon = true;
	}
	public void FireOff()
	{
		fireWepon = false;
	}
}
