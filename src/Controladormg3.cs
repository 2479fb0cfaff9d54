using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Text;
using System.Linq;//biblioteca que acessa a lista


using UnityEngine.SceneManagement;

public class Controladormg3 : MonoBehaviour
{
    //CSV CRIAR LISTA
    public LeCiclosCSV csvCiclos;
    public LeAlimentosCSV2 csvAlimentos;
    //mg3
    public mg3Alimentos alimentosGerados; //refrencia para a classe a ser criada
    public gameData data;
    //compartilhar lista entre gamedata e mg3
    public List<int> lista_gamedata;
    public GerenciadorMg3 gerenciador;

    //Ciclos
    public string ciclo; //nivel do jogo/o ciclo da fase que esta sendo jogada
    public string max_alim;//max alimentos 
    public string taxa_in; //taxa de alimentos insegurops
    public string taxa_pro; //taxa de alimentos pro ultramixado
    public string max_cron; //tempo do cronometro
    public string taxa_ultra; //taxa de alimentos ultramixados 
 
    public int total_de_alimentos;
    
    // Tempo por pergunta
    public float tempo;             // Tempo em float pois usa para dar 5 pontos
    public Text tempo_text;         //Mostrar na interface
    public float tempo_ultilizado;  // Tempo usado na fase todo
    public float tempo_aux;         // Tempo usado em apenas uma pergunta

    //Pontuação
    public int pontos;       //Pontuacao total
    

    //Quantidade de erros
    public int quantidade_erros;
    int sorteio;
    //Quantidade de acertos
    public int quantidade_acertos;

    //Indices dos alimentos que serão mostrados
    public int indice;

    //Strings do alimento e seu grupo alimentar
    public string nome_alimento;
    public string grupo_alimentar;

    

    //------------------------------- Variaveis das perguntas---------------------------------//
    //Gerador de numeros aleatorios
    public System.Random ran = new System.Random();
    //Contador para as taxas
    int contador_taxa_in, contador_taxa_pro, contador_taxa_ultra;
    int[] usados_taxa_in, usados_taxa_pro, usados_taxa_ultra;

    public int[] indices_usados;

    // Contador de rodadas
    public int contador_de_rodadas;

    //String de respostas
    public string[] vetor_respostas;
    public string[] vetor_copia = new string[8];

    //Textos de perguntas
    public Text PerguntaA;
    public Text PerguntaB;


    //matrizes para o feedback
    public float[] matriz_tempo;
    public bool[] matriz_respostas;

    //Telas dos Certo e errado
    public GameObject TelaC;
    public GameObject TelaE;
    public GameObject TelaInventario;
    public GameObject TelaDoGerenciador;

    void Awake()
    {
        data = GameObject.Find("GameData").GetComponent<gameData>();

        csvCiclos = GetComponentInChildren<LeCiclosCSV>();
        csvAlimentos = GetComponentInChildren<LeAlimentosCSV2>();
    }

    // Use this for initialization 
    void Start()
    {


        //VARIAVEL QUE CONTEM OS GRUPOS ALIMENTARES
        vetor_respostas = new string[] { "Carboidratos", "Proteínas",
            "Lipídeos", "Hortaliças", "Frutas", "Extratos", "Guloseimas","Hidratantes"};

        //CSV -> PREENCHER OS VALORES DE ACORDO COM O CICLO
        max_alim = csvCiclos.Find_ciclo(ciclo.ToString()).max_alim;
        taxa_in = csvCiclos.Find_ciclo(ciclo.ToString()).taxa_in;
        taxa_pro = csvCiclos.Find_ciclo(ciclo.ToString()).taxa_pro;
        taxa_ultra = csvCiclos.Find_ciclo(ciclo.ToString()).taxa_ultra;
        max_cron = csvCiclos.Find_ciclo(ciclo.ToString()).max_cron;
        total_de_alimentos = csvAlimentos.NumRows();

        //CHAMAR MÉTODO DE ALIMENTOS
        pega_alimentos();

        //CHAMAR MÉTODO DE MUDA NOME DO GRUPO ALIMENTAR
        Mudanome_degrupo();

        //GERAR ALIMENTO ALEATORIO
        Gera_Pergunta();

        //CONTROLAR O TEMPO
        tempo = float.Parse(max_cron);
        tempo_text.text = (tempo).ToString();

        //CONTROLE DOS PONTOS
        pontos = 0;

        

        

    }

    public void OnEnable()
    {

        total_de_alimentos = csvAlimentos.NumRows();
        //PARA TODOS OS CICLOS: copia a lista do gamedata para a lista do codigo
        lista_gamedata = new List<int>(data.alimentos.listaAlimentosIn);
        lista_gamedata.AddRange(data.alimentos.listaAlimentosPro);
        lista_gamedata.AddRange(data.alimentos.listaAlimentosUltra);
        indices_usados = new int[lista_gamedata.Count];
        //tem que transforma em array para copiar
        System.Array.Copy(lista_gamedata.ToArray(), indices_usados, lista_gamedata.Count);

        //resetar o botao de continuar do inventario e tirar a tela do gerenciador
        if (contador_de_rodadas != 0)
        {
            //se chegar no numero maximo de alimentos vai para a tela do inventario
            if (contador_de_rodadas == int.Parse(max_alim))
            {
                TelaInventario.SetActive(true);   //chamada a tela do inventario
                TelaDoGerenciador.SetActive(false);

            }
            else
            {
                pega_alimentos();
                Mudanome_degrupo();
                Gera_Pergunta();
                //CONTROLAR O TEMPO
                tempo = float.Parse(max_cron);
                tempo_text.text = (tempo).ToString();

            }
        }
        else
        {

            //zerar a matriz aqui
            gerenciador.matriz_respostas = new bool[20];
            gerenciador.matriz_tempo = new float[20];
        }

    }

    // Update is called once per frame
    void Update()
    {
        controle_tempo();

        //CONTROLE DAS TECLAS
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            Tecla_resposta();
        }
        
        
    }
    public void pega_alimentos()
    {
        Debug.Log("contador de rodadas1 " + contador_de_rodadas.ToString());
        nome_alimento = csvAlimentos.Find_item(indices_usados[contador_de_rodadas].ToString()).nome;
        Debug.Log("contador de rodadas2 " + contador_de_rodadas.ToString());

        grupo_alimentar = csvAlimentos.Find_item(indices_usados[contador_de_rodadas].ToString()).ga;

        indice = int.Parse(csvAlimentos.Find_item(indices_usados[contador_de_rodadas].ToString()).item);


        contador_de_rodadas += 1; //rodada atual
    }
    public void Gera_Pergunta()
    {
        if (ran.Next(2) == 1)
        {
            PerguntaA.text = grupo_alimentar;
            System.Array.Copy(vetor_respostas, vetor_copia, 8);
            var lista = new List<string>(vetor_copia);
            lista.Remove(grupo_alimentar);
            PerguntaB.text = lista[ran.Next(7)];
        }
        else
        {
            PerguntaB.text = grupo_alimentar;
            System.Array.Copy(vetor_respostas, vetor_copia, 8);
            var lista = new List<string>(vetor_copia);
            lista.Remove(grupo_alimentar);
            PerguntaA.text = lista[ran.Next(7)];
        }
    }

    public void Tecla_resposta()
    {

        if (Input.GetKeyDown(KeyCode.LeftArrow) && PerguntaA.text == grupo_alimentar)
        {
            Debug.Log("RESPOSTA CERTA");
            TelaC.SetActive(true);
            pontos += 7;
            if (pontos < 0) //se for menor que zero vai passar a ser o valor zero
            {
                pontos = 0;
            }
            //matrizes para o feedback
            gerenciador.matriz_respostas[contador_de_rodadas - 1] = true;
            quantidade_acertos += 1;

            //calcular o tempo percorrido na pergunta e no geral
            tempo_ultilizado += tempo_aux;

            //criar o arquivo csv
            salvar_csv(true, PerguntaA.text);

            TelaDoGerenciador.SetActive(false);

        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && PerguntaB.text == grupo_alimentar)
        {
            Debug.Log("RESPOSTA ERRADA");
            TelaE.SetActive(true);
            pontos -= 5;
            if (pontos < 0)
            {
                pontos = 0;
            }
            //matrizes para o feedback

            gerenciador.matriz_respostas[contador_de_rodadas - 1] = false;
            quantidade_erros += 1;
            tempo_ultilizado += tempo_aux;
            salvar_csv(false, PerguntaB.text);

            TelaDoGerenciador.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && PerguntaA.text == grupo_alimentar)
        {
            Debug.Log("RESPOSTA ERRADA");
            TelaE.SetActive(true);
            pontos -= 5;
            if (pontos < 0)
            {
                pontos = 0;
            }
            //matrizes para o feedback

            gerenciador.matriz_respostas[contador_de_rodadas - 1] = false;
            quantidade_erros += 1;
            tempo_ultilizado += tempo_aux;
            salvar_csv(false, PerguntaA.text);

            TelaDoGerenciador.SetActive(false);

        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && PerguntaB.text == grupo_alimentar)
        {
            Debug.Log("RESPOSTA CERTA");
            TelaC.SetActive(true);
            pontos += 7;
            if (pontos < 0)
            {
                pontos = 0;
            }

            //matrizes para o feedback
            gerenciador.matriz_respostas[contador_de_rodadas - 1] = true;
            quantidade_acertos += 1;
            //calcular o tempo percorrido na pergunta e no geral
            tempo_ultilizado += tempo_aux;
            salvar_csv(true, PerguntaB.text);

            TelaDoGerenciador.SetActive(false);

        }
        
    }
    public void controle_tempo()
    {
        //Diminuir o tempo
        tempo -= Time.deltaTime;
        tempo_text.text = tempo.ToString("0.");

        tempo_aux = float.Parse(max_cron) - tempo;
        gerenciador.matriz_tempo[contador_de_rodadas - 1] += Time.deltaTime;

        if (tempo <= 0) // Perdeu por tempo
        {
            TelaE.SetActive(true);
            tempo_ultilizado += tempo_aux;
            TelaDoGerenciador.SetActive(false);
        }

       
    }
    public void Mudanome_degrupo()
    {

        if (int.Parse(grupo_alimentar) == 1)
        {
            grupo_alimentar = "Carboidratos";
        }
        else if (int.Parse(grupo_alimentar) == 2)
        {
            grupo_alimentar = "Proteínas";
        }
        else if (int.Parse(grupo_alimentar) == 3)
        {
            grupo_alimentar = "Lipídeos";
        }
        else if (int.Parse(grupo_alimentar) == 4)
        {
            grupo_alimentar = "Hortaliças";
        }
        else if (int.Parse(grupo_alimentar) == 5)
        {
            grupo_alimentar = "Frutas";
        }
        else if (int.Parse(grupo_alimentar) == 6)
        {
            grupo_alimentar = "Extratos";
        }
        else if (int.Parse(grupo_alimentar) == 7)
        {
            grupo_alimentar = "Guloseimas";
        }
        else if (int.Parse(grupo_alimentar) == 8)
        {
            grupo_alimentar = "Hidratantes";
        }
    }
    public void Alimentos_gameData()
    {
        if (int.Parse(ciclo) == 1)
        {



        }

    }

    private void salvar_csv(bool resposta, string gp)
    {
        //CRIAR ARQUIVO CSV - LOG DE DADOS
        Scene me = SceneManager.GetActiveScene();

        //a partir do momento que entrar na cena o es tara ativado
        string nome_da_cena = me.name;

        


        string filePath = Application.streamingAssetsPath + "/" + nome_da_cena + ".csv";

        string delimiter = ";";
        int index = 0;

        StringBuilder output = new StringBuilder();

        string[] heading = { "Id", "Nome", "Idade", "Fase", "Nivel", "Data e Hora",
        "Pergunta", "Alimento", "Grupo", "Respota", "Pontuacao", "Tempo percorrido em segundos " };

        if ((contador_de_rodadas - 1) == 0)
        {

            output.AppendLine(string.Join(delimiter, heading)); //coloca cabeçalho

        }
        string[] pergunta = { (contador_de_rodadas).ToString(), "nome", "idade", "mg3", "Basico", (DateTime.Now).ToString("MM\\/dd\\/yyyy h\\:mm tt"),
        grupo_alimentar, nome_alimento, gp, resposta.ToString(), gerenciador.pontos.ToString(), gerenciador.tempo_usado.ToString()};
        output.AppendLine(string.Join(delimiter, pergunta)); //coloca a pergunta
        File.AppendAllText(filePath, output.ToString()); //cria o arquivo csv

    }




}
