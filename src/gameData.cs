/*
 * Keeps the player's state across scenes. One gameData object survives scene loads and holds the
 * general stats in Geral, the collected food ids split into fresh, processed and ultra-processed
 * lists, and loose result fields. Awake registers it with AlimentoInfo and removes later
 * duplicates. resetAll, or setGeral, must run before the increment methods, which dereference
 * geral.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[System.Serializable]
public class ListasAlimentos
{
    public List<int> listaAlimentosPro;
    public List<int> listaAlimentosUltra;
    public List<int> listaAlimentosIn;

    /// <summary>
    /// The arguments map in order to In, Pro, then Ultra, which differs from the order the fields
    /// are declared in.
    /// </summary>
    public ListasAlimentos(List<int> l1, List<int> l2, List<int> l3)
    {
        listaAlimentosIn = l1;
        listaAlimentosPro = l2;
        listaAlimentosUltra = l3;
    }
}

[System.Serializable]
public class Geral
{
    public string id;
    public string nome;
    public int pontuacao;
    public int fase;
    public float forca;
    public float velocidade;
    public int nivel;
    public int totalIn;
    public int totalPro;
    public int totalUltra;
    public float eficienciaColeta;

    /// <summary>
    /// nivel comes before forca here, though the fields list it after velocidade; setGeral passes
    /// its arguments in this same order.
    /// </summary>
    public Geral(
        string id,
        string nome,
        int pontuacao,
        int fase,
        int nivel,
        float forca,
        float velocidade,
        int totalIn,
        int totalPro,
        int totalUltra,
        float eficienciaColeta)
    {
        this.id = id;
        this.nome = nome;
        this.pontuacao = pontuacao;
        this.fase = fase;
        this.forca = forca;
        this.velocidade = velocidade;
        this.nivel = nivel;
        this.totalIn = totalIn;
        this.totalPro = totalPro;
        this.totalUltra = totalUltra;
        this.eficienciaColeta = eficienciaColeta;
    }
}

[System.Serializable]
public class gameData : MonoBehaviour
{
    public Geral geral;
    public ListasAlimentos alimentos;
    /// <summary>
    /// Both statics are set only by the first instance to wake, and they keep pointing at it after
    /// that.
    /// </summary>
    public static gameData instance;

    public static GameObject gameobject = null;
    public TextAsset fileAlimentos;
    public TextAsset fileCiclos;
    public string teste;

    public string[] matriz_nivel = { "Básico", "Intermediário", "Avançado" };
    public string nivel;
    public string total_de_erros;
    public string total_de_acertos;
    public string total_de_tempo;
    public string tempo_utilizado;
    public string tempo_nao_utilizado;
    public string inventario;
    public string pontos;
    public string bonus;
    public string total_pontos;
    public string velocidade;
    public string pulo;
    public bool isBonus;
    public bool isChave;
    public bool isMapa;
    public bool isPo;
    public bool isPocao;
    public bool isCajado;
    public float eficiencia_perguntas;
    public float[] matriz_tempos;
    public bool[] matriz_respostas;

    private void Awake()
    {
        teste = Resources.Load<TextAsset>("alimentos2").text;

        if (gameobject == null)
        {
            gameobject = gameObject;
            instance = this;
            AlimentoInfo.setGameData(this);
        }
        else if (gameobject != this)
        {
            // A later copy destroys its own object, so the first one stays the only one.
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }
    

    public void setGeral(string id, string nome, int pontuacao, int fase, int nivel, float forca, float velocidade, int totalIn, int totalPro, int totalUltra, float eficienciaColeta)
    {
        geral = new Geral(id, nome, pontuacao, fase, nivel, forca, velocidade, totalIn, totalPro, totalUltra, eficienciaColeta);
    }

    public void setListaAlimentos(List<int> l1, List<int> l2, List<int> l3)
    {
        alimentos = new ListasAlimentos(l1, l2, l3);
    }

    public void resetAll()
    {
        setGeral(string.Empty, string.Empty, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0, 0.0f);
        // Creates new list objects, so lists handed out earlier are replaced rather than cleared.
        setListaAlimentos(new List<int>(), new List<int>(), new List<int>());
    }

    public void incrementaTotalIn()
    {
        geral.totalIn++;
    }

    public void incrementaTotalPro()
    {
        geral.totalPro++;
    }

    public void incrementaTotalUltra()
    {
        geral.totalUltra++;
    }

    /// <summary>
    /// Overwrites the value instead of adding to it; the range of percentual is not checked.
    /// </summary>
    public void SetPercentualColeta(float percentual)
    {
        geral.eficienciaColeta = percentual;
    }

}
