/*
 * Turns the player and camera from touch drags: each moved touch inside the attached guiTexture
 * changes yaw and pitch, the player takes only yaw and the camera takes both.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public Transform player;

	public  Transform cammera;

	Vector3 oRotation;
	public float speed = 0.1f;
	private float pitch;
	private float yaw;
	/// <summary>
	/// 64 marks that no finger is watched, and it is restored when the watched touch ends.
	/// </summary>
	public int touch2Watch = 64;
	public static int currTouch;
	
	void Start ()
	{
		oRotation = player.eulerAngles;
		pitch = oRotation.x;
		yaw = oRotation.y;
	}
	void Update()
	{
		if (Input.touches.Length <= 0)
		{}
		else
		{
			foreach(Touch touch in Input.touches)
			{
				// Static, so every instance shares the id of the last touch read.
				currTouch = touch.fingerId;
	 
	
				if (guiTexture != null && guiTexture.HitTest(touch.position))
				{
	 
					if ( touch.phase == TouchPhase.Began){ touch2Watch = currTouch;}
		
				
					if (touch.phase == TouchPhase.Moved)
					{
						// A 100-pixel drag at speed 0.1 over a 0.02 s frame changes the angle by
						// 0.2 degrees.
						pitch -= touch.deltaPosition.y * speed * Time.deltaTime;
						yaw += touch.deltaPosition.x * speed * Time.deltaTime;
						// The clamp to ±80 degrees keeps the camera from flipping over vertically.
						pitch = Mathf.Clamp(pitch, -80, 80);	
						Debug.Log(pitch);
						player.eulerAngles = new Vector3(0,yaw,0);
						cammera.rotation = Quaternion.Euler(pitch,yaw,0);
						}
				}
					if (touch.phase == TouchPhase.Ended)
					{
						if (currTouch == touch2Watch || Input.touches.Length <= 0) 
						{
			
							touch2Watch = 64;
			
						}
					}
			}
		}
	}
}
