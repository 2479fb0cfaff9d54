using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.UI;

public class ControleInicio_diretivas : MonoBehaviour {

    private Gerenciador gerenciador; // Será buscado como atributo FindObjectOfType
    public GameObject TelaErro;
    public GameObject TelaCerto;
    private GameObject tela;
    public Score score;
    public gameData dados;
    public float timeLeft;
    public int ciclo_atual;
    public int indice; // Número do índice atual de processamento indicado pelo script Gerenciador
    public int item; // Qual alimento será indicado para o indice
    public int contador_alimentos; // Quantos alimentos faltam a processar
    public Slider slider;

     // referências para o painel de exibição de pontuação e slider
    public Text pontos; // para mostrar os pontos
    
    // Textos da tela com o alimento e alternativas de processamento
    public Text descricao_alimento; // referência para o componente que recebe o texto que descreve cada item
    public Text numero_alimentos; // referência para o componente que recebe o texto com a contagem decrescente de itens
    public Text cron; // Um cronômetro
    
    public Text alternativaA; // referência para o componente que recebe o texto da alternativa A 
    public Text alternativaB; // referência para o componente que recebe o texto da alternativa B 
    public KeyCode tecla; // A tecla pressionada pelo jogador. No caso do jogo, apenas as setas do teclado
    public Image imagem_alimento; // referência para o quadrado onde fica a imagem de cada alimento

    public string processamento; // Qual o processamento correto
    public string[] resultado; // Vetor para armazenar o resultado da rotina GeraTextos em [0]
    public string ciclo; // Nome do ciclo atual indicado pelo script Gerenciador
    public string max_alim; // O número total de itens em cada ciclo 
    public string taxa_pop_pouca; // O número total de alimentos minimamente processado no ciclo
    public string taxa_pop_media; // O número total de alimentos proc culinários no ciclo
    public string taxa_pop_alta; // O número total de alimentos ultraprocessados no ciclo
    public string max_cron; // tempo em segundos para processar cada alimento

    public Sprite sprite_alimento;  // Caminho para o sprite com a figura do alimento checado
    public GameObject alimento;  // Figura do alimento à ser processado
    public string string_alimento;  // Id do alimento sendo processado

    public string filePath; //Caminho e nome do arquivo de gravação de respostas
    [HideInInspector]
    public string result = string.Empty; //Pra salvar a saída do arquivo

    //Eh executado quando o script controleInicio eh carregado
    void Start () {

		gerenciador = FindObjectOfType<Gerenciador>(); // Cria a variável gerenciador que fará referência ao script Gerenciador
        score = FindObjectOfType<Score>(); // Cria a variável score que fará referência ao script score
        dados = FindObjectOfType<gameData>();

        dados.geral.fase = 1; //marcando a fase de aqusição de dados

        //Pegando valores iniciais do script Gerenciador
        ciclo = gerenciador.ciclo; // Busca o nome do ciclo atual
        taxa_pop_pouca = gerenciador.taxa_in; // Pega o número total de alimentos minimamente processados no ciclo
        taxa_pop_media = gerenciador.taxa_pro; // Pega o número total de alimentos com processamento culinário no ciclo
        taxa_pop_alta = gerenciador.taxa_ultra; // Pega o número total de alimentos ultraprocessados no ciclo
        max_alim = gerenciador.max_alim; //Busca o máximo de alimentos no ciclo atual
        max_cron = gerenciador.max_cron;
        ciclo_atual = gerenciador.ciclo_atual;

        //Pegando valores iniciais do script Score
        cron.text = max_cron;
        timeLeft = float.Parse(cron.text);
        Debug.Log("ControleInicio:O cron vale: " + cron.text);
        pontos.text = score.GetPonto().ToString(); // busca pontuação inicial (deve ser 0) na classe Score
        Debug.Log("ControleInicio:O score vale: " + pontos.text);
        slider.value = score.GetChaveSlider(); // busca o valor inicial do slider (o que sinaliza o nivel inicial de resposta correta ou erro) na classe Score
        Debug.Log("ControleInicio:O slider vale: " + slider.value.ToString()); 

        indice = gerenciador.GetIndexNumber(); // Pega o valor do índice correto na classe Gerenciador
        Debug.Log("ControleInicio:Pegou o índice: " + indice.ToString());

        max_alim = gerenciador.max_alim; // Busca o numero total de alimentos no ciclo
        Debug.Log("ControleInicio:Pegou o max_alim: " + max_alim);
        contador_alimentos = int.Parse(max_alim) - indice; // calcula o número de alimentos restantes para processar
        numero_alimentos.text = contador_alimentos.ToString(); // Exibe o número de alimentos restantes a processar na tela

        processamento = gerenciador.GetProcessamento(gerenciador.GetItemNumberByIndex(indice)); // Busca o correto processamento na classe Gerenciador considerando o índice
        item = gerenciador.GetItemNumberByIndex(indice); // Pega o item de alimento correspondente ao índice
        Debug.Log("ControleInicio:Pegou o item: " + item.ToString());

        descricao_alimento.text = gerenciador.GetNomeByItem(item); // Busca o item do alimento na classe Gerenciador
        
        //Exibe a imagem do alimento na tela
        string_alimento = item.ToString(); // Converte inteiro para string
        sprite_alimento = Resources.Load<Sprite>(string_alimento); // procura na pasta Resources o item correspondente
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento; // Troca a figura do alimento de acordo com o item

        resultado = gerenciador.GeraTextos(item);// Pega aleatoriamente a ordem dos processamentos
        
        if(resultado[0] == "A") // Verifica se a resposta correta é a A ou B
        {
            alternativaA.text = resultado[1];
            alternativaB.text = resultado[2];
        }else{
            alternativaB.text = resultado[1];
            alternativaA.text = resultado[2];
        }
    }

    //Eh executado a cada frame
    void Update () {
        // Controla o cronômetro
        timeLeft -= Time.deltaTime;
       
       //Verifica o botão pressionado
       PegaTecla();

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
            score.isOmissao = true; //Ativa a variável isOmissao para saber que o item foi omitido
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto até o fim do cronômetro
            score.matriz_respostas.SetValue(false,indice); // A omissão conta como erro

            GravaEscolha();

            CarregaTela(TelaErro);
        }
    }
    //Carrega a nova tela e destroi o objeto atual
    public GameObject CarregaTela(GameObject nome)
    {
        Destroy(this.gameObject);
        tela = Instantiate(nome);
        return tela;
    }
  
    //Cria um novo objeto e retorna ele
    public GameObject CriaTela(GameObject nome)
    {
        tela = Instantiate(nome);
        return tela;
    }
    //Destroi o objeto que ele recebe
    public bool DestroiTela(GameObject nome)
    {
        Destroy(nome);

        return true;
    }
    
    // Se a alternativa "A" for clicada pelo usuario no nível de testes
    public void BotaoA()
    {
        Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A");
        score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
        score.matriz_respostas.SetValue(resultado[0] == "A",indice); // Computa a resposta
        GravaEscolha();

        if(resultado[0] == "A" ) //Pega o resultado da chamada GeraTextos
        {
            Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é A");

            CarregaTela(TelaCerto);

        }else{

            Debug.Log ("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é B");

            CarregaTela(TelaErro);
        }
    }
    // Se a alternativa "B" for clicada pelo usuario
    public void BotaoB()
    {
        Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B");
        score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
        score.matriz_respostas.SetValue(resultado[0] == "B",indice); // Computa a resposta
        GravaEscolha();

        if(resultado[0] == "B") //Pega o resultado da chamada GeraTextos
        {
            Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é B");
            
            CarregaTela(TelaCerto);

        }else{
            Debug.Log ("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é A");
            
            CarregaTela(TelaErro);
        }

    } 


    //Verifica se alguma das teclas de seta do teclado foi pressionada 
    public void PegaTecla()
    {
        //Se a tecla esquerda foi pressionada no nível padrão
        if (Input.GetKeyDown (KeyCode.LeftArrow) && resultado[0] == "A")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi esquerda e botão correto é A");
           
           score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice].ToString());
            
            score.matriz_respostas.SetValue(true,indice); // Computa a resposta correta
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice].ToString());
            GravaEscolha();
            CarregaTela(TelaCerto);

        }

        //Se a tecla esquerda foi pressionada no nível padrão
        if (Input.GetKeyDown (KeyCode.LeftArrow) && resultado[0] == "B")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi esquerda e botão correto é B");

            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice].ToString());
            
            score.matriz_respostas.SetValue(false,indice); // Computa a resposta correta
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice].ToString());
            GravaEscolha();
            CarregaTela(TelaErro);

        }

       
        //Se a tecla direita foi pressionada no nível padrão com botão correto B na vertical
        if (Input.GetKeyDown (KeyCode.RightArrow) && resultado[0] == "B")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi direita e botão correto é B");
           
           score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice].ToString());
            
            score.matriz_respostas.SetValue(true,indice); // Computa a resposta correta
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice].ToString());
            GravaEscolha();
            CarregaTela(TelaCerto);

        }

        //Se a tecla direita foi pressionada no nível padrão com o botão errado
        if (Input.GetKeyDown (KeyCode.RightArrow) && resultado[0] == "A")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi direita e botão correto é A");
            
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft,indice); // Computa o tempo gasto no processamento da resposta
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice].ToString());
            
            score.matriz_respostas.SetValue(false,indice); // Computa a resposta correta
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice].ToString());
            GravaEscolha();
            CarregaTela(TelaErro);
        }

        // Se apertar escape, sair do jogo
        if (Input.GetKey(KeyCode.Escape))
        {
           Debug.Log("ControleInicio.PegaTecla: Apertou a tecla escape");
            SceneManager.LoadScene("menu");
        }

    }

    //Prepara string de dados e grava em arquivo CSV
    public void GravaEscolha()
    {
                      
        string id = "32";
        Debug.Log("ControleInicio.GravaEscolha: id vale:" + id);
        string nome = "Aluno Exemplo";
        Debug.Log("ControleInicio.GravaEscolha: nome vale:" + nome);
        string idade = "12";
        Debug.Log("ControleInicio.GravaEscolha: idade vale:" + idade);
        string timestamp = System.DateTime.Now.ToString("G");
        Debug.Log("ControleInicio.GravaEscolha: timestamp vale:" + timestamp);

        string nivel = score.GetNivel();
        Debug.Log("ControleInicio.GravaEscolha: nivel vale:" + nivel);
        string fase = "1"; // Fixo em 1 para a aquisição de dados
        Debug.Log("ControleInicio.GravaEscolha: fase vale:" + fase);
        string alim_mg = gerenciador.GetItemNumberByIndex(indice).ToString() ; //  pega o índice atual para buscar em gerenciador o item correspondente
        Debug.Log("ControleInicio.GravaEscolha: alim_mg vale:" + alim_mg);
        string alim_np = processamento ; // Pega o nivel de processamento que esta associado a pasta inicial
        Debug.Log("ControleInicio.GravaEscolha: alim_np vale:" + alim_np);
        string alim_gn = "gn";
         Debug.Log("ControleInicio.GravaEscolha: alim_gn vale:" + alim_gn);

        string acertou = score.matriz_respostas.GetValue(indice).ToString();
        Debug.Log("ControleInicio.GravaEscolha: acertou vale:" + acertou);
        string t_resposta = score.matriz_tempo_utilizado.GetValue(indice).ToString();
        Debug.Log("ControleInicio.GravaEscolha: t_resposta vale:" + t_resposta);
        string pontos = score.GetPonto().ToString();
        Debug.Log("ControleInicio.GravaEscolha: pontos vale:" + pontos);

        //Monta a string que será gravada no arquivo fazendo um array
        Debug.Log("ControleInicio.GravaEscolha: Criando a string de gravação...");

        //Os dados abaixo serão salvos sempre a seu final
        string delimiter = ";"; //Delimitador do arquivo CSV definido para RStudio
        string[][] output = new string[][]

        {
            new string[] {id,nome,idade,timestamp,nivel,fase,alim_mg,alim_np,alim_gn,acertou,t_resposta,pontos}
        };

        int length = output.GetLength(0); // Quantas linhas de resultado serão gravadas a cada desafio

        Debug.Log("ControleInicio.GravaEscolha:Comprimento da string vale:" + length.ToString());
        StringBuilder sb = new StringBuilder();

        for (int index = 0; index < length; index++)
                sb.AppendLine(string.Join(delimiter, output[index]));

        // Append the text to the results file
        filePath = Application.streamingAssetsPath  + "/mg1.csv"; // Para apontar para o arquivo de resultados
        Debug.Log("ControleInicio.GravaEscolha: caminho vale:" + filePath);

        File.AppendAllText(filePath, sb.ToString());
    }

    IEnumerator verificaUrl()
    {
        if (filePath.Contains("://"))
        {
            UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(filePath);
            yield return new WaitUntil(() => www.isDone);
            result = www.downloadHandler.text;
        }
    }
}
