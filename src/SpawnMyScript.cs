/*
 * Draws a "Spawn" button and, when it is pressed, creates PlayerPrefab at this transform through
 * Unity's legacy networking so the object appears on connected peers.
 */
using UnityEngine;

public class SpawnMyScript : MonoBehaviour 
{
    
    public GameObject PlayerPrefab;
    
    private GameObject _go;  
    
    // Use this for initialization
    void Start () 
    {
    
    }
    
    // Update is called once per frame
    void Update () 
    {
    
    }
    
    void OnGUI() 
    {
    
        // The 100-wide button is centred horizontally, with its top edge at half the screen
        // height.
        if(GUI.Button(
            new Rect(
                (Screen.width - 100) / 2,
                Screen.height / 2,
                100,
                75
                ),
            "Spawn"
            )
         )
        
        {
                
            Spawn();
            
        }
        
    
    }
    
    void Spawn() 
    {
    
        // The last argument is the network group the instantiation is sent in.
        _go = (GameObject)Network.Instantiate(PlayerPrefab, transform.position, transform.rotation, 1);
    
    
    }

}
