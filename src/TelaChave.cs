/*
 * Shows the key screen for a countdown, then loads plataforma1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TelaChave : MonoBehaviour
{

    public Gerenciador gerenciador;
    public Score score;

    public GameObject tela;

    public float timeLeft = 10.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;

        // Mathf.Round rounds 0.5 to 0, so the switch happens once timeLeft reaches 0.5, about 9.5
        // seconds after the default 10.
        if(Mathf.Round(timeLeft) < 1)
        {
            Debug.Log("TelaChave: Acabou o tempo!");
            SceneManager.LoadScene("plataforma1"); 
        }
    }
}
