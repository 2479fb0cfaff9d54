/*
 * Copies the current round state from Controladormg3 every frame into its own public fields and
 * into the HUD: food sprite and name, rounds left, score, and a slider of hits. TelaCmg3, TelaEmg3
 * and FeedBackMG3 read these copies, while Controladormg3 writes matriz_respostas and matriz_tempo
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GerenciadorMg3 : MonoBehaviour
{
    public Controladormg3 controladormg3;
    public int[] indices_usados;
    public int conta_rodadas;
    public Sprite sprite_alimento;
    public Image imagem_alimento;
    public Text nome_alimento;
    public Text texto_score;
    public int total_Alimentos;
    public int pontos;

    public int tempo_total;
    public int tempo_usado;
    public int tempo_aux;
    //Quantidade de erros
    public int quantidade_erros;
    //Quantidade de acertos
    public int quantidade_acertos;
    public string grupo_alimento;
    public int ciclo;
    public Slider slider;

    //matriz
    public bool[] matriz_respostas = new bool[20];
    public float[] matriz_tempo = new float[20];
    public Text Texto_rodada;


    void Awake()
    {
        // Twenty slots, the round count of cycle 3, the largest.
        indices_usados = new int[20];
    }

    public void OnEnable()
    {

    }
    public void Start()
    {
    }


    void Update()
    {
        //CONTROLADORMG3
        ciclo = int.Parse(controladormg3.ciclo);
        // Seconds for the whole game: max_cron 10 and max_alim 10 give 100.
        tempo_total = int.Parse(controladormg3.max_cron) * int.Parse(controladormg3.max_alim);
        conta_rodadas = controladormg3.contador_de_rodadas;

        // The controller's counter is already incremented for the food on screen, so round n sits
        // at index n-1; this needs the counter to be at least 1.
        indices_usados[conta_rodadas - 1] = controladormg3.indices_usados[conta_rodadas - 1];
        // Rounds left including the current one: with a maximum of 10 at round 3 it shows 8.
        Texto_rodada.text = (int.Parse(controladormg3.max_alim) - conta_rodadas + 1).ToString();
        // Sprites are named by food id, so id 17 loads the Resources sprite "17".
        sprite_alimento = Resources.Load<Sprite>(indices_usados[conta_rodadas - 1].ToString());
        imagem_alimento.sprite = sprite_alimento;
        //nomeia o alimento
        nome_alimento.text = controladormg3.nome_alimento;

        //Atribuir a pontuacao feita no controladormg3
        pontos = controladormg3.pontos;
        texto_score.text = pontos.ToString(); //converter para string para aparecer na tela
        grupo_alimento = controladormg3.grupo_alimentar;

        tempo_usado = (int)controladormg3.tempo_ultilizado;


        quantidade_erros = controladormg3.quantidade_erros;
        quantidade_acertos = controladormg3.quantidade_acertos;


        slider_controle();

    }
    public void slider_controle()
    {
        slider.minValue = 0;
        slider.maxValue = int.Parse(controladormg3.max_alim);
        // The bar fills with hits, not with rounds played.
        slider.value = quantidade_acertos;

    }
}
