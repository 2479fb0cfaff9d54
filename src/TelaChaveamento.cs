using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TelaChaveamento : MonoBehaviour
{

    public int faseAtual, nivel;
    public gameData dados;
    public List<GameObject> elementoMagico;

    public string[] info = { "básico", "intermediário", "avançado" };

    public Text txtDescricao;

    private void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        dados.setGeral("0", "Salvador", 0, 1, 0, 0, 0.0f, 0, 0, 0, 0.0f);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Desativa todas as telas
        foreach (GameObject pos in elementoMagico)
        {
            pos.SetActive(false);
        }
        // Mostrar a telinha inicial
        elementoMagico[faseAtual].SetActive(true);
        txtDescricao.text = "Nível " + info[nivel] + " - Fase " + (faseAtual+1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
