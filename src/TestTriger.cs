/*
 * Lets the player get into and out of a car through this trigger volume, using button flags in
 * ButtonCar. Standing in the trigger sets BoolUniversal.CarOn. Pressing start then hides the
 * player and turns on the car camera. Pressing quit while inside turns the camera off and puts the
 * player back beside the car.
 */
using UnityEngine;

public class TestTriger : MonoBehaviour 
{

	public GameObject camer;

	bool Yavozle;

	bool Startt;

	bool YesIonCar;

	bool QutCar;

	bool TestCar;

	GameObject player;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (Yavozle || YesIonCar) 
		{
			
			BoolUniversal.CarOn = true;
			
		}
		
		if (Yavozle == true && ButtonCar.Starrt == true) 
		{
		
			Startt = true;
			
			ButtonCar.Starrt = false;
		
		
			// TestCar clears any quit press once per boarding, so a stale quit flag cannot eject
			// the player straight away.
			if (TestCar == false) 
			{
			
				ButtonCar.QutCar = false;
				
				TestCar = true;
				
				
			}
		}
		
		if (YesIonCar == true && ButtonCar.QutCar == true) 
			
		{
			
			BoolUniversal.CarOn = false;
			
			TestCar = false;
			
			QutCar = true;
			
			ButtonCar.QutCar = false;
			
		}
		
		
		if (YesIonCar == true && QutCar == true) 
		{

			camer.SetActive(false);

			// The player reappears 2 units above the trigger's position and 3 units along world z
			// from it.
			player.transform.position = new Vector3 (transform.position.x, transform.position.y + 2, transform.position.z + 3);

			player.SetActive(true);
			
			YesIonCar = false;
			
			QutCar = false;
			
			Startt = false;
			
			Yavozle = false;
				
		}
		
		
		
	}
	
	void OnTriggerStay (Collider other) 
	{
	
		if (other.tag == "Player") 
		{
			
			Yavozle = true;
			
				
				if (Startt == true) 
				{
				
					player = other.gameObject;
					
					other.gameObject.SetActive(false);

					camer.SetActive(true);

					Yavozle = false;

					YesIonCar = true;
					
				}
			
		}
		
		if (other.gameObject == null) 
		{
			
			Yavozle = false;
			
		}
		
	}
	
	void OnTriggerExit (Collider other) 
	{
		
		BoolUniversal.CarOn = false;

		Yavozle = false;
		
	}
	
	/// <summary>
	/// Entering clears both button flags, so presses made elsewhere do not act here.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		ButtonCar.Starrt = false;
		ButtonCar.QutCar = false;
		
	}
}
