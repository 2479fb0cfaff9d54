using System.Collections.Generic;
using UnityEngine;

public class Gerenciador : MonoBehaviour
{
    // Invoca o asset LeCiclosCSV para utilização dos ciclos informados no CSV
    // "ciclos" invoca a classe LeCiclosCSV que foi definida por consulta.
    public LeCiclosCSV ciclos;

    // Variáveis de recebimento de informações do LeCiclosCSV.
    public GameObject tela;
    public int ciclos_disponiveis;
    public int alimentos_disponiveis;
    public int ciclo_atual;
    public int indice_do_item;



    private int[] matriz_itens_escolhidos = new int[20];

    private string[] matriz_processamento = new string[3] {"in natura ou minimamente processado","processado","ultra processado"};

    private int sorteio;
    private int[] matriz = new int[20];

    public int item;
    public string texto_nome;
    public string nivel_processamento;

    public string ciclo;
    public string max_alim;
    public string taxa_in;
    public string taxa_pro;
    public string taxa_ultra;
    public string max_cron;

    public string[] resultado;
    public List<int> listaAlimentosIn;
    public List<int> listaAlimentosPro;
    public List<int> listaAlimentosUltra;



    public string teste;

    // Game Data
    public gameData dados;
    public GameObject GOData;

    void Awake()
    {
        //Procura o GO GameData e coloca no objeto dados
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }


    // Use this for initialization
    void Start()
    {
        
        ciclos = GetComponentInChildren<LeCiclosCSV>();

        ciclos_disponiveis = ciclos.NumRows();
        alimentos_disponiveis = AlimentoInfo.totalAlimentos;

        max_alim = ciclos.Find_ciclo((ciclo_atual).ToString()).max_alim;
        taxa_in = ciclos.Find_ciclo((ciclo_atual).ToString()).taxa_in;
        taxa_pro = ciclos.Find_ciclo((ciclo_atual).ToString()).taxa_pro;
        taxa_ultra = ciclos.Find_ciclo((ciclo_atual).ToString()).taxa_ultra;
        max_cron = ciclos.Find_ciclo((ciclo_atual).ToString()).max_cron;

        // começa o índice do item com 0 para pegar o primeiro possível.
        indice_do_item = 0;



        matriz_itens_escolhidos = Gera_Alimentos();

        resultado = GeraTextos(matriz_itens_escolhidos[indice_do_item]);

		
		
    }


    // Update is called once per frame
    void Update()
    {
        
        indice_do_item = GetIndexNumber();

        if (indice_do_item >= System.Int32.Parse(max_alim))
        {
            // A tela de inventário (tela) abre uma só vez
            if (tela.activeSelf)
            {
                return;
            }
            Debug.Log("Gerenciador: Atingiu o max_alim!!! GameOver");
            tela.GetComponent<TelaInventario>().passouFase = FindObjectOfType<Score>().isChave;
            tela.SetActive(true);
            return;
        }
        //Pega um item do vetor sorteado
        item = GetItemNumberByIndex(indice_do_item);
        texto_nome = GetNomeByIndex(indice_do_item);
        nivel_processamento = GetProcessamento(item);
    }

    //retorna o indice de itens possiveis para que se possa ir subindo eles.
    public int IncrementaIndexNumber()
    {   
            // O indice_do_item não pode passar do max_alim
        if (indice_do_item <= System.Int32.Parse(max_alim))
        {
            indice_do_item = indice_do_item + 1;

            return indice_do_item;
        }
        // Valor de retorno padrão para saber se o indice_do_item já foi atingido o máximo de alimentos.
        return 10000;
    }

    //retorna o indice de itens possiveis para que se possa ir subindo eles.
    public int GetIndexNumber()
    {
        return indice_do_item;
    }

    /* No exemplo é pego 10 alimentos (com o max_alim informado no ciclo selecionado, indicando que 
     se quer que os alimentos obedeçam  a 30% 30%  30%,
     então é calculado as quantidades de alimentos de cada igual a 3 itens para cada nível.
     depois é sorteado um número aleatório entre 1 e o total de alimentos e analisado se este elemento já está na lista (matemática probabilidade)
     se for primeira vez que aparece este número na vez, então este número é hit = 1, e segue-se...
     depois é analisado se o np daquele elemento é aceito, caso contrário ele -1 e refaz o sorteio.
     enquanto não é aceito o nr sorteado, sendo todos os testes verdade, sendo todos os niveis, então esse
     número sorteado passa a ser o número que se quer.
     depois este número (indice) é salvo na matriz de itens escolhidos.
     Se o tamanho da matriz chegar ao tamanho do max_alim então termina.
     */

    public int GetItemNumberByIndex(int index)
    {
        return matriz_itens_escolhidos[index];
    }

    public int GetAlimNumber(int index)
    {
        return matriz_itens_escolhidos[index];
    }

    //Pega o nome do Alimento pelo indice           
    public string GetNomeByIndex(int index)
    {
        int item = GetItemNumberByIndex(index);


        return AlimentoInfo.valueOf(item - 1).nome;
    }

    public string GetNomeByItem(int item)
    {
        
        return AlimentoInfo.valueOf(item - 1).nome;
    }

    //Pega o nivel de processamento do item atual

    public int GetNumeroProcessamento(int item)
    {
        nivel_processamento = AlimentoInfo.valueOf(item-1).np.ToString();
        return System.Int32.Parse(nivel_processamento);
    }

    public string GetProcessamento(int item)
    {
       
        nivel_processamento = AlimentoInfo.valueOf(item-1).np.ToString();

        return matriz_processamento[System.Int32.Parse(nivel_processamento)];
    }

    // MÉTODO GERADOR DE ALIMENTOS.
    // Método de forma conectada.
    // Retorna matriz_itens_escolhidos[]
    public int[] Gera_Alimentos()
    {
        bool[] marcado = new bool[(alimentos_disponiveis+1)];

        // Marca todos os possíveis de false.
        for (int i = 0; i < alimentos_disponiveis+1; i++)
        {
            marcado[i] = false;
        }




        int[] incrementador = {0,0,0};

        //Matriz com o valor da taxa
        //{*1*,*2*,*3*} 
        //*1* é in natura ou minimamente processado
        //*2* é processado
        //*3* é ultraprocessado
        int[] matriz_taxas = { (int)(Mathf.Round(float.Parse(taxa_in) * System.Int32.Parse(max_alim))), (int)(Mathf.Round(float.Parse(taxa_pro) * System.Int32.Parse(max_alim))) , 0 };

        //subtrai do max_alim os 2 primeiros valores das taxas para pegar a quantidade de alim do ultraprocessado.
        matriz_taxas[2] = System.Int32.Parse(max_alim) - (matriz_taxas[0] + matriz_taxas[1] );

        //Sorteia os itens
        for (int i = 0; i < System.Int32.Parse(max_alim); i++)
        {
            bool jaTestou = true;
            do
            {
                // sorteio de 1 ao total de alimentos disponíveis.
                sorteio = UnityEngine.Random.Range(1, alimentos_disponiveis+1);

                // 'marcado' é o vetor de posições iniciado com tudo false, se passou
                // e continuou sendo false então está aceito esse alimento na matriz.

                if (marcado[sorteio])
                {
                    // já foi adicionado pois é true

                    jaTestou = false;
                }
                else
                {
                    // Insere o item se passar como false no MARCADO, então é o primeiro item.

                    // Précondição, testar o np para saber se pode ser add

                    int processamento = AlimentoInfo.valueOf(sorteio - 1).np;

                    if (incrementador[processamento] < matriz_taxas[processamento])
                    {
                       incrementador[processamento] = incrementador[processamento] + 1;
                       jaTestou = true;
                        
                    }
                    else
                    {
                       jaTestou = false;
                    }


                }
            } while (jaTestou == false);

            //Marca essa posição da matriz como usada e solta outro número aleatório diferente, pois é pra ser todos.
            marcado[sorteio] = true;

            switch (AlimentoInfo.valueOf(sorteio - 1).np)
            {
                case 0:
                    listaAlimentosIn.Add(sorteio);
                    break;
                case 1:
                    listaAlimentosPro.Add(sorteio);
                    break;
                case 2:
                    listaAlimentosUltra.Add(sorteio);
                    break;
            }

            matriz[i] = sorteio;
        }

        marcado = null;

        dados.setListaAlimentos(listaAlimentosIn, listaAlimentosPro, listaAlimentosUltra);

        return matriz;
    }


    public string[] GeraTextos(int item)
    {
        int sorteio = 9;
        int[] matriz = new int[2];
        int NovoNP = 10;
        string texto_item, texto_opcao_errada, texto_correto;
        string[] mat_textos = new string[3];

        NovoNP = AlimentoInfo.valueOf(item - 1).np;
        texto_item = matriz_processamento[NovoNP];

        if (NovoNP == 0)
        {
            matriz.SetValue(1, 0);
            matriz.SetValue(2, 1);
        }

        if (NovoNP == 1)
        {
            matriz.SetValue(0, 0);
            matriz.SetValue(2, 1);
        }

        if (NovoNP == 2)
        {
            matriz.SetValue(0, 0);
            matriz.SetValue(1, 1);
        }

        sorteio = Random.Range(1, 3);

        if (sorteio == 1)
        {
            texto_opcao_errada = matriz_processamento[matriz[0]];
        }
        else
        {
            texto_opcao_errada = matriz_processamento[matriz[1]];
        }

        sorteio = Random.Range(1, 3);

        if (sorteio == 1)
        {
            texto_correto = "A";
        }
        else
        {
            texto_correto = "B";
        }

        mat_textos.SetValue(texto_correto, 0);
        mat_textos.SetValue(texto_item, 1);
        mat_textos.SetValue(texto_opcao_errada, 2);

        return mat_textos;
    }

    // Método que serve para carregar telas, recebe como parâmetro
    // o objeto tela e retorna a tela.
    public GameObject CriaTela(GameObject nome)
    {
        tela = GameObject.Instantiate(nome);
        return tela;
    }

    // Método que seta a informação da matriz de ciclo.
    // Recebe a informação ciclo e retorna ciclo_atual.
    public int DefineCiclo(int ciclo)
    {
        ciclo_atual = ciclo;
        return ciclo_atual;
    }


    public int[] GetMatrizItensEscolhidos()
    {
        return matriz_itens_escolhidos;
    }

    public List<int> GetListaAlimentosIn()
    {
        return listaAlimentosIn;
    }

    public List<int> GetListaAlimentosPro()
    {
        return listaAlimentosPro;
    }

    public List<int> GetListaItensUltra()
    {
        return listaAlimentosUltra;
    }
}
