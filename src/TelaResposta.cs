using UnityEngine;
using UnityEngine.UI;

public class TelaResposta : MonoBehaviour {

	//Referẽncia para o gerenciador, aonde tem informações de qual pergunta o jogador deve responder
	public GameObject GOGerenciador2;
	public GerenciadorMG2 Gerenciador2;
	public Log log;

	//Referẽncia da informação atual, aonde tenho informações de todos os elementos usados na pergunta
	public RowPergunta infoAtual;
	public Button buttonProsseguir;
	//booleano para saber se o usuario deseja sair da tela
	public bool sairTela;

	//informações que vão ser exibidas nos labels da tela de resposta, cor do c.o dependendo do tipo de pergunta que foi respondida
	public Text txtInfo;
	
	public Text txtTitulo;
	public Text txtPontos;
	public Text txtPontuacao;
	public Image[] imgCarinhas;
	
	public Text txtAlimento1;
	public Text txtAlimento2;
	
	public Image[] imgPersonagens;
	public Image imgAlimento1;
	public Image imgAlimento2;
	public Image imgPergaminho;

	public Outline outlineTitulo;
	
	//feedback dos usuarios na pergunta (correto,tempoEsgotou, incorreto)

	private string feedbackResposta;



	public float time;

	public int respostasCorretas;

	public ControleSlider contador;

	void Awake(){
		contador = FindObjectOfType<ControleSlider>();
		buttonProsseguir.onClick.AddListener(exit);
	}
	private void OnEnable() {
		sairTela = false;

		Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();

		log = GOGerenciador2.GetComponent<Log>();

		outlineTitulo = txtTitulo.GetComponent<Outline>();

		feedbackResposta = Gerenciador2.estadoAtual;
		setAll();
	}

	private void setAll(){

		infoAtual = Gerenciador2.infoAtual;

		if(feedbackResposta == "correto"){

			respostasCorretas++;

			txtInfo.text = "Muito bem!\n" + infoAtual.textoResposta;
			
			txtPontos.text = "+7";
			imgCarinhas[0].enabled = true;
			imgPersonagens[0].enabled = true;
			imgCarinhas[1].enabled = false;
			imgPersonagens[1].enabled = false;
			
			txtTitulo.text = "Resposta correta";
			outlineTitulo.effectColor = Color.green;
			imgPergaminho.color = new Color32(0x6C, 0xCC, 0x79, 255);
		

		}
		else {
			imgCarinhas[0].enabled = false;
			imgPersonagens[0].enabled = false;
			imgCarinhas[1].enabled = true;
			imgPersonagens[1].enabled = true;
			if(feedbackResposta == "tempoEsgotou"){
				
				txtPontos.text = "-5";
				txtInfo.text = "Ops!\nO tempo acabou, não deixe isso acontecer!";
				txtTitulo.text = "Tempo esgotado!";

			}
			
			else {
				txtPontos.text =  "-3";
				txtInfo.text = "Ops!\n" + infoAtual.textoResposta;
				txtTitulo.text = "Resposta Incorreta";
			}
			
			outlineTitulo.effectColor = Color.red;
			imgPergaminho.color = new Color32(0xBF, 0x75, 0x75, 255);
			
		}

		time = infoAtual.tempo;

		txtAlimento1.text = infoAtual.textoAlimento1;
		txtAlimento2.text = infoAtual.textoAlimento2;

		imgAlimento1.sprite = infoAtual.imagem1;
		imgAlimento2.sprite = infoAtual.imagem2;
		txtPontuacao.text = log.pontuacao.ToString();
	}
	
	private void Update() {

		contador.valor = respostasCorretas;

		Debug.Log(sairTela.ToString());

		time -=Time.deltaTime;


		if(time <= 0){
			sairTela = true;
		
		}

		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)){ // Quando apertar o Space ou Enter o botão prosseguir é ativado

			sairTela = true;

		}

		

	}

	private void exit(){
		sairTela = true;
	
	}

}
