/*
 * TakeDamage lowers Hp, and the next Update that finds it at zero or below destroys the whole game
 * object.
 */
using UnityEngine;

public class EnemyHp : MonoBehaviour
{
    public int Hp;

    // Update is called once per frame
    void Update()
    {
        if (Hp <= 0)
        {
            Death();
        }
    }

    public void TakeDamage(int dem)
    {
        Hp -= dem;
    }
    void Death()
    {
        Destroy(gameObject);
    }
}
