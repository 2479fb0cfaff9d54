/*
 * Shows one screen of the tela list at a time, with tela[0] first. The left and right arrow keys
 * move the index with wraparound, and changed() turns on only the screen at that index.
 */
using UnityEngine;
using System.Collections.Generic;

public class TelaEscolhaControlador : MonoBehaviour
{
    public List<GameObject> tela;
    public gameData dados;

    public int estadoAtual = 0;
    // Use this for initialization
    void Start()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        foreach (GameObject mudar in tela)
        {
            mudar.SetActive(false);
        }
        tela[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow)) actionEsquerda();
        if (Input.GetKeyDown(KeyCode.RightArrow)) actionDireita();
    }

    void actionEsquerda()
    {
        // Going left from 0 wraps to the last screen: with 4 screens, 0 goes to 3. Going right
        // uses modulo: 3 becomes (3+1)%4 = 0.
        if (estadoAtual >= 1) estadoAtual -= 1;
        else estadoAtual = tela.Count - 1;
        changed();
    }

    void actionDireita()
    {
        estadoAtual = (estadoAtual + 1) % tela.Count;
        changed();
    }

    void changed()
    {        
        for (int i = 0; i < tela.Count; i++)
        {
            if (i == estadoAtual)
            {
                tela[i].SetActive(true);
            }
            else
            {
                tela[i].SetActive(false);
            }
        }
    }
}
