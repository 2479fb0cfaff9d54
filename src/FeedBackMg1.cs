/*
 * Shows the end-of-minigame summary by copying values from the gameData component on the GameData
 * object into UI texts when it starts. Awake fetches that component first so Start can read it.
 * With zero errors, Start also adds the bonus to the stored point total and raises the stored
 * speed and jump force, so those changes stay in the shared data. After one second, every frame
 * checks for Space or Return, removes the Score component and loads the escolha_basico_1 scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FeedBackMg1 : MonoBehaviour
{

    public GameObject tela;
    public GameObject maincameramg1;
    // Gerenciador variáveis    
    //==============================
    // Tempo para troca de tela.
    public float timeLeft;

    // Variáveis de processamento e informações que virão do CSV.
    public string max_alim;
    public string taxa_pop_pouca;
    public string taxa_pop_media;
    public string taxa_pop_alta;
    public string max_cron;
    public int ciclo_atual;
    private Score score;

    public Text nivel;
    public Text total_alimentos;
    public Text total_acertos;
    public Text total_erros;
    public Text total_tempo;
    public Text tempo_utilizado;
    public Text inventario;
    public Text pontos;
    public Text bonus;
    public Text total_pontos;

    public Text velocidade_inicial;
    public Text pulo_inicial;

    public bool isSpaceKey;
    public gameData dados;
    public float delay;

    public float bonus_pulo = 20;
    public float bonus_velocidade = 1.0f;

    void Awake()
    {
        // GameObject.Find gives null when no object is named GameData, and GetComponent then
        // throws; Awake runs before Start, so dados is set in time.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }

    void Start()
    {
        isSpaceKey = false;
        timeLeft = 10;

        //Pega o Score
        score = FindObjectOfType<Score>();

        maincameramg1 = GameObject.FindWithTag("MainCamera");

        // geral.nivel is used as an index into matriz_nivel, so it must lie within that array's
        // bounds.
        nivel.text = "Nível: " + dados.matriz_nivel[dados.geral.nivel];
        Debug.Log("FeedBackMg1: O nível vale: " + nivel.text);

        total_erros.text = "Total de Erros: " + dados.total_de_erros;
        Debug.Log("FeedBackMg1: O total de erros vale: " + total_erros.text);

        total_tempo.text = "Total de Tempo: " + dados.total_de_tempo + " s.";
        Debug.Log("FeedBackMg1: O total dos tempos vale: " + total_tempo.text);

        tempo_utilizado.text = "Tempo Utilizado: " + dados.tempo_utilizado + " s.";
        Debug.Log("FeedBackMg1: O tempo utilizado vale: " + tempo_utilizado.text);

        inventario.text = "Inventario: " + dados.inventario;
        Debug.Log("FeedBackMg1: O Inventario vale: " + inventario.text);

        pontos.text = "Pontos: " + dados.total_pontos;
        Debug.Log("FeedBackMg1: Pontos vale: " + pontos.text);

        // The error count is compared as text, so the bonus applies only when it is stored exactly
        // as "0".
        if (dados.total_de_erros == "0")
        {
            dados.isBonus = true;
            
            bonus.text = "Bonus: " + dados.bonus;

            // Both totals are held as strings, so they are parsed, summed and written back; for
            // example "120" plus "30" stores "150", which the total line below then shows.
            dados.total_pontos = (int.Parse(dados.total_pontos) + int.Parse(dados.bonus)).ToString();

            // Speed rises by bonus_velocidade (1.0 by default) and jump force by bonus_pulo (20 by
            // default) inside dados.geral, so each FeedBackMg1 that starts with zero errors adds
            // them again.
            dados.geral.velocidade = dados.geral.velocidade + bonus_velocidade;
            dados.geral.forca = dados.geral.forca + bonus_pulo;
        }
        else
        {
            bonus.text = "Bonus: não conquistou!";
        }
        Debug.Log("FeedBackMg1: Bonus vale: " + bonus.text);

        total_pontos.text = "Total Pontos: " + dados.total_pontos;
        Debug.Log("FeedBackMg1: O total de Pontos vale: " + total_pontos.text);


        velocidade_inicial.text ="Acertou " +dados.total_de_acertos+ " perguntas, sua velocidade máxima é " + dados.velocidade + ".";
        Debug.Log("FeedBackMg1: O total de erros vale: " + velocidade_inicial.text);

        pulo_inicial.text = "Economizou " + dados.tempo_nao_utilizado + " segundos, seu pulo máximo é " + dados.pulo + ".";
        Debug.Log("FeedBackMg1: O total de erros vale: " + pulo_inicial.text);
    }

    public void Update()
    {
       
            delay += Time.deltaTime;            
            

            // delay is never reset, so once one second has passed the keys are polled on every
            // frame.
            if (delay >= 1)
            {
                PegaEspaco();
            }
        
    }

    // Vai para a tela atual passada por parâmetro (nome).
    public GameObject CarregaTela(GameObject nome)
    {
        // Destroy a tela anterior, para não ficar criando obj desnecessário.
        Destroy(this.gameObject);

        // Cria a tela com nome definido (nome), remove a antiga, coloca a nova.
        tela = GameObject.Instantiate(nome);

        // Destroying this object takes effect only at the end of the frame, so the Instantiate
        // call above still runs and its copy is returned.
        return tela;
    }

    // Vai para nova cena passada por parâmetro (cena).
    public void CarregaCena(string cena)
    {
        // Destroy a camera da cena atual, para não ficar criando obj desnecessário.        
        Destroy(maincameramg1);

        // Carrega a nova cena
        SceneManager.LoadScene(cena);
    }

    // Ao apertar espaço ou enter, vai para a cena de escolha.
    public void PegaEspaco()
    {
        // GetKeyUp is true only on the frame the key is released, so holding it down does nothing
        // until it is let go.
        if ((Input.GetKeyUp(KeyCode.Space)) || (Input.GetKeyUp(KeyCode.Return)))
        {
            isSpaceKey = true;
			Debug.Log("FeedbackMg1.PegaEspaco: apertou espaco");

            // Both branches differ only in the log message: each removes the Score component at
            // once, not at frame end, and then loads the same scene.
            if (dados.isChave)
            {
                Debug.Log("FeedbackMg1:Conseguiu o item mágico deste minigame com: " + dados.eficiencia_perguntas + " de eficiência.");
                DestroyImmediate(score,false);
                CarregaCena("escolha_basico_1");
            }
            else
            {
                Debug.Log("FeedbackMg1:Não conseguiu o item mágico deste minigame com: " + dados.eficiencia_perguntas + " de eficiência.");
                DestroyImmediate(score, false);
                CarregaCena("escolha_basico_1");
            }

        }
    }
}
