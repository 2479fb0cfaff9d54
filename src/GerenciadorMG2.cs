using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class GerenciadorMG2 : MonoBehaviour {

    public Log log;
    public LeAlimentosCSV alimentos;
    public LeCiclosCSV ciclos;

    public GameObject canvasTelaPergunta;
	public GameObject canvasTelaResposta;
    public GameObject canvasTelaFeedback;
	public GameObject canvasSlider;
	public GameObject canvasTelaInventario;
    public TelaPergunta telaPergunta;
	public TelaResposta telaResposta;
    public TelaFeedback telaDesempenho;
	public TelaInventario telaInventario;

	public int max_alim;
	public float taxa_in;
	public float taxa_pro;
	public float taxa_ultra;
	public int max_cron;

    
	public int miniGame = 2;
    public int alimentos_disponiveis;

    public int qtdPerguntas;
	public int nivel;
	public int indiceAlimento;

	public List<RowPergunta> infoPergunta;

	//-----------------------
	public AudioClip coin;
	public AudioClip shock;
	private AudioSource som;
	//-----------------------

    public string estadoAtual;
    public RowPergunta infoAtual;
	public int tempo; //Tempo utilizado

	public string textoPergunta;
	public string textoAlimento1;
	public string textoAlimento2;
	public Sprite imagem1;
	public Sprite imagem2;

	public GameObject GOdados;
	public gameData dados;

	void Awake(){

		dados = GOdados.GetComponent<gameData>();
		dados.setGeral(dados.geral.id, dados.geral.nome, 0, 2,dados.geral.nivel,0,0,0,0,0,0);
		log = GetComponent<Log>();
		log.setDadosToLog(dados);
		 

        estadoAtual = "pergunta";
        canvasTelaResposta.SetActive(false);
        canvasTelaPergunta.SetActive(false);
        canvasTelaFeedback.SetActive(false);
		canvasTelaInventario.SetActive(false);
		canvasSlider.SetActive(true);
	}

    void Start()
    {
        estadoAtual = "pergunta";

        //leia o arquivo csv que guarda as informações do alimento
        //class obteve a instancia do objeto anexado ao MiniGerente
        alimentos = GetComponentInChildren<LeAlimentosCSV>();
		ciclos = GetComponentInChildren<LeCiclosCSV>();
        infoPergunta = new List<RowPergunta>();

		som = Object.FindObjectOfType<AudioSource>();

        //pega a quantidade total de alimentos
        alimentos_disponiveis = AlimentoInfo.totalAlimentos;

		//intancia dados importantes, obtidas no arquivo csv que guarda todos os ciclos possiveis para q mini game
        
		max_alim = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_alim);
		taxa_in = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_in);
		taxa_pro = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_pro);
		taxa_ultra = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_ultra);
		max_cron = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_cron);
        //gerar as perguntas e add na lista qeu vai armazenar as primeiras perguntas para serem feitas 
        GerarPerguntas();

        infoAtual = infoPergunta[0];

		//Componente que possuí a especialização das perguntas
        telaPergunta = canvasTelaPergunta.GetComponent<TelaPergunta>();

        //Componente que possuí a especialização das respostas
        telaResposta = canvasTelaResposta.GetComponent<TelaResposta>();

        //Componente que possuí a tela final de desempenho
        telaDesempenho = canvasTelaFeedback.GetComponent<TelaFeedback>();
		
    }

	// Update is called once per frame

	void Update () {
		
		
		switch (estadoAtual){

			case("pergunta"): //EstadoAtual = Faça uma pergunta 



			//Obtém informações da pergunta atual


			if(!canvasTelaPergunta.activeInHierarchy){//se a tela de pergunta ainda não tiver sido instanciada

				infoAtual = infoPergunta[0]; // add informações da proxima pergunta

				canvasTelaPergunta.SetActive(true); // instancia a tela de pergunta

				}
			
			else { //caso contrario que dizer que ela já foi instanciada

				if(telaPergunta.feedback != -1 ) { // Feedback diferente de -1, monitora o feedback dado pela telaPergunta

					canvasTelaPergunta.SetActive(false); // retira a tela de pergunta

					
					if(telaPergunta.feedback == infoAtual.ladoCorreto){ // se o alimento correto esta do lado que oj aogador escolheu, o jogador acerta a questão

						estadoAtual = "correto"; //Resposta correta: muda a variavel feedbackResposta para correto para caso o jogador passe de fase ele possa ter um feedback bonito
						//Log
												
						som.PlayOneShot(coin); //toca sonzinho de acerto

						log.addLog(new LogRow(true, max_cron - telaPergunta.tempo, 7, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual,nivel)); // adiciona dados referentes a log de relatorio que aparecera nos dados do jogador para que o professor possa ter um feedback do estado atual do Jogador
                        
					}
					else if(telaPergunta.feedback == 2){ // telaPergunta.feedback == 2 caso o jogador nao tenha realizado uma escolha, ou se ele n escolher a resposta em tal tempo, será considerado esgotado seu tempo

						Debug.Log("Tempo esgotado!"); // informa no console a mensagem de tempo esgotado

						estadoAtual = "tempoEsgotou";//muda a variavel de estado atual para tempo esgotou, para q possa ser feito ums feedback bonito

						log.addLog(new LogRow(false, max_cron, -5, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual,nivel)); // já add valores para a pontução, e informações relevantes para log do professor
                        
						}
					 else{ // caso contrario a pessoa deu uma extaca resposta, porem incorreta

						estadoAtual = "incorreto"; 
						som.PlayOneShot(shock);

						log.addLog(new LogRow(false, max_cron - telaPergunta.tempo, -3, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual,nivel));
					}
				
				} 

			}


			
			break;

			case("tempoEsgotou"):
			case("incorreto"):
			case("correto"):
			//Monitora quando o jogaodr volta da telaResposta ou telaCorreta e instancia uma nova pergunta
			
			if(!canvasTelaResposta.activeInHierarchy ){ // caso contrario, instancie a tela de resposta

				canvasTelaResposta.SetActive(true); //instancia a tela de resposta

				}
				else if( telaResposta.sairTela) { // onde  a tela de resposta tá solicitando a saida

				canvasTelaResposta.SetActive(false); // retira o canvasde resposta


					if(infoPergunta.Count > 1){ // se ainda tivermos mais perguntas
						estadoAtual = "pergunta";//volta o estado para pergunta

						infoPergunta.RemoveAt(0);	// retira a primeira pergunta da lista 
																
					} 
					else{ // caso contrario 

						//vai para a tela de inventario
						estadoAtual = "Inventario";
						}
				}

			break;

			case("Feedback"):

			//Obtém informações da tela final
			if(!canvasTelaFeedback.activeInHierarchy && !telaDesempenho.sairTela){ // se a tela de feedback n!ir instanciada, e sair for false

				
				//instancie a mesma e saia, caso a saida tenha sido ativa o GerenciadorMG2 sai deste estado
				canvasTelaFeedback.SetActive(true); // ativa canvas de feedback
			}
			else if(telaDesempenho.sairTela){

				estadoAtual = "Inventario";
			}
			break;
			
			case("Inventario"):
				bool passouFase = (float)log.totalAcertos/max_alim >= 0.7f;
				if(!canvasTelaInventario.activeInHierarchy && !telaInventario.sairTela){
					canvasTelaInventario.SetActive(true);
					telaInventario.passouFase = passouFase;
					telaInventario.timeLeft = 10;
				}
				else if(telaInventario.sairTela){
					estadoAtual = "Feedback";
				}
			break;
		}
				
		

	
	}
					
	

	
		private void GerarPerguntas()
    	{
        
        //variavel de controle de sorteio
        bool[] marcado = new bool[AlimentoInfo.totalAlimentos+1];
        for (int i = 0; i < AlimentoInfo.totalAlimentos+1; i++)
        {
            marcado[i] = false;
        }

		
		//array de proporção de cada tipo de alimentos disponiveis para serem escolhidos
		int[] proporcao = new int[3];
		//instanciação de cada proporção para 0 pois estão incrementando ainda
		proporcao[0] = 0;
		proporcao[1] = 0;
		proporcao[2] = 0;
		
		//array de valores de alimentos permitidos para cada tipo
		
		
		//[i]-> in natura
		//[i+1]-> processado
		//[i+2]-> ultra processado
		
		int[] valor = new int[3];
		
		valor[0] =  (int)Mathf.Round(taxa_in * max_alim);
		valor[1] =  (int)Mathf.Round(taxa_pro * max_alim);
		valor[2] = max_alim - (valor[0] + valor[1]);
		
        for (int i = 0; i < max_alim; i++)
        {
            int alimentoCorreto;
			int alimentoIncorreto = 0;
			int tipoAlimentoCorreto = 0;
			int tipoAlimentoIncorreto = 0;
			
			//variavel de controle de sorteio
			bool selecionado;
			
            do
            {
				selecionado = true;
                //sortear alimento - de 1 ao total de alimentos
                alimentoCorreto = Random.Range(1, AlimentoInfo.totalAlimentos + 1);

				//se o alimento sorteado já foi registrado, vou sortear de novo
                if (marcado[alimentoCorreto] == true)
                {
                    selecionado = false;
                }
				else
				{
					tipoAlimentoCorreto = AlimentoInfo.valueOf(alimentoCorreto - 1).np;
					
					//verifico se nao estourou o limite de proporção de cada tipo
					if(proporcao[tipoAlimentoCorreto] < valor[tipoAlimentoCorreto])
					{
						//se não estourar, aumenta o numero de ocorrencias desse tipo de alimento e sorteia outro de natureza diferente
						//gera 2. alimento necessario
						proporcao[tipoAlimentoCorreto]++;
						
						do
						{
							alimentoIncorreto = Random.Range(1, AlimentoInfo.totalAlimentos + 1);
							tipoAlimentoIncorreto = AlimentoInfo.valueOf(alimentoIncorreto - 1).np;
							
						}while ((marcado[alimentoIncorreto] == true) || (tipoAlimentoCorreto == tipoAlimentoIncorreto));
						//seu for diferente do que já foi escolhida ou se os alimentos forem de mesma natureza, sorteia outro
					}
					
					else
					{
						//se o limite de alimentos do mesmo tipo foi alcançado, essa condição ativa o sorteio do alimento novamente
						selecionado = false;
					}
				}
				
            }while(!selecionado);
			// while que enquanto não for setado a var selecionado como true, o algoritmo não vai parar de sortear, e reestruturar os alimentos
			
			marcado[alimentoCorreto] = true;
            marcado[alimentoIncorreto] = true;
			
			string info = (tipoAlimentoCorreto > tipoAlimentoIncorreto) ? "mais" : "menos";

            //faz o sorteio do alimentoCorreto aparecendo do lado esquerdo OU direito
            int ladoCorreto = Random.Range(0, 2); // 0-> esquerda, 1-> direita

            int[] indexAlimentos = new int[2];

            if (ladoCorreto == 0)
            {
                indexAlimentos[0] = alimentoCorreto;
                indexAlimentos[1] = alimentoIncorreto;
            }
            else
            {
                indexAlimentos[0] = alimentoIncorreto;
                indexAlimentos[1] = alimentoCorreto;
            }
			
			Sprite imagemAlimento1 = Resources.Load<Sprite>((indexAlimentos[0]).ToString());
			Sprite imagemAlimento2 = Resources.Load<Sprite>((indexAlimentos[1]).ToString());
		
			//salvar os dados em uma matriz
			float tempoPergunta = max_cron;
			
			string alimento1 = AlimentoInfo.valueOf(indexAlimentos[0]-1).nome;
			string alimento2 = AlimentoInfo.valueOf(indexAlimentos[1]-1).nome;

			string textoP = "Escolha o alimento " + info + " processado";
			string textoResposta = string.Format("O alimento {0} é {1} processado que {2}", AlimentoInfo.valueOf(alimentoCorreto - 1).nome, info, AlimentoInfo.valueOf(alimentoIncorreto - 1).nome);
			string textoRespostaDebug = string.Format("{0} eh {1} processado que {2}", alimentoCorreto, info, alimentoIncorreto);
			string infoNp = AlimentoInfo.valueOf(indexAlimentos[0]-1).np.ToString();
			string infoNp2 = AlimentoInfo.valueOf(indexAlimentos[1]-1).np.ToString();
			
			infoPergunta.Add(new RowPergunta(indexAlimentos, ladoCorreto, imagemAlimento1,imagemAlimento2,textoP,textoResposta, alimento1, alimento2, tempoPergunta, textoRespostaDebug, infoNp, infoNp2));

			

            Debug.Log("Pergunta " + i + ":");
            Debug.Log("              Alimento correto: " + AlimentoInfo.valueOf(alimentoCorreto - 1).item + " " + AlimentoInfo.valueOf(alimentoCorreto - 1).nome);
            Debug.Log("              Alimento errado:  " + AlimentoInfo.valueOf(alimentoIncorreto - 1).item + " " + AlimentoInfo.valueOf(alimentoIncorreto - 1).nome);
            Debug.Log("informação do alimento correto: " + info + " processado");
            Debug.Log("-----------------------------------------------------");

        }
        marcado = null;
		
	}
}
