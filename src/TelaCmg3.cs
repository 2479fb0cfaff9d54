/*
 * Shows the right-answer popup. Each frame it reads the current food's name and group from
 * GerenciadorMg3 into the congratulation text. Space or the continue button hides the popup and
 * reactivates the game screen, which Controladormg3 turned off when it opened this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaCmg3 : MonoBehaviour
{
    public GameObject TelaC;
    public GameObject TelaDoGerenciador;

    public GerenciadorMg3 gerenciador;
    public string nome_alimento;
    public int indice;
    public int conta_indice;
    public string grupo_alimento = "nao tem ainda";
    public Text texto_resposta;
    public Text pontos_ganhos;
    public Button botao_continua;


    // Start is called before the first frame update
    void Start()
    {
        botao_continua.onClick.AddListener(botao_clicado);
    }

    // Update is called once per frame
    void Update()
    {
        //atribuir os valores do gerenciador aqui
        conta_indice = gerenciador.conta_rodadas - 1;
        // conta_rodadas already counts the food on screen, so subtracting one gives its slot;
        // indice is used only in the logs.
        indice = gerenciador.indices_usados[conta_indice];
        Debug.Log("conta incide =  " + conta_indice.ToString());
        Debug.Log(" indice  = " + indice.ToString());
        nome_alimento = gerenciador.nome_alimento.text;
        grupo_alimento = gerenciador.grupo_alimento;

        //atribuido aqui
        texto_resposta.text = "Parabéns!!!. O alimento " + nome_alimento + " pertence ao grupo de " + grupo_alimento + "!!!";

        if (Input.GetKeyDown("space"))
        {
            TelaC.SetActive(false);
            TelaDoGerenciador.SetActive(true);
        }
    }
    void botao_clicado()
    {

        TelaC.SetActive(false);
        TelaDoGerenciador.SetActive(true);
    }
}
