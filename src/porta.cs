using UnityEngine;

public class porta : MonoBehaviour {
    
    // Ativa a porta se aberta for true
    public bool aberta;
    public GameObject GOElementoMagico;
    public Player1 p1;
    // Controle de abertura da porta nao e mais pela interacao com a bruxa
   void Update()
    {
        aberta = p1.condicaoPorta;

        if (aberta == true && GOElementoMagico.activeInHierarchy == false)
        {

            GOElementoMagico.SetActive(true);
        }
        if (aberta == false && GOElementoMagico.activeInHierarchy == true)
        {

            GOElementoMagico.SetActive(false);
        }

    }
}
