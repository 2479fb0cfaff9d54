using UnityEngine;
using UnityEngine.UI;

public class TelaPergunta : MonoBehaviour
{

	//Referẽncia para o gerenciador, aonde tem informações de qual pergunta o jogador deve responder
	public GameObject GOGerenciador2;
	public GerenciadorMG2 Gerenciador2;
	public gameData dados;

	public Log log;

	//Referẽncia da informação atual, aonde tenho informações de todos os elementos usados na pergunta
	public RowPergunta infoAtual;

	//Informações que tenho que atualizar no componente textoInferior associados a essa tela

	public Text textoPergunta;
	public Text cronometro;
	public Text alimento1;
	public Text alimento2;
	
	public Text txtPontuacao; // pontuacao atual do aluno

	public Image imagem1;
	public Image imagem2;

	public Image imgCronometro;


	public Button btn1;
	public Button btn2;

	public int feedback;

	public float tempo;
	public float maxTempo;

	//toda vez que o canvas seja instanciado pelo gerenciadorMG2, sera chamado o metodo OnEnable
	private void OnEnable()
	{
		dados = FindObjectOfType<gameData>();
		imgCronometro.fillAmount = 1;

		Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();

		log = GOGerenciador2.GetComponent<Log>();

		//mecanismo para pegar as informações de quais elementos serão usados no contexto de texto
		//também pega o tempo de resposta desse contexto
		setAll();

		//seta o feedback da pergunta para -1, pois ainda não foi respondida
		feedback = -1;

		//mecanismo autonimo de botão para cada botão de resposta daquele Canvas
		btn1.onClick.AddListener(btn1Click);
		btn2.onClick.AddListener(btn2Click);
	}

	//Seta o valor de todas as informações do elemento query como atual para ser exibido
	private void setAll()
	{
		infoAtual = Gerenciador2.infoAtual;

		textoPergunta.text = infoAtual.textoPergunta;
		tempo = infoAtual.tempo;
		maxTempo = infoAtual.tempo;

		alimento1.text = infoAtual.textoAlimento1;
		alimento2.text = infoAtual.textoAlimento2;

		imagem1.sprite = infoAtual.imagem1;
		imagem2.sprite = infoAtual.imagem2;
		txtPontuacao.text = log.pontuacao.ToString();

	}

	//Caso o botão 1 seja apertado, salve a resposta que seria pra alimento na posição a esquerda da tela
	private void btn1Click()
	{
		feedback = 0;
	}

	//Caso o botão 2 seja apertado, salve a resposta que seria pra alimento na posição a direita da tela
	private void btn2Click()
	{
		feedback = 1;
	}

	void Update()
	{

		tempo -= Time.deltaTime;

		cronometro.text = ((int)tempo).ToString();

		imgCronometro.fillAmount = Mathf.Max((tempo-1) / (maxTempo-1), 0);
		//caso o jogador não tenha clicado em nenhum botão
		//diagonais esquerda e direita: em caso de ser versão mobile
		//se o jogador não selecionar alguma opção dentro do tempo, o mesmo irá receber um feedback de falta de tempo
		if (Input.GetKeyDown("left"))
		{
			feedback = 0;
		}
		else if(Input.GetKeyDown("right")){
			feedback = 1;
		}

		if(tempo <= 0.5)
		{
			feedback = 2;
		}



	}



}
