/*
 * Shows the end-of-minigame summary. On Start it reads the question count and time limit from
 * GerenciadorMG2 and the totals from the Log on the same object, then works out the time figures
 * and any all-correct bonus. It writes these results into gameData, fills the summary text and
 * appends the answer log to a CSV. Pressing the exit button sets sairTela, which GerenciadorMG2
 * polls to leave its Feedback state, while Update hides this canvas and may change scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class TelaFeedback : MonoBehaviour {

	public GameObject GODesempenho;
	
	public gameData dados;

	public GameObject GOGerenciador2;
	public GerenciadorMG2 Gerenciador2;

	public GameObject canvasSlider;

	public Log log;

	public string snivel;

	public bool sairTela;

	public bool isMagic;

	public Text infotxt;//texto total de desempenho na tela de desempenho

	public int Nivel;
	public int Perguntas;
	public int Erros;
	public int Acertos;
	public int TempoDisponivel;
	public int TempoUtilizado;
	public int TempoNaoUtilizado;

	public int bonus;

	public int pontuacaoTotal;

	public Button botaoSair;

	public string[] ItemMagico = new string[5] {"Chave", "Mapa", "Pó Mágico", "Poção Mágica", "Cajado da Invisibilidade" };



	private void Start() {
		bonus = 100;
		isMagic = false;
		canvasSlider.SetActive(false);

		Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();
		log = GOGerenciador2.GetComponent<Log>();

		dados = FindObjectOfType<gameData>();

		Nivel = Gerenciador2.nivel;
		Perguntas = Gerenciador2.max_alim;
		Erros = log.totalErros;
		Acertos = log.totalAcertos;
		// Available time is the per-question limit times the question count. For example, a
		// max_cron of 10 and a max_alim of 8 give 80 seconds. Unused time subtracts the rounded
		// sum of the logged response times.
		TempoDisponivel = Gerenciador2.max_cron * Gerenciador2.max_alim;
		TempoUtilizado = (int)System.Math.Round(log.tempoTotal);
		TempoNaoUtilizado = TempoDisponivel - TempoUtilizado;
		
		// The bonus needs every generated question answered correctly. For example, 8 of 8 correct
		// with a pontuacao of 40 gives a total of 140.
		if(Acertos == Perguntas){
			dados.bonus = bonus.ToString();
			dados.isBonus = true;
			pontuacaoTotal = log.pontuacao + bonus;
			dados.total_pontos = pontuacaoTotal.ToString();
	
		}
		else {
			dados.bonus = 0.ToString();
			dados.isBonus = false;
			pontuacaoTotal = log.pontuacao;
			dados.total_pontos = pontuacaoTotal.ToString();
		}
		
		
		// If Nivel is outside 1-3, snivel keeps its previous value.
		if(Nivel == 1){
			snivel = "Básico";
		}
		else if( Nivel == 2) {
			snivel = "Intermediario";
		}
		else if(Nivel == 3 ){
			snivel = "Avançado";
		}
		
		dados.nivel = snivel;

		initTelaDesempenho();

		// Each Start appends the heading and all rows to a CSV named after the active scene.
		log.saveToFile();


	}

	//função de controle da tela de desempenho
	private void initTelaDesempenho(){

		botaoSair.onClick.AddListener(sair);
		string auxInforTxt = string.Empty;
		auxInforTxt += "Nível: " + snivel + "\n";
		dados.nivel = snivel;
		auxInforTxt += "Quantidade de erros: " + Erros.ToString() + "\n";
		dados.total_de_erros = Erros.ToString();
		dados.total_de_acertos = Acertos.ToString();
		auxInforTxt += "Total de tempo: "+ TempoDisponivel.ToString() + " segundos\n";
		dados.total_de_tempo = TempoDisponivel.ToString();
		auxInforTxt += "Tempo utilizado: "+ TempoUtilizado.ToString() + " segundos\n\n";
		dados.tempo_utilizado = TempoUtilizado.ToString();
		auxInforTxt += "Item mágico: "+ (dados.isMapa ? "Mapa" : "não conquistou") + "\n";
		if(dados.isMapa){
			dados.inventario = "Mapa";
		}
		auxInforTxt += "Bonus: " + dados.bonus + "\n";
		auxInforTxt += "Pontuação: " + log.pontuacao.ToString() + "\n";
		auxInforTxt += "Total: " + pontuacaoTotal.ToString() + "\n\n";

		// The correct-answer count is reused as the max speed, and the saved seconds as the max
		// jump.
		auxInforTxt += "Acertou " + Acertos.ToString() + " perguntas, sua\nvelocidade máxima é "+ Acertos.ToString() + ".\n";

		dados.velocidade = Acertos.ToString();

		auxInforTxt += "Economizou "+ TempoNaoUtilizado.ToString() +" segundos, seu\npulo máximo é "+ TempoNaoUtilizado.ToString()+ ".\n";

		dados.pulo = TempoNaoUtilizado.ToString();

		dados.tempo_nao_utilizado = TempoNaoUtilizado.ToString();

		dados.pontos = log.pontuacao.ToString();

		infotxt.text = auxInforTxt;
	}

	private void Update() {

		// The scene only changes for phase 2 with a general nivel of 0. Otherwise the canvas is
		// just hidden.
		if(sairTela && this.gameObject.activeInHierarchy){

			this.gameObject.SetActive(false);

			if(dados.geral.fase == 2 && dados.geral.nivel == 0){

				SceneManager.LoadScene("escolha_basico_2");

			}
		}
	}

	private void sair(){
		sairTela = true;
	}

	void VerificaMagia(){
	}
}
