/*
 * Builds the end-of-minigame results screen. On Start it reads the counters that GerenciadorMg3
 * mirrors from Controladormg3, derives the level name, unused time, score and bonus, and writes
 * them as strings into the shared gameData object before filling the UI texts through
 * initTelaDesempenho. vitoria decides whether the "Pó Mágico" item is won, and bonus_mg3 decides
 * whether the bonus is added; both work from the hit count for the current cycle. Either space or
 * the exit button loads the "escolha_basico_3" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FeedBackMG3 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake from the parent object, replacing any value given in the inspector.
    /// </summary>
    public GerenciadorMg3 gerenciador;
    public GameObject Tela_inventario;
    public GameObject Tela_feedBack;
    public gameData data;


    public string snivel;
    public bool sairTela;
    public Text infotxt;

    public int Nivel;
    public int Perguntas;
    public int Erros;
    public int Acertos;
    /// <summary>
    /// Whole seconds, taken from GerenciadorMg3's int fields.
    /// </summary>
    public int TempoDisponivel;
    public int TempoUtilizado;
    public int TempoNaoUtilizado;
    public int bonus;
    public int pontuacaoTotal;
    public Button botaoSair;

    //Parte da Pontuacao
    public int total_alimentos;
    //Parte dos reultados

    //TEXTOS
    public Text nivel;
    public Text total_alimentos_text;
    public Text total_acertos;
    public Text total_erros;
    public Text total_tempo;
    public Text tempo_utilizado;
    public Text inventario;
    public Text pontos;
    public Text bonustext;
    public Text total_pontos;
    public Text velocidade_inicial;
    public Text pulo_inicial;


    void Awake()
    {
        data = GameObject.Find("GameData").GetComponent<gameData>();
        gerenciador = GetComponentInParent<GerenciadorMg3>();
        // The listener is added once, in Awake, so each click calls botao_sair a single time.
        botaoSair.onClick.AddListener(botao_sair);
    }
    void Start()
    {

        // ciclo is parsed from Controladormg3 by GerenciadorMg3 each frame, so the manager must
        // have run at least one Update before this Start.
        Nivel = gerenciador.ciclo;

        //SALVAR NO GAMEDATA
        if (Nivel == 1)
        {
            //Transformado em String, isso é aplicável em todos os ciclos
            snivel = "Básico";
            // Only this branch assigns bonus and total_alimentos; the other levels keep whatever
            // values these fields already hold.
            bonus = 100;
            data.bonus = bonus.ToString();
            data.nivel = "basico";
            //pegar a matriz que tem as respostas aqui e passar pra uma de 10 que é no game data
            data.matriz_respostas = new bool[10];
            // The per-round arrays have 20 slots, but level 1 has 10 rounds, so only slots 0 to 9,
            // rounds 1 to 10, are copied.
            data.matriz_tempos = new float[10];

            System.Array.Copy(gerenciador.matriz_respostas, data.matriz_respostas, 10);
            System.Array.Copy(gerenciador.matriz_tempo, data.matriz_tempos, 10);

            // This is the divisor for eficiencia_perguntas below; with 10 foods, 7 hits give 0.7.
            total_alimentos = 10;


        }
        else if (Nivel == 2)
        {
            snivel = "Intermediario";
            data.nivel = "intermediario";
        }
        else
        {
            snivel = "Avançado";
            data.nivel = "avancado";
        }

        //ERROS E ACERTOS
        Erros = gerenciador.quantidade_erros;
        data.total_de_erros = Erros.ToString();

        Acertos = gerenciador.quantidade_acertos;
        //velocidade
        data.total_de_acertos = Acertos.ToString();

        // The speed stored is simply the hit count.
        data.velocidade = Acertos.ToString();


        // tempo_usado is the controller's float time truncated to int by GerenciadorMg3.
        TempoUtilizado = gerenciador.tempo_usado;
        data.tempo_utilizado = TempoUtilizado.ToString();
        //TEMPO INICIAL

        TempoDisponivel = gerenciador.tempo_total;

        data.total_de_tempo = TempoDisponivel.ToString();
        //PULO E TEMPO SOBRANDO
        TempoNaoUtilizado = TempoDisponivel - TempoUtilizado;
        // Example: 100 s available and 37 s used leave 63, which is also stored as pulo.
        data.tempo_nao_utilizado = TempoNaoUtilizado.ToString();

        data.pulo = TempoNaoUtilizado.ToString();


        // This is the score before the bonus. The controller adds 7 per right answer and takes 5
        // per wrong one, floored at 0, so 10 right answers give 70.
        pontuacaoTotal = gerenciador.pontos;

        data.pontos = pontuacaoTotal.ToString();

        //Parte da eficiência  
        data.eficiencia_perguntas = (float)Acertos / total_alimentos;


        // Must run after every field above is set, because it displays them and adds the bonus.
        initTelaDesempenho();



    }

    // Update is called once per frame
    void Update()
    {
        // Space goes to the same scene as the exit button.
        if (Input.GetKeyDown("space"))
        {
            SceneManager.LoadScene("escolha_basico_3");
        }
    }


    private void initTelaDesempenho()
    {

        nivel.text = "Nível: " + snivel;
        total_erros.text = "Total de Erros: " + Erros.ToString();
        total_tempo.text = "Total de Tempo: " + TempoDisponivel.ToString() + " s.";

        tempo_utilizado.text = "Tempo Utilizado: " + TempoUtilizado.ToString() + " s.";

        //válido para os 3 ciclos
        if (vitoria())
        {
            // isPo is set to match the result, so a win sets it to true and a loss resets it to
            // false.
            data.isPo = true;
            data.inventario = "Inventario: Conquistou o item Pó Mágico !";
            inventario.text = "Inventario: Conquistou o item Pó Mágico !";
        }
        else
        {
            data.isPo = false;
            inventario.text = "Inventario: não conquistou o item Pó Mágico !";
        }
        pontos.text = "Pontos: " + pontuacaoTotal;
        // Checked separately from vitoria; the level-1 bonus needs all 10 hits, which also
        // satisfies victory.
        if (bonus_mg3())
        {
            bonustext.text = "Bonus: Conquistado " + bonus;
            data.isBonus = true;
            // Example: 70 points plus a bonus of 100 gives 170.
            pontuacaoTotal = bonus + pontuacaoTotal;
            data.total_pontos = pontuacaoTotal.ToString();

        }
        else
        {
            bonustext.text = "Bonus: não conquistou!";
        }

        total_pontos.text = "Total Pontos: " + pontuacaoTotal;
        // Written in both cases; with a bonus this repeats the value already stored above.
        data.total_pontos = pontuacaoTotal.ToString();

        //velocidade = acertou quantas perguntas mais pulo = tempo que sobrou

        velocidade_inicial.text = "Acertou " + Acertos + " perguntas" + ", sua velocidade máxima é " + Acertos + ".";
        pulo_inicial.text = "Economizou " + TempoNaoUtilizado + " segundos" + ", seu pulo máximo é " + TempoNaoUtilizado + ".";


    }
    private void botao_sair()
    {
        SceneManager.LoadScene("escolha_basico_3");
    }
    /// <summary>
    /// Hit thresholds per cycle are 7 of 10, 10 of 15 and 14 of 20 rounds. Any other cycle returns
    /// false.
    /// </summary>
    public bool vitoria()
    {
        if (gerenciador.ciclo == 1)
        {
            if (gerenciador.quantidade_acertos >= 7)
            {
                return true;
            }
            return false;
        }
        else if (gerenciador.ciclo == 2)
        {
            if (gerenciador.quantidade_acertos >= 10)
            {
                return true;
            }
            return false;
        }
        else if (gerenciador.ciclo == 3)
        {
            if (gerenciador.quantidade_acertos >= 14)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Uses exact equality: 10 hits at levels 1 and 2, and 20 at level 3; any other count or cycle
    /// gives false.
    /// </summary>
    public bool bonus_mg3()
    {

        //100 pontos
        if (gerenciador.ciclo == 1)
        {
            if (gerenciador.quantidade_acertos == 10)
            {
                return true;
            }
            return false;
        }
        else if (gerenciador.ciclo == 2)
        {
            if (gerenciador.quantidade_acertos == 10)
            {
                return true;
            }
            return false;
        }
        else if (gerenciador.ciclo == 3)
        {
            if (gerenciador.quantidade_acertos == 20)
            {
                return true;
            }
            return false;
        }
        return false;
    }





}
