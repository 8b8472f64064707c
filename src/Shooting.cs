/*
 * Fires a raycast weapon while the shared fire flag is set and the weapon object is active,
 * spacing shots with a timer and mirroring the flag into the Fire animator parameter.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
    public float distance = 100f;
    public GameObject ak;
	public int demage;
	float timer;
	public float timeBetwenShot = 0.2f;
	public Animator anim;
	public GameObject sledOtFire;
	public AudioSource zvuk;
	void Start()
	{
		
	}
    void Update()
    {
		
		
		 // With 0.2 s spacing at 60 fps, about twelve frames pass between shots.
		 timer += Time.deltaTime;
		if(ak.activeSelf &&
		BoolUniversal.fireWepon &&
		timer >= timeBetwenShot)
		{
			Shot();
		}
		if (ak.activeSelf)
		{
			if(BoolUniversal.fireWepon)
			{
				anim.SetBool("Fire",true);
			}
			else
				anim.SetBool("Fire",false);
			
		}
    }
	
	void Shot()
	{
		zvuk.Play();
		// The sound plays and the timer resets even when the ray hits nothing.
		timer = 0f;
       Ray ray = new Ray(transform.position,transform.forward);
	   
        RaycastHit hit;
        if(Physics.Raycast(ray, out hit, distance))
        {
			EnemyHp target = hit.collider.gameObject.GetComponent<EnemyHp>();
			if(target != null)
			{
				target.TakeDamage(demage);
			}
			
			// Spawns sledOtFire at any hit point, enemy or not.
			Instantiate(sledOtFire,hit.point , transform.rotation);
        }
	}
}
