/*
 * Drives a networked player. The owning instance moves its CharacterController from the joystick
 * touch, while every other instance turns off its camera and audio listener and glides toward
 * positions received over the network. OnSerializeNetworkView either writes the owner's position
 * or records a new interpolation segment, which SyncedMovement then plays each frame.
 */
using UnityEngine;

public class PlayerMoved : MonoBehaviour
{
	public Transform player;
	public float playSpeed;
	private Vector3 oJoyPos;
	public int touch2Watch = 64;
	private Vector3 joyDelta;
	public Transform joyTransform;
	public GUITexture joystic;
	public float maxJoyDelta = 0.05f;
	
	private Vector3 moveDirection = Vector3.zero;
	public float gravity = 20.0f;
	private CharacterController controller;
	public Camera cam;

	private float lastSynchronizationTime = 0f;
	private float syncDelay = 0f;
	private float syncTime = 0f;
	private Vector3 syncStartPosition = Vector3.zero;
	private Vector3 syncEndPosition = Vector3.zero;
	
	public static int currTouch = 0;
	
	void Awake() {
		cam = transform.GetComponentInChildren <Camera>();
		controller = GetComponentInChildren<CharacterController>();
	}
	
	void  Start ()
	{
		joyTransform = joystic.transform;
		oJoyPos = joyTransform.position;
	}
	
	void  Update ()
	{
		if(networkView.isMine){
			if(Input.touches.Length <= 0)
			{
			}
			else
			{
				foreach (Touch touch in Input.touches)
				{
					currTouch = touch.fingerId;
					if ( joystic.guiTexture!=null &&  joystic.guiTexture.HitTest( touch.position ) && touch.phase == TouchPhase.Began )
					{
						touch2Watch = currTouch;
					}
					
					if (touch.phase == TouchPhase.Moved && currTouch == touch2Watch)
					{
						joyTransform.position = MoveJoystic (touch);
						// Moved frames apply movement and Stationary frames repeat it, so holding
						// the stick still keeps walking in the last joyDelta direction.
						ApplyDeltaMove();
					}
					
					if (touch.phase == TouchPhase.Stationary && currTouch == touch2Watch)
					{
						ApplyDeltaMove();
					}
					
					if (touch.phase == TouchPhase.Ended && currTouch == touch2Watch)
					{
						joyTransform.position = oJoyPos;
						touch2Watch = 64;
					}
				}
			
			}
		}
		else{
			if(cam.enabled){
				cam.enabled = false;
				cam.gameObject.GetComponent<AudioListener>().enabled = false;
			}
			SyncedMovement();
		}
	}
	
	void ApplyDeltaMove()
	{
		// joyDelta is a unit vector, so speed is playSpeed units per second however far the stick
		// is pushed; its x maps to the player's right and its z to forward.
		controller.Move((player.forward * joyDelta.z + player.right * joyDelta.x) * playSpeed * Time.deltaTime);
	}
	
	Vector3 MoveJoystic(Touch touch)
	{
		float posX = touch.position.x/Screen.width;
		float posY = touch.position.y/Screen.height;
		
		Vector3 tempPos = new Vector3(Mathf.Clamp(posX, oJoyPos.x-maxJoyDelta, oJoyPos.x + maxJoyDelta) ,Mathf.Clamp(posY, oJoyPos.y-maxJoyDelta, oJoyPos.y + maxJoyDelta), 0);
		
		joyDelta= new Vector3(tempPos.x - oJoyPos.x, 0, tempPos.y - oJoyPos.y).normalized;
		
		return tempPos;
	}
	
	 void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
		Vector3 syncPosition = Vector3.zero;
		if (stream.isWriting) {
			syncPosition = transform.position;
			stream.Serialize(ref syncPosition);
		} else {
			stream.Serialize(ref syncPosition);

			syncTime = 0f;
			// The gap between the last two updates becomes the time allowed for the new segment,
			// and starting from the current position avoids a jump.
			syncDelay = Time.time - lastSynchronizationTime;
			lastSynchronizationTime = Time.time;
			
			syncStartPosition = transform.position;
			syncEndPosition = syncPosition;
			
			Debug.Log(networkView.viewID + " " + syncStartPosition + " " + syncEndPosition);
		}
	}
	
	private void SyncedMovement() {
		syncTime += Time.deltaTime;
		// Example: updates 0.1 s apart give syncDelay 0.1, so 0.05 s later the player is halfway.
		// Lerp clamps t, so the player holds at the end point until the next update.
		transform.position = Vector3.Lerp(syncStartPosition, syncEndPosition, syncTime / syncDelay);
	}

}
