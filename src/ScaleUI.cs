/*
 * Lets buttons flip shared static scaling flags and set the shared size. The instance bools choose
 * which flags one Scale call flips, so several flags can change together.
 */
using UnityEngine;

public class ScaleUI : MonoBehaviour
{
	public bool x;
	public bool y;
	public bool z;
	public bool minplus;
	public static bool ScaleX;
	public static bool ScaleY;
	public static bool ScaleZ;
	public static bool MinPlus;
	public static float size = 3;

	public void Size(float size2)
	{
		size = size2;
	}

	public void Scale()
	{
		if(x)
		{
			ScaleX = !ScaleX;
		}
		if(y)
		{
			ScaleY = !ScaleY;
		}
		if(z)
		{
			ScaleZ = !ScaleZ;
		}
		if(minplus)
		{
			MinPlus = !MinPlus;
		}
	}
}
