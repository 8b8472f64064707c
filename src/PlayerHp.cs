using UnityEngine;
using UnityEngine.UI;

public class PlayerHp : MonoBehaviour
{
    public int Hp;
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Hp <= 0)
        {
            Death();
        }
    }

    public void TakeDamagePlayer(int dem)
    {
        Hp -= dem;
        text.text = Hp.ToString();
        Debug.Log(Hp);
    }
    void Death()
    {
        gameObject.transform.position = new Vector3(0, 1, 0);
        Hp = 100;
        text.text = Hp.ToString();
    }
}
