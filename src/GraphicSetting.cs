/*
 * SetQuality switches Unity's active quality level to the index stored in number.
 */
using UnityEngine;

public class GraphicSetting : MonoBehaviour
{
		public int number;
		public void SetQuality ()
		{
				QualitySettings.SetQualityLevel (number);
		}
}
