/*
 * Shows the inventory result for GerenciadorMg3. Every frame it evaluates vitoria and shows either
 * the winning character and text, or the losing character with the lock image. Space or the
 * continue button switches to the feedback screen. Start destroys the referenced Canvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TelaInventarioMG3 : MonoBehaviour
{
    public GerenciadorMg3 gerenciador;
    public GameObject Tela_inventario, Tela_feedBack,Canvas;
    public List<SpriteRenderer> imgBloqueado;
    public List<SpriteRenderer> personagem;
    public Text texto_info;
    public Button botao_continua;

    private void OnEnable()
    {

    }
    void Start()
    {
        Destroy(Canvas);
        botao_continua.onClick.AddListener(botao_sair);
    }


    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            Tela_feedBack.SetActive(true);
            Tela_inventario.SetActive(false);

        }


        // Both checks repeat every frame, so the text follows any later change in the manager's
        // counts.
        if (vitoria())
        {
            personagem[0].enabled = true;
            texto_info.text = "Parabéns você conquistou o item  Pó Mágico";
        }

        if (vitoria() == false)
        {
            personagem[1].enabled = true;
            imgBloqueado[0].enabled = true;
            texto_info.text = "Ops, você não conquistou o item Pó Mágico";
        }
    }

    public bool vitoria()
    {

        // The required hits grow with ciclo: 7 for cycle 1, 10 for cycle 2 and 14 for cycle 3, and
        // any other cycle counts as a loss. For example, cycle 2 with 9 hits returns false.
        if (gerenciador.ciclo == 1)
        {
            if (gerenciador.quantidade_acertos >= 7)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        if (gerenciador.ciclo == 2)
        {
            if (gerenciador.quantidade_acertos >= 10)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        if (gerenciador.ciclo == 3)
        {
            if (gerenciador.quantidade_acertos >= 14)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        return false;

    }

    void botao_sair()
    {
        Tela_feedBack.SetActive(true);
        Tela_inventario.SetActive(false);
    }

}
