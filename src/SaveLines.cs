/*
 * Appends one minigame session record, as one comma-separated row, to the mg1 CSV path at Start,
 * using fixed field values.
 */
using UnityEngine;
using System.IO;

public class SaveLines: MonoBehaviour
{
	//Dados do cadastro:
	public string id;
	public string nome;
	public string idade;
	public string timestamp;
	public string data;
	public string hora;
	//Dados da sessão de jogo:
	public string nivel;
	public string fase;
	public string alimento;
	public string acerto;
	public string tempo_resposta;
	public string pontos_mg;

	// Use this for initialization
	void Start() 
	{
		//Dados do cadastro:
		id = "1";
		nome = "José Bonifácio de Andrade e Silva";
		idade = "12"; 
		timestamp = "02-04-2017 10:22:45";
		data = "02-04-2017";
		hora = "10:22:45";
		//Dados da sessão de jogo:
		nivel = "0";
		fase = "2";
		alimento = "Um tipo de alimento da tabela Taco"; 
		acerto = "true";
		tempo_resposta = "8.7"; 
		pontos_mg = "43";
		Savecsv ();
	}

	private void Savecsv()
	{
		string filePath = "../mg/Assets/Dados/Mg1/mg1.csv"; //Caminho do arquivo

		string[] output = 
		{
			id, nome, idade, timestamp, data, hora, nivel, fase, alimento, acerto, tempo_resposta, pontos_mg
		};

			File.AppendAllLines (filePath, new string[] { string.Join (",", output) });
		
	}
		

}
