/*
 * Turns player by swiping over this object's GUITexture, setting its Euler angles directly from
 * accumulated pitch and yaw with no smoothing.
 */
using UnityEngine;

public class SwipeRotation : MonoBehaviour 
{
    
    Vector3 oRotation; 
    
    public Transform player;

    public float speed = 0.1f; 
    
    float pitch;
    
    float yaw;
    
    // Use this for initialization
    void Start () 
    {
    
    }
    
    // Update is called once per frame
    void Update () 
    {
        
        if (Input.touchCount > 0) 
        {
        
            // Only the first touch's phase gates the update; once it is moving, every touch over
            // the texture adds to the angles.
            if (Input.GetTouch (0).phase == TouchPhase.Moved) 
            {
            
                
                
                foreach (Touch touch in Input.touches) 
                {
                    
                    if (guiTexture != null && guiTexture.HitTest (touch.position))
                    {
                
                        pitch -= touch.deltaPosition.y * speed * Time.deltaTime; 
                    
                        yaw += touch.deltaPosition.x * speed * Time.deltaTime; 
                        
                        
                        // Pitch stays within ±80 degrees; with speed 0.1, a 100-pixel upward drag
                        // in a 0.02 s frame lowers pitch by 0.2.
                        pitch = Mathf.Clamp (pitch, -80, 80);
            
                        player.eulerAngles = new Vector3(pitch, yaw, 0); 
                        
                    }
                    
                }
                
                  
            
            }
        
        }
        
    }
}
