using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControleIniciov3 : MonoBehaviour
{
    Gerenciador gerenciador;

    public GameObject TelaErro;
    public GameObject TelaCerto;
    GameObject tela;
	public Score score;
    public int ciclo_atual;

    public int indice;
    public int item;
	public Text pontos;
    public Text descricao_alimento;

    public int contador_alimentos;
    public Text numero_alimentos;
    
    public Text cron;
    public float timeLeft = 10.0f;

    public Text alternativaA;
    public Text alternativaB;
    public Image imagem_alimento;
    public string processamento;
    public string[] resultado;

    public string ciclo;
    public string max_alim;
    public string taxa_pop_pouca;
    public string taxa_pop_media;
    public string taxa_pop_alta;
    public string max_cron;
    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;

    // Use this for initialization
    void Start()
    {
        gerenciador = FindObjectOfType<Gerenciador>();
		score = FindObjectOfType<Score>();
		
        ciclo = gerenciador.ciclo;        
        taxa_pop_pouca = gerenciador.taxa_in;
        taxa_pop_media = gerenciador.taxa_pro;
        taxa_pop_alta = gerenciador.taxa_ultra;        
        max_alim = gerenciador.max_alim;
        max_cron = gerenciador.max_cron;
        ciclo_atual = gerenciador.ciclo_atual;
		
		pontos.text = score.GetPonto().ToString();		
		Debug.Log("ControleInicio:O score vale: " + pontos.text);
		
        indice = gerenciador.GetIndexNumber();
        Debug.Log("ControleInicio:Pegou o índice: " + indice.ToString());
       
        max_alim = gerenciador.max_alim;
        Debug.Log("ControleInicio:Pegou o max_alim: " + max_alim);

        //=================
        //calcula o numero_alimentos que falta
        //=================
        contador_alimentos = System.Int32.Parse(max_alim) - indice;
        numero_alimentos.text = contador_alimentos.ToString();






        if (indice >= System.Int32.Parse(max_alim))
        {
            SceneManager.LoadScene("menu");
        }

        processamento = gerenciador.GetProcessamento(gerenciador.GetItemNumberByIndex(indice));
        
        item = gerenciador.GetItemNumberByIndex(indice);
        Debug.Log("ControleInicio:Pegou o item: " + item.ToString());
       
        //pega o nome do alimento pelo item que será enviado ao text para que seja configurado
        //na tela.        
        descricao_alimento.text = gerenciador.GetNomeByItem(item);

        // pega o número do alimento e troca sua imagem
        string_alimento = item.ToString();

        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.AddComponent<SpriteRenderer>();
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

        // configura o aleatório de texto que será mostrado em relação ao processamento.
        resultado = gerenciador.GeraTextos(item);

        if (resultado[0] == "A")
        {
            alternativaA.text =  resultado[1];
            alternativaB.text = resultado[2];
        }
        else
        {
            alternativaB.text = resultado[1];
            alternativaA.text = resultado[2];
        }


    }

    // Update is called once per frame
    void Update()
    {

        timeLeft -= Time.deltaTime;
        if (Mathf.Round(timeLeft) >= 10)
        {
            cron.text = "" + Mathf.Round(timeLeft);
        }

        if (Mathf.Round(timeLeft) < 10)
        {
            cron.text = "0" + Mathf.Round(timeLeft);
        }

        if (Mathf.Round(timeLeft) < 1)
        {
            Debug.Log("ControleInicio: Acabou o tempo!");
            tela = TelaErro;
            // carrega a tela.
            CriaTela(tela);
            // destroy o objeto atual, para não ficar criando obj desnecessáro.
            Destroy(this.gameObject);
        }
    }

    //cria uma tela passada por parâmetro (nome) e retorna a tela criada.
    public GameObject CriaTela(GameObject nome)
    {
        // Cria a tela com nome definido (nome)
        tela = GameObject.Instantiate(nome);

        return tela;
    }

    public bool DestroiTela(GameObject nome)
    {
        //Destroy o objeto nome...
        Destroy(nome);
        return true;
    }

    public void BotaoA()
    {
        Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A");
        
        if (resultado[0] == "A")
        {
            Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é A");
            tela = TelaCerto;
            // carrega a tela.
            CriaTela(tela);
            // destroy o objeto atual, para não ficar criando obj desnecessáro.
            Destroy(this.gameObject);
        }
        else
        {
            Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é B");
            tela = TelaErro;
            // carrega a tela.
            CriaTela(tela);
            // destroy o objeto atual, para não ficar criando obj desnecessáro.
            Destroy(this.gameObject);
        }

        
    }

    public void BotaoB()
    {
        Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B");

        if (resultado[0] == "B")
        {
            Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é B");
            tela = TelaCerto;
			// carrega a tela.
            CriaTela(tela);
            // destroy o objeto atual, para não ficar criando obj desnecessáro.
            Destroy(this.gameObject);
        }
        else
        {
            Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é A");
            tela = TelaErro;
			// carrega a tela.
            CriaTela(tela);
            // destroy o objeto atual, para não ficar criando obj desnecessáro.
            Destroy(this.gameObject);
        }

        
    }
}
