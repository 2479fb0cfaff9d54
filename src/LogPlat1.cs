/*
 * Collects LogPlatRow records and writes them as semicolon-separated lines to a .csv file named
 * after the scene, inside the streaming assets folder. addLog appends a row and keeps that row's
 * score as the latest pontuacao. saveToFile turns every stored row into a 19-column line below a
 * header. passouFase is a result flag that PlatFeedBackControl reads, and removerAcentos strips
 * accents from text written to the file.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using System.Text;
using System;
using System.Linq;

[Serializable]
public class LogPlatRow
{
    public string timeStamp;
    /// <summary>
    /// Food id. The values -1 to -5 stand for water, salt, sugar, sedentary and sleep, as
    /// saveToFile writes them.
    /// </summary>
    public int alimento = 0;
    public int Qin;
    public int Qpro;
    public int Qultra;
    public int total;
    public float tempo;
    public int pontuacao;
    public float[] medidores;
    public float eficienciaColeta;
    /// <summary>
    /// Parameter order differs from field order: tempo comes after medidores and before
    /// eficienciaColeta. The medidores array is stored by reference, not copied, so later changes
    /// to the caller's array show in this row.
    /// </summary>
    public LogPlatRow(string timeStamp, int alimento, int Qin, int Qpro, int Qultra, int total, int pontuacao, float[] medidores, float tempo, float eficienciaColeta)
    {
        this.timeStamp = timeStamp;
        this.Qin = Qin;
        this.Qpro = Qpro;
        this.Qultra = Qultra;
        this.total = total;
        this.pontuacao = pontuacao;
        this.tempo = tempo;
        this.medidores = medidores;
        this.alimento = alimento;
        this.eficienciaColeta = eficienciaColeta;
    }
}

public class LogPlat1 : MonoBehaviour
{
    public List<LogPlatRow> logList;
    public int pontuacao;
    public float[] medidores;
    public float cronometro;
    public gameData dados;
    string nome_cena;

    /// <summary>
    /// PlatFeedBackControl treats 0 as a failed level and any other value, including this default
    /// of -1, as passed.
    /// </summary>
    public int passouFase = -1;
    // defini o comportamento inicial do sistema

    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        nome_cena = SceneManager.GetActiveScene().name;

        Debug.Log(dados.geral.pontuacao);



    }

    public void addLog(LogPlatRow aux)
    {
        logList.Add(aux);
        // Keeps the added row's score, so pontuacao is the last row's value rather than a sum.
        pontuacao = aux.pontuacao;

    }

    public void saveToFile()
    {

        string filePath = Application.streamingAssetsPath + "/" + nome_cena + ".csv";
        // criando delimitador de itens
        string delimiter = ";";
        //criando objeto com cabeçalhos
        string[][] output = new string[][] {
                    new string[]{ "Data","Id", "Nome", "Nivel","Id Alimento","Descricao","NP","GA", "Kcal", "Hidra", "PA","Glic","In Natura", "Processado",
                                    "Ultraprocessados", "Total", "Pontuacao","Tempo","Eficiência" }
                };
        int pontos = 0;
        // colocando dos dados
        for (int col = 0; col < logList.Count; col++)
        {
            int id = logList[col].alimento;
            pontos += logList[col].pontuacao;
            // Each line starts with timestamp, player id, name and level. The following blocks add
            // 3 item columns, a GA placeholder, 4 meters and 7 values, so every line matches the
            // 19 header columns.
            output = output.Concat(new string[][]
                {
                    new string[]{
                        logList[col].timeStamp,
                        dados.geral.id,
                        removerAcentos(dados.geral.nome),
                        dados.geral.nivel.ToString(),
                    }
                }).ToArray();
            // Regular food ids get their id, name and NP class. The special ids -1 to -5 get a
            // label between two '----' placeholders instead.
            if (id != -1 && id != -2 && id != -3 && id != -4 && id != -5)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    id.ToString(),
                    removerAcentos(AlimentoInfo.valueOf(id - 1).nome.ToString()),
                    AlimentoInfo.valueOf(id - 1).np.ToString()

                }).ToArray();
            }
            else if (id == -1)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    "----",
                    "Garrafa de agua",
                    "----"
                }).ToArray();
            }
            else if (id == -2)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    "----",
                    "Sal",
                    "----"
                }).ToArray();
            }
            else if (id == -3)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    "----",
                    "Acucar",
                    "----"
                }).ToArray();
            }
            else if (id == -4)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    "----",
                    "Sedentario",
                    "----"
                }).ToArray();
            }
            else if (id == -5)
            {
                output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{
                    "----",
                    "Sono",
                    "----"
                }).ToArray();
            }


            // The leading '----' fills the GA column. The four medidores map to Kcal, Hidra, PA
            // and Glic in that order, so medidores needs at least four entries.
            output[output.Length - 1] = output[output.Length - 1].Concat(new string[]{"----",

                logList[col].medidores[0].ToString("0.00"),
                logList[col].medidores[1].ToString("0.00"),
                logList[col].medidores[2].ToString("0.00"),
                logList[col].medidores[3].ToString("0.00"),
                logList[col].Qin.ToString(),
                logList[col].Qpro.ToString(),
                logList[col].Qultra.ToString(),
                logList[col].total.ToString(),
                logList[col].pontuacao.ToString(),
                logList[col].tempo.ToString("0.00"),
                logList[col].eficienciaColeta.ToString("0.00"),

                }).ToArray();


        }
        // criando StringBuilder

        StringBuilder sb = new StringBuilder();
        // criando csv
        sb.AppendLine(string.Join(delimiter, output[0]));
        // output[0] is the header, so row i of logList is output[i + 1].
        for (int i = 0; i < logList.Count; i++)
        {
            sb.AppendLine(string.Join(delimiter, output[i + 1]));
        }
        // Appends rather than overwriting, so each call adds another header plus every row
        // currently in logList.
        File.AppendAllText(filePath, sb.ToString());
    }

    /// <summary>
    /// Replaces each character of acentuado with the one at the same index in semAcento, so the two
    /// strings must stay equally long and aligned. For example, "Açúcar" becomes "Acucar". A null
    /// texto throws on Replace.
    /// </summary>
    public string removerAcentos(string texto)
    {
        string acentuado = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
        string semAcento = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";

        for (int i = 0; i < acentuado.Length; i++)
        {
            texto = texto.Replace(acentuado[i].ToString(), semAcento[i].ToString());
        }

        return texto;
    }
}
