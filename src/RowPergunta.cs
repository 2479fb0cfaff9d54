/*
 * Holds one quiz question: two food images and names, their processing-level texts, the question
 * and answer texts, a time, and which side is correct. Serializable lets Unity store and edit
 * these as fields of a component. The constructor only copies each argument into the matching
 * field.
 */
using System;
using UnityEngine;

[Serializable]
//Cria a estrutura para uma linha de pergunta com a resposta e os componentes.
public class RowPergunta
{
    public int[] alimento;
    public int ladoCorreto;//lado que a resposta correta encontra-se

    public Sprite imagem1;
    public Sprite imagem2;

    public float tempo;

    public string textoPergunta;
    public string textoResposta;

    public string textoAlimento1;
    public string textoAlimento2;
    public string infoNp;
    public string np1;
    public string np2;

    public RowPergunta(int[] alimento, int ladoCorreto, Sprite img1, Sprite img2, string textoPergunta, 
                       string textoResposta, string textoAlimento1, string textoAlimento2, float tempo, string infoNp,
                        string np1, string np2)
    {
        this.alimento = alimento;
        this.ladoCorreto = ladoCorreto;
        this.imagem1 = img1;
        this.imagem2 = img2;
        this.textoPergunta = textoPergunta;
        this.textoResposta = textoResposta;
        this.textoAlimento1 = textoAlimento1;
        this.textoAlimento2 = textoAlimento2;
        this.tempo = tempo;
        this.infoNp = infoNp;
        this.np1 = np1;
        this.np2 = np2;
    }   
}
