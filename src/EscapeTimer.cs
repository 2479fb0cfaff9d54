using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapeTimer : MonoBehaviour
{

    public float timeLeft;
    public GameObject tela;
    public string cena;


    // Use this for initialization
    void Start()
    {
        timeLeft = 15;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (Mathf.Round(timeLeft) < 0.1)
        {
            Debug.Log("EscapeTimer: Acabou o tempo!");

            CarregaTela(tela);
        }
    }

    //cria uma tela passada por parâmetro (nome) e retorna a tela criada.
    public GameObject CarregaTela(GameObject nome)
    {
        Destroy(this.gameObject);

        // Cria a tela com nome definido (nome)
        tela = GameObject.Instantiate(nome);


        return tela;
    }

    public void CarregaCena(string cena)
    {
        SceneManager.LoadScene(cena);
    }

    
}
