using UnityEngine;

public class Sedentario : MonoBehaviour
{

    public GameObject sedentario;

    public float timeLeft;

    public Player1 p1;


    // Start is called before the first frame update
    void Start()
    {
        p1 = FindObjectOfType<Player1>();
        timeLeft = 15f;
    }

    // Update is called once per frame
    void Update()
    {

        timeLeft -= Time.deltaTime;
        if (timeLeft < 0 && p1 != null)
            Destroy(gameObject);
    }
}
