/*
 * Tracks the player's score and phase results. The static ponto is shared by all Score instances
 * and persists across scene loads, while hits, misses and key state belong to each instance. Start
 * reads the phase limits as strings from the Gerenciador and sizes the answer and time arrays from
 * them. It must therefore run before IncAcertos, IncErros or GetTempoUtilizado. IncAcertos feeds
 * GetChaveSlider, whose ratio of hits to foods decides when the key is earned, and GetInventario
 * then reports it.
 */
using UnityEngine;
using System;

public class Score : MonoBehaviour
{

    private Gerenciador gerenciador;

    /// <summary>
    /// Static, so Reset, SetPonto, SomaPonto, TiraPonto and AddBonus all change one value seen by
    /// every instance. Start puts it back to 0.
    /// </summary>
    public static int ponto;                                                ////pontuaçao obtida pelo player 

    public int valor_ponto;                                                 //O valor que vai ser lido e atribuído à variável ponto

    public int bonus;                                                       //Valor do bonus no final da fase

    public bool isChave;

    public float max_alimentos;                                             //número máximo de alimentos que aparecem na fase. usado para saber qual a quantidade de alimentos presentes na fase atual

    public float chave_slider;                                              //Valor minimo para o slider pegar a chave. É o quanto o slider atinge de um máximo. Se for superior a X% pega a chave.Esse da a quantidde de acertos que foram dados na fase.
    public float chave_treshold;                                            //O quanto de treshold uma chave tem.Ex: (acertos.0,05)+(cronometro.1.0-(tresholdcron))

    public bool isOmissao;
    public float acertos;                                                   //quantidade de acertos na fase
    public float erros;                                                     //quantidade de erros na fase
    public float acertos_treshold;                                          //A porcentagem de acertos final que o jogador teve na fase
    public float tempo_total_treshold;                                      //O treshold total do tempo. Como a barra de tempo prefere beirar a tela, ele da o total do que acabou.
    //O tempo total é igual ao tempo total maximo que o jogador teve para jogar somado com o tempo que ele utilizou para jogar
    public float cron_treshold;                                             // A quantidade de treshold que o cronômetro do jogo coloca.Notar que a variável treshold dele vai ter um peso diferente da dos acertos
    public float tempo_total;
    public float tempo_total_maximo;

    public int max_cron;                           
/*                                                                                  Logica da variável max_cron: Tem de ser inteiro e todos os alimentos são iguais!
A logica da variável é: no inspector do gameplay coloca-se um tempo para a pergunta aparecer na tela (ex: 10 segundos). 
Esse tempo de 10 segundos é equivalente ao máximo que ele pode gastar.Cada 10 segundooos = 1 alimento na fase.
A lógica de aplicar os alimentos na fase é:  os alimentos são embaralhados, LIMITE(máximo número que pode ser chamado de alimentos) 
recebe o número máximo de alimentos que serão jogados na fase. Então o número gerado é equivalente ao número de alimentos na variável LIMITE, cerca de 21 alimentos.
Esse tempo máximo elimina a chance de o jogador ficar respondendo errado(clicando só em um lado) basicamente "spamando" na esperança de acertar.
Por isso também eu desconsidero a variável erros e acresço a variável omissao: se ele não escolhe nada dentro do tempo estipulado, ele perde pontos
*/
    public float[] matriz_tempo_utilizado;                                // Pega o tempo que o jogador utilizou na fase toda, diretamente do minigame 2

    public bool[] matriz_respostas;                                       //True(acertou), False(errou)

    public int ciclo_atual;

    public string nivel;

    /// <summary>
    /// Slot 0 holds the key, and IncAcertos writes it there again once the key is earned.
    /// </summary>
    public string[] matriz_inventario = new string[] { "Chave", "Mapa", "Po", "Cajado", "Pocao"};
    /// <summary>
    /// Indexed by ciclo_atual minus one in GetNivel: cycle 1 gives basico and cycle 3 gives
    /// avancado.
    /// </summary>
    public string[] matriz_nivel = new string[] { "basico", "intermediario", "avancado" };

    public float hidro;
    public float imc;
    public float pa;
    public float gli;
    public float sal;
    public float acucar;
    public float sedentario;
    public float sono;

    public float velocidade;                                            // Velocidade da personagem (jogador)
    public float pulo;

    void Awake()
    {
        
    }

    void Start()
    {
        // FindObjectOfType returns null when no Gerenciador is active, and the reads below would
        // then throw.
        gerenciador = FindObjectOfType<Gerenciador>();
        ponto = 0;
        acertos_treshold = 0.7f;
        tempo_total_treshold = 0.3f;
        chave_slider = 0;
        acertos = 0;
        erros = 0;

        bonus = 100;

        isOmissao = false;

        //aqui é possível ler o max de alimentos da fase indepedente de qual minigame foi selecionado . Se for no mg1 marca 3(default), mas se for mg2 marca 21
        max_cron = Int32.Parse(gerenciador.max_cron);
        Debug.Log("Score.Start:max_cron vale: " + max_cron.ToString());

        max_alimentos  = float.Parse (gerenciador.max_alim);
        Debug.Log ("Score.Start:max_alimentos vale: " + max_alimentos.ToString());

        // Example: 21 foods at 10 seconds each give 210 seconds, the budget GetTempoNaoUtilizado
        // subtracts from.
        tempo_total_maximo = max_alimentos * max_cron;                       //O tempo total máximo que o jogador vai ter na base é o máximo de alimentos x max_cron
        Debug.Log ("Score.Start:tempo_total vale: " + tempo_total_maximo.ToString());

        //Deixa do tamanho do total de alimentos para serem usadas
        matriz_tempo_utilizado = new float[ Int32.Parse(gerenciador.max_alim)];
        matriz_respostas = new bool[Int32.Parse(gerenciador.max_alim)];

        Debug.Log ("Score.Start:cmprimento da matriz_tempo_utilizado vale: " + matriz_tempo_utilizado.Length.ToString());

        pa = 0.5f;
        imc = 0.5f;

        isChave = false;

        ciclo_atual = gerenciador.ciclo_atual;

        // Must follow the ciclo_atual assignment. A cycle of 0, or one above 3, falls outside
        // matriz_nivel and throws.
        nivel = GetNivel ();
    }

    public int SomaPonto(int valor)
    {
        ponto += valor;
        return ponto;

    }

    /// <summary>
    /// Clamps at zero: with ponto 3, TiraPonto(10) leaves 0 rather than -7. It also clears
    /// isOmissao.
    /// </summary>
    public int TiraPonto(int valor)
    {
        ponto -= valor;
        if (ponto < 0)
        {
            ponto = 0;
        }

        isOmissao = false; //Se jogador completou algo, reseta omissao

        ponto = Mathf.Max(0, ponto);
        return ponto;
    }

    public string GetNivel()
    {
        return matriz_nivel[ciclo_atual - 1];
    }


    public bool Reset()
    {
        ponto = 0;
        return true;
    }

    public bool SetPonto(int valor_ponto)
    {
        ponto = valor_ponto;
        return true;
    }

    public int GetPonto()
    {
        return ponto;
    }

    public void IncBag()
    {
    }

    public float GetChaveSlider()
    {
        // Example: 15 hits over 21 foods give about 0.714. The division is in float, so a
        // max_alimentos of 0 yields infinity or NaN, not an exception.
        chave_slider = acertos / max_alimentos;                  //lógica de pegar a chave: Se tem x% de acertos e o tempo que precisou for menor que x% 
        return chave_slider;
    }

    public void IncAcertos()                                    // FUNCAO para CHAVE. Procura pela maior variável pra 100%, e de acordo com os acertos e o tempo que ele usou, o aumento do slider pode ser proporcional
    { 
            acertos += 1;
            matriz_respostas.SetValue(true, gerenciador.GetIndexNumber());
        // Each hit marks its answer slot true. With acertos_treshold 0.7 and 21 foods, the 15th hit
        // is the first to pass, since 14/21 is about 0.667.
        if (GetChaveSlider() > acertos_treshold)
        {
            isChave = true;
            matriz_inventario.SetValue("Chave", 0);
        }
    } 

    public void IncErros()
    {
        // Every miss writes false into the current answer slot, whatever the key state.
        erros++;                                                //o jogador errou
        matriz_respostas.SetValue(false, gerenciador.GetIndexNumber());
    }

    public float GetPa()
    {
        return pa;
    }

    public float GetImc()
    {
        return imc;
    }

    public float GetTempoUtilizado()
    {
        float tempo_usado = 0;
        // Sums the first max_alimentos entries, which is the array length Start gave it.
        for (int i = 0; i <= max_alimentos - 1; i++)
        {
            tempo_usado += matriz_tempo_utilizado[i];
        }
        return tempo_usado;
    }

    public float GetTempoNaoUtilizado()
    {
        // Time left from the phase budget: 210 total minus 150 used gives 60.
        return tempo_total_maximo - GetTempoUtilizado();
    }

    public string GetInventario()
    {
        string itens = " ";
        
        //código de desbugar a chave que inicialmente marcava uma string como chave mesmo sem ter. Agora a string vem vazia caso isChave
        //não seja verdade
        if (isChave)
        {
            itens = "Chave";
        }
        else
        {
            itens = string.Empty;
        }
 
       return itens;
    }

    public int GetBonus()
    {
        return bonus;
    }

    public float GetVelocidade()
    {
        return velocidade;
    }

    public void SetVelocidade(float valor_velocidade)
    {
        velocidade = valor_velocidade;
    }
    public float GetPulo()
    {
        return pulo;
    }

    public void SetPulo(float valor_pulo)
    {
        pulo = valor_pulo;
    }

    public bool VerificaChave()                         //Chave é definida por quantidade de treshold da lógica de 30/70
    {
        // The ratio of hits must reach acertos_treshold plus tempo_total weighted by cron_treshold.
        // Start sets neither cron_treshold nor tempo_total, so they keep their inspector values.
        // Example: 15 hits of 21 give about 0.714, which reaches 0.7 when the time part is 0. The
        // ratio is the stored chave_slider, which changes only when GetChaveSlider runs.
        chave_treshold = acertos_treshold + cron_treshold * tempo_total;
        if(chave_slider >= chave_treshold)
        {
            //pega chave
            isChave = true;
        }
        else
        {
            isChave = false;
        }
        return isChave;
    }

    public void AddBonus()
    {
        // Adds the bonus, 100 after Start, with no upper limit; TiraPonto is the only method here
        // that clamps.
        ponto+=bonus;
    }

}
