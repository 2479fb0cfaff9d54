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
       
       
        int aux_lent = (controle.contadorAcertos);
        int aux_velo = aux_lent / 4;
        txtAux += "Acertou " + aux_lent + " Alimentos, sua\nvelocidade máxima é " + aux_velo + ".\n";
        infotxt.text = txtAux;
    }

    


}
