/*
 * Swaps an Image between two sprites on each ChangeSprite call. The first call shows sprite1,
 * since setSprite starts false.
 */
using UnityEngine;

public class SpriteGUI : MonoBehaviour
{
	public Sprite sprite1;
	public Sprite sprite2;
	bool setSprite;
	public UnityEngine.UI.Image image;
	void Start()
	{
		image = GetComponent<UnityEngine.UI.Image>();
	}
		
	public void ChangeSprite ()
	{
		setSprite =! setSprite;
		if(setSprite)
		{
			image.sprite = sprite1;
		}
		else
		{
			image.sprite = sprite2;
		}
	}
}
