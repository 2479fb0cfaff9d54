/*
 * Draws, at Start, a random set of distinct food ids from the food CSV for the current cycle,
 * split by each row's np column (0, 1 or 2) into fixed quotas, and hands the three groups to
 * gameData through setListaAlimentos. Lista_Alimentos keeps drawing, and discards repeats and
 * foods whose group is already full, until the cycle's total is reached: 10, 15 or 20. ciclo must
 * hold "1", "2" or "3" before Start, and the object is kept alive across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

using System.Linq;

using UnityEngine.SceneManagement;


public class mg3Alimentos : MonoBehaviour
{
    public gameData dados;
    public int sorteio;
    /// <summary>
    /// Number of filled slots in each group's array, which is also the position of the next write.
    /// </summary>
    public int contador_taxa_in, contador_taxa_pro, contador_taxa_ultra;
    /// <summary>
    /// Unfilled slots stay 0; draws start at 1, so an empty slot never matches a drawn id.
    /// </summary>
    public int[] usados_taxa_in, usados_taxa_pro, usados_taxa_ultra;
    /// <summary>
    /// The picks in draw order with the groups mixed; only the three per-group arrays leave this
    /// class, through Start.
    /// </summary>
    public int[] indices_usados;
    public LeCiclosCSV csvCiclos;
    public LeAlimentosCSV2 csvAlimentos;
    
    public string ciclo;
    public int indice;
    public int total_de_alimentos;

    //listas
    public List<int> lista_in;
    public List<int> lista_pro;
    public List<int> lista_ultra;

    //variavel
    public System.Random ran = new System.Random();


    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        // Both CSV readers must be components on this object or its children.
        csvCiclos = GetComponentInChildren<LeCiclosCSV>();
        csvAlimentos = GetComponentInChildren<LeAlimentosCSV2>();
    } 

    void OnEnable()
    {
        //PEGA A QUANTIDADE DE ALIMENTOS QUE EXISTE
        total_de_alimentos = csvAlimentos.NumRows();
    }
    void Start()
    {
        // Must run first, because it allocates the three arrays the lists are built from.
        Lista_Alimentos();
        lista_in = new List<int>(usados_taxa_in);
        lista_pro = new List<int>(usados_taxa_pro);
        lista_ultra = new List<int>(usados_taxa_ultra);
        // The List constructor copies the arrays, so gameData receives lists that later draws do
        // not change.
        dados.setListaAlimentos(lista_in, lista_pro, lista_ultra);
    }
    void Update()
    {
        // Called every frame, it keeps this object and its children, the CSV readers, across scene
        // loads.
        DontDestroyOnLoad(gameObject);
    }
    public void Lista_Alimentos()
    {

        // The row count is the upper bound of the draw range.
        total_de_alimentos = csvAlimentos.NumRows();

        if (int.Parse(ciclo) == 1)
        {
            indices_usados = new int[10];

            //CONTROLE DOS ALIMENTOS SORTEADOS
            sorteio = 0;
            //contadores para controlar a taxa
            contador_taxa_in = 0;
            contador_taxa_pro = 0;
            contador_taxa_ultra = 0;

            // Quotas 4 + 3 + 3 add up to the 10 slots of indices_usados.
            usados_taxa_in = new int[4];
            usados_taxa_pro = new int[3];
            usados_taxa_ultra = new int[3];



            // Ends only when every quota is full, which needs at least 4 rows with np 0, 3 with np
            // 1 and 3 with np 2 among ids 1 to NumRows.
            while (sorteio != 10)
            {
                // The upper bound of Next is exclusive, so with 50 rows ids 1 to 50 can be drawn.
                indice = ran.Next(1, total_de_alimentos + 1);


                //Insegura com o tamanho da lista nº 4
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 0)
                {
                    // The test only fails when the id is already stored or the quota is full, and
                    // both hold for every i alike, so the first pass either accepts the id or none
                    // does.
                    for (int i = 0; i < usados_taxa_in.Length; i++)
                    {
                        // Example: with usados_taxa_in {12, 0, 0, 0} and a counter of 1, drawing
                        // 12 again is discarded, while drawing 30 goes into slot 1.
                        if (indice != usados_taxa_in[i] && usados_taxa_in.Contains(indice) == false &&
                            contador_taxa_in != 4)
                        {
                            indices_usados[sorteio] = indice; //É O MESMO INDICE SE FOR SORTEADO
                            usados_taxa_in[contador_taxa_in] = indice;
                            contador_taxa_in += 1;
                            sorteio += 1;
                            // Stops after one insertion so one draw fills one slot.
                            break;
                        }
                    }

                }
                // A separate if, not else: after an np 0 acceptance the same row is read again,
                // fails this test and the next, so each draw adds at most one entry, and rows with
                // any other np value never enter.
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 1)
                {
                    for (int j = 0; j < usados_taxa_pro.Length; j++)
                    {
                        if (indice != usados_taxa_pro[j] && usados_taxa_pro.Contains(indice) == false &&
                            contador_taxa_pro != 3)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_pro[contador_taxa_pro] = indice;
                            contador_taxa_pro += 1;
                            sorteio += 1;
                            break;
                        }
                    }
                }

                // Same rule for np 2 with a quota of 3.
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 2)
                {
                    for (int k = 0; k < usados_taxa_ultra.Length; k++)
                    {
                        if (indice != usados_taxa_ultra[k] && usados_taxa_ultra.Contains(indice) == false &&
                            contador_taxa_ultra != 3)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_ultra[contador_taxa_ultra] = indice;
                            contador_taxa_ultra += 1;
                            sorteio += 1;
                            break;
                        }
                    }
                }

            }
        }

        else if (int.Parse(ciclo) == 2)
        {

            // Cycle 2 quotas 6 + 5 + 4 add up to 15.
            indices_usados = new int[15];
            //CONTROLE DOS ALIMENTOS SORTEADOS
            sorteio = 0;
            //contadores para controlar a taxa
            contador_taxa_in = 0;
            contador_taxa_pro = 0;
            contador_taxa_ultra = 0;

            usados_taxa_in = new int[6];
            usados_taxa_pro = new int[5];
            usados_taxa_ultra = new int[4];

            // Same draw-and-filter scheme as cycle 1; it needs at least 6, 5 and 4 rows with np 0,
            // 1 and 2.
            while (sorteio != 15)
            {
                indice = ran.Next(1, total_de_alimentos + 1);


                //Insegura com o tamanho da lista nº 6
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 0)
                {
                    for (int i = 0; i < usados_taxa_in.Length; i++)
                    {
                        if (indice != usados_taxa_in[i] && usados_taxa_in.Contains(indice) == false &&
                            contador_taxa_in != 6)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_in[contador_taxa_in] = indice;
                            contador_taxa_in += 1;
                            sorteio += 1;
                            break;
                        }
                    }

                }
                //PROCESSADO COM SAL OU ACUCAR COM TAMANHO 5
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 1)
                {
                    for (int j = 0; j < usados_taxa_pro.Length; j++)
                    {
                        if (indice != usados_taxa_pro[j] && usados_taxa_pro.Contains(indice) == false &&
                            contador_taxa_pro != 5)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_pro[contador_taxa_pro] = indice;
                            contador_taxa_pro += 1; //conta a ocorrencia pro processado
                            sorteio += 1;
                            break;
                        }
                    }
                }
                //ULTRA COM TAMANHO 4
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 2)
                {
                    for (int k = 0; k < usados_taxa_ultra.Length; k++)
                    {
                        if (indice != usados_taxa_ultra[k] && usados_taxa_ultra.Contains(indice) == false &&
                            contador_taxa_ultra != 4)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_ultra[contador_taxa_ultra] = indice;
                            contador_taxa_ultra += 1;
                            sorteio += 1;
                            break;
                        }
                    }
                }

            }

        }

        else if (int.Parse(ciclo) == 3)
        {

            // Cycle 3 quotas 8 + 6 + 6 add up to 20, the size GerenciadorMg3 and the feedback
            // arrays allow for.
            indices_usados = new int[20];
            //CONTROLE DOS ALIMENTOS SORTEADOS
            sorteio = 0;
            //contadores para controlar a taxa
            contador_taxa_in = 0;
            contador_taxa_pro = 0;
            contador_taxa_ultra = 0;

            usados_taxa_in = new int[8];
            usados_taxa_pro = new int[6];
            usados_taxa_ultra = new int[6];

            // It needs at least 8 rows with np 0, 6 with np 1 and 6 with np 2, or the draws never
            // end.
            while (sorteio != 20)
            {
                indice = ran.Next(1, total_de_alimentos + 1);


                //Insegura com o tamanho da lista nº 8
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 0)
                {
                    for (int i = 0; i < usados_taxa_in.Length; i++)
                    {
                        if (indice != usados_taxa_in[i] && usados_taxa_in.Contains(indice) == false &&
                            contador_taxa_in != 8)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_in[contador_taxa_in] = indice;
                            contador_taxa_in += 1;
                            sorteio += 1;
                            break;
                        }
                    }

                }
                //PROCESSADO COM SAL OU ACUCAR COM TAMANHO 6
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 1)
                {
                    for (int j = 0; j < usados_taxa_pro.Length; j++)
                    {
                        if (indice != usados_taxa_pro[j] && usados_taxa_pro.Contains(indice) == false &&
                            contador_taxa_pro != 6)
                        {
                            // As in the other groups, the id goes both into the mixed list and
                            // into its group's array at the counter's position.
                            indices_usados[sorteio] = indice;
                            usados_taxa_pro[contador_taxa_pro] = indice;
                            contador_taxa_pro += 1; //conta a ocorrencia pro processado
                            sorteio += 1;
                            break;
                        }
                    }
                }
                //ULTRA COM TAMANHO 6
                if (int.Parse(csvAlimentos.Find_item(indice.ToString()).np) == 2)
                {
                    for (int k = 0; k < usados_taxa_ultra.Length; k++)
                    {
                        if (indice != usados_taxa_ultra[k] && usados_taxa_ultra.Contains(indice) == false &&
                            contador_taxa_ultra != 6)
                        {
                            indices_usados[sorteio] = indice;
                            usados_taxa_ultra[contador_taxa_ultra] = indice;
                            contador_taxa_ultra += 1;
                            sorteio += 1;
                            break;
                        }
                    }
                }

            }
        }



    }

}
