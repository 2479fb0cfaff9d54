/*
 * Builds a summary from ControleMg4 once in Start, covering level, errors, magic item, bonus and
 * speed, and loads escolha_basico_4 when Space is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FeedBackMg4 : MonoBehaviour
{
    public Text infotxt;
    public ControleMg4  controle;
    string txtAux;

    private void Awake()
    {
        

       
    }
    void Start()
    {
        telaFeedback();
        
    }


    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            SceneManager.LoadScene("escolha_basico_4");
        }
    }

   
        public void telaFeedback()
    {
        txtAux = string.Empty;
        txtAux += "Nível: Basico \n";
        txtAux += "Quantidade de erros: " + controle.contadorErros + "\n";
        // Uses the same threshold as the end screen, so the item line matches what ControleMg4
        // showed.
        if (controle.vitoria() == true)
        {
            txtAux += "Item mágico: Poção Mágica\n";
        }
        else
        {
            txtAux += "Item mágico:  \n";
        }

        if (controle.bonus_mg4() == true)
        {
            txtAux += "Bonus: Conquistado \n"; 
        }
        else
        {
            txtAux += "Bonus: Nao Conquistado \n";
        }
       
       
        int acertos = controle.contadorAcertos;
        // Integer division by four, so 30 hits gives a top speed of 7 and 40 hits gives 10.
        int velocidade = acertos / 4;
        txtAux += "Acertou " + acertos + " Alimentos, sua\nvelocidade máxima é " + velocidade + ".\n";
        infotxt.text = txtAux;
    }

    


}
