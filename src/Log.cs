using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LogRow{
	public int nivel;
	public bool acertou;
	public float tempoResposta ;
	public int pontos;
	public RowPergunta infoPergunta;
	public string timeStamp;
		
	public LogRow(bool acertou, float tempoResposta, int pontos, string timeStamp, RowPergunta infoPergunta,int nivel){
		this.acertou = acertou;
		this.tempoResposta = tempoResposta;
		this.pontos = pontos;
		this.infoPergunta = infoPergunta;
		this.timeStamp = timeStamp;
		this.nivel = nivel;
	}
	
}

public class Log : MonoBehaviour {
	//----------Mini game 2----------
	public int dificuldade; // tipo de pergunta(maior, menor, mistura)
	public int pontuacao; // pontução
	public float tempoTotal; // acumulado dos tempo de respostas
	public int totalAcertos;
	public int totalErros;
	//-------------------------------

	public List<LogRow> logRespostas;
	
	public gameData dados;


	
	public void setDadosToLog(gameData dados){
		
		this.dados = dados;
		pontuacao = dados.geral.pontuacao;
		
		tempoTotal = 0; // acumulado dos tempo de respostas
		totalErros = 0;
		totalAcertos = 0;

	}

	

	public void addLog(LogRow aux){

		tempoTotal += aux.tempoResposta; //add ao tempo acumlado

		pontuacao += aux.pontos;

		if(aux.pontos <= 0){ // caso não ganhe os pontos, virou um Erro

			totalErros++;
		}
		else{ //caso contrario ganhou, logo foi um acerto 
			
			totalAcertos ++;

			}

		pontuacao = (pontuacao <= 0 )? 0 : pontuacao; // se a pontução for submenor que 0, seta ele novamente pra 0, 

		logRespostas.Add(aux); // add esse novo estado de pergunta a um lista de perguntas que foram feitas

	}


	public void saveToFile(){

		Scene cena = SceneManager.GetActiveScene();

		string nomeArquivo = cena.name;

		string arquivo = Application.streamingAssetsPath+"/"+nomeArquivo+".csv";


		string separador = ";" ;
		int pointCounter = 0; 
		
		string[]  heading = { "Id",
                            	"Nome",
                            	"Idade",
								"Fase",
                            	"Nivel",
                            	"Data e Hora", 
                            	"Pergunta",
                            	"Alimento 1",
                            	"Np1",
                            	"Alimento 2",
                            	"Np2",
                            	"Resposta", 
                            	"Acertou", 
                            	"Pontuacao", 
                            	"Tempo para resposta" };

		string[][] contents = new string[logRespostas.Count][];


        for (int i = 0; i < logRespostas.Count; i++)
        {
			pointCounter += logRespostas[i].pontos;
			
			contents[i] = new string[15];
			//Identificador
			contents[i][0] = dados.geral.id;
			//Nome
			contents[i][1] = dados.geral.nome;
			//Idade
			contents[i][2] = dados.geral.nivel.ToString();
			//Fase
			contents[i][3] = "2";
			//Nivel
			contents[i][4] = logRespostas[i].nivel.ToString();
			//Timestamp
			contents[i][5] = logRespostas[i].timeStamp;
			//Pergunta
			contents[i][6] = logRespostas[i].infoPergunta.textoPergunta;
			//Alimento 1 
			contents[i][7] = logRespostas[i].infoPergunta.alimento[0].ToString();
			//NP1
			contents[i][8] = logRespostas[i].infoPergunta.np1.ToString();
			//Alimento 2
			contents[i][9] = logRespostas[i].infoPergunta.alimento[1].ToString();
			//NP2
			contents[i][10] = logRespostas[i].infoPergunta.np2.ToString();
			//Resposta
			contents[i][11] = logRespostas[i].infoPergunta.infoNp;
			//Acertou
			contents[i][12] = logRespostas[i].acertou.ToString();
			//Pontuação
			contents[i][13] = pointCounter.ToString();
			//Tempo Pontuação
			contents[i][14] = logRespostas[i].tempoResposta.ToString();
        }
		
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		sb.AppendLine(string.Join(separador, heading));

		for (int i = 0; i < logRespostas.Count; i++)
		{
			sb.AppendLine(string.Join(separador, contents[i]));
		}

		File.AppendAllText(arquivo, sb.ToString());

	}

}
