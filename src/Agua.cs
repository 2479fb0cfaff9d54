/*
 * Counts down fifteen seconds from Start and destroys its own GameObject once time runs out, but
 * only while a Player1 exists in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Agua : MonoBehaviour
{
    public GameObject agua;
    public float timeLeft;
    public Player1 p1;
    void Start()
    {
        p1 = FindObjectOfType<Player1>();
        timeLeft = 15f;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        if(timeLeft < 0 && p1 != null)
        {
            Destroy(this.gameObject);
        }   
    }
}
