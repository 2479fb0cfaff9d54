using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControleInicio_25_03_2017 : MonoBehaviour {

    private Gerenciador gerenciador; // Será buscado como atributo FindObjectOfType
    public GameObject TelaErro;
    public GameObject TelaCerto;
    private GameObject tela;

    public int ciclo_atual;
    public int indice; // Número do índice atual de processamento indicado pelo script Gerenciador
    public int item; // Qual alimento será indicado para o indice

    // Textos da tela com o alimento e alternativas de processamento
    public Text descricao_alimento; // referência para o componente que recebe o texto que descreve cada item
    public Text cron; // Um cronômetro
    
    public Text alternativaA; // referência para o componente que recebe o texto da alternativa A 
    public Text alternativaB; // referência para o componente que recebe o texto da alternativa B 
    public Text resposta_correta; // referência para o componente que recebe o texto da alternativa correta (A ou B)

    public string processamento; // Qual o processamento correto
    public string ciclo; // Nome do ciclo atual indicado pelo script Gerenciador
    public string max_alim; // O número total de itens em cada ciclo 
    public string taxa_pop_pouca; // O número total de alimentos minimamente processado no ciclo
    public string taxa_pop_media; // O número total de alimentos proc culinários no ciclo
    public string taxa_pop_alta; // O número total de alimentos ultraprocessados no ciclo
    public string max_cron; // O limite de tempo por desafio
    public float timeLeft = 10.0f; // Tempo inicial

    
     
    void Start () {

        gerenciador = FindObjectOfType<Gerenciador>(); // Cria a variável gerenciador que fará referência ao script Gerenciador
        
        ciclo = gerenciador.ciclo; // Busca o nome do ciclo atual
        taxa_pop_pouca = gerenciador.taxa_in; // Pega o número total de alimentos minimamente processados no ciclo
        taxa_pop_media = gerenciador.taxa_pro; // Pega o número total de alimentos com processamento culinário no ciclo
        taxa_pop_alta = gerenciador.taxa_ultra; // Pega o número total de alimentos ultraprocessados no ciclo
        max_alim = gerenciador.max_alim; //Busca o máximo de alimentos no ciclo atual
        max_cron = gerenciador.max_cron;
        ciclo_atual = gerenciador.ciclo_atual;

        indice = gerenciador.GetIndexNumber(); // Pega o valor do índice correto na classe Gerenciador
        Debug.Log("ControleInicio:Pegou o índice: " + indice.ToString());

        //Confere logo no começo se o índice maximo foi alcançado
        if (indice > int.Parse(max_alim))
        {
            SceneManager.LoadScene("GameOver");
        }

        max_alim = gerenciador.max_alim; // Busca o numero total de alimentos no ciclo
        Debug.Log("ControleInicio:Pegou o max_alim: " + max_alim);

        processamento = gerenciador.GetProcessamento(gerenciador.GetItemNumberByIndex(indice)); // Busca o correto processamento na classe Gerenciador considerando o índice
        item = gerenciador.GetItemNumberByIndex(indice); // Pega o item de alimento correspondente ao índice
        Debug.Log("ControleInicio:Pegou o item: " + item.ToString());

        descricao_alimento.text = gerenciador.GetNomeByItem(item); // Busca o item do alimento na classe Gerenciador
        
        //Checa o indice máximo de novo
        if (indice >= int.Parse(max_alim))
        {
            SceneManager.LoadScene("GameOver");
        }
        gerenciador.GeraTextos(item);// Pega aleatoriamente a ordem dos processamentos
    }

    void Update () {
        // Controla o cronômetro
        timeLeft -= Time.deltaTime;
        
        //Exibe o cronômetro e controla o tempo esgotado
        if (Mathf.Round(timeLeft) >= 10)
        {
            cron.text= string.Empty + Mathf.Round(timeLeft);
        }
        if (Mathf.Round(timeLeft) < 10)
        {
            cron.text= "0" + Mathf.Round(timeLeft);
        }
        if (Mathf.Round(timeLeft) < 1)
        {
            Debug.Log("ControleInicio: Acabou o tempo!");
            tela = TelaErro;
            CriaTela(tela);
            Destroy(this.gameObject);
        }
    }

    //Cria nova tela
    public GameObject CriaTela(GameObject nome)
    {
        tela = Instantiate(nome);
        return tela;
    }
  

    // Destroi a tela se necessário
    public bool DestroiTela(GameObject nome)
    {
        Destroy(nome);
        
        return true;
    }

    // Se a alternativa "A" for clicada pelo usuario
    public void BotaoA()
    {
        Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A");

        if(alternativaA.text == processamento)
        {
            Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é A");

            tela = TelaCerto;
            CriaTela(tela);

             Destroy (gameObject);

        }else{

            Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é B");

            tela = TelaErro;
            CriaTela(tela);
            
            Destroy (gameObject);
        }


    }

     // Se a alternativa "B" for clicada pelo usuario
    public void BotaoB()
    {
        Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B");

        if(alternativaB.text == processamento)
        {
            Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é B");
            
            tela = TelaCerto;
            CriaTela(tela);

             Destroy (gameObject);
        }else{
            Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é A");
            
            tela = TelaErro;
            CriaTela(tela);
            
            Destroy (gameObject);
        }

    }

}
