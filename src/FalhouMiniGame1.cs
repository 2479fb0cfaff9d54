using UnityEngine;
using UnityEngine.SceneManagement;

public class FalhouMiniGame1 : MonoBehaviour {

    public Gerenciador gerenciador;
	public Score score;
	
    // Define o tempo
    public float timeLeft = 10.0f;
    public GameObject tela;


    // Use this for initialization
    void Start ()
    {
		
    }
	
	// Update is called once per frame
	void Update ()
    {
        timeLeft -= Time.deltaTime;
        if (Mathf.Round(timeLeft) < 1)
        {
            Debug.Log("TelaChave: Acabou o tempo!");
            SceneManager.LoadScene("menu"); 
			
        }
    }
}
