/*
 * Button handlers set the static flags Starrt and QutCar to true, and nothing here resets them.
 */
using UnityEngine;

public class ButtonCar : MonoBehaviour 
{
	public static bool Starrt;
	public static bool QutCar;
	void Start () 
	{

	}

	public void Startt()
	{
		Starrt = true;
	}
	public void QutCarr()
	{
		QutCar = true;
	}
	void Update () 
	{

	}
}
