using UnityEngine;

public class SaveScale : MonoBehaviour 
{

	Transform myTrans;
	float widthHeightRatio;

	public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);

		// Use this for initialization
	void Start () 
	{
		myTrans = transform;
		SetScale ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		SetScale ();
	}
	
	void SetScale () 
	{
		widthHeightRatio = (float)Screen.width / (float)Screen.height;
		myTrans.localScale = new Vector3 (scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
	}
    
}
