/*
 * Tracks the minigame's hit and error counts and decides when the game ends. While flagdemenu is
 * 0, it waits for hits plus errors to reach exactly 40. It then swaps the game canvas and manager
 * for the inventory screen, which shows the win or loss character and text. Pressing Space on that
 * screen raises flagdemenu, after which every frame shows the feedback canvas instead. FeedBackMg4
 * reads vitoria and bonus_mg4 for its summary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleMg4 : MonoBehaviour
{
    public GameObject gerenciador;

    public GameObject canvasjogo;
    public GameObject canvasIventario;

    public GameObject canvasFeedBack;

    public Text texto;
    public int contadorAcertos;
    public int contadorErros;
    public int contadorAlimentos;
    public List<SpriteRenderer> personagens;
    public SpriteRenderer bloqueado;


    public Button botaoTelaInventario;
   public Button botaoTelaFeedback;
  

    //0------------- Aqui Jogo
    //1----Aqui Menu
    public int flagdemenu;
    void Awake()
    {

        botaoTelaInventario = botaoTelaInventario.GetComponent<Button>();

    }

    void Start()
    {

    }

    void Update()
    {
        if (flagdemenu == 0)
        {
            confereFim();

        }
        else
        {
            canvasIventario.SetActive(false);
            canvasFeedBack.SetActive(true);
        }

    }

    public void confereFim()
    {
        // The test is equality, not at least. Each full answer round in gerenciadorMG4 adds four
        // to these counters, so 40 is reached after ten rounds.
        if (contadorAcertos + contadorErros == 40)
        {
            canvasjogo.SetActive(false);
            gerenciador.SetActive(false);
            canvasIventario.SetActive(true);

            if (vitoria())
            {
                
                personagens[0].enabled = true;
                texto.text = "Parabéns você conquistou o item Poção Mágica !!! .";
                espacoparacontinuar();

            }
            else
            {
                
                personagens[1].enabled = true;
                bloqueado.enabled = true;
                texto.text = "Ops,você não conquistou o item nome";
                espacoparacontinuar();

            }

        }

    }




    public bool vitoria()
    {
        // 28 of 40 is 70 percent; the bonus in bonus_mg4 needs all 40.
        if (contadorAcertos >= 28)
        {
            return true;
        }



            return false;
    }

    public bool bonus_mg4()
    {
        if (contadorAcertos == 40)
        {
            return true;
        }



        return false;
    }

    public void botaomudaflag()
    {
        flagdemenu = 1;
        Debug.Log("<color=red>Fatal error:</color> AssetBundle not found");
    }
    public void espacoparacontinuar()
    {
        if (Input.GetKeyDown("space"))
        {
            flagdemenu = flagdemenu + 1;
            
        }
    }

}
