/*
 * Button handlers for a pause panel: reload the running scene by index, load the "MenuStyle"
 * scene, close the panel while reshowing pricel, and move player to (0,1,0).
 */
using UnityEngine;

public class PauseMEnu : MonoBehaviour 
{

    public GameObject panelpause;

    public GameObject pricel;

    public GameObject player;

    public void Restart()
    {
         Application.LoadLevel(Application.loadedLevel);
    }
    public void Menu()
    {
         Application.LoadLevel("MenuStyle");
    }
    public void Resume()
    {
    	pricel.SetActive(true);

    	panelpause.SetActive (false);

    }
    public void Spawn()
    {
        player.transform.position = new Vector3(0,1,0);
    }
}
