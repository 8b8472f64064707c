using UnityEngine;

public class WeaponMeneger : MonoBehaviour
{
	
	public GameObject[] weapons;
	int weponNumber;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

		if(weponNumber>=weapons.Length)
		{
			weponNumber = 0;
		}
		weapons[weponNumber].SetActive(true);
		for (int i = 0; i < weapons.Length; i++) 
        {
     
            if( i != weponNumber )
            {
                 weapons[i].SetActive(false);
            }
        }
    }
	public void NextWep() 
    {
		weponNumber ++;
	}
}
