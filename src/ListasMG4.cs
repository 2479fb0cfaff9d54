/*
 * Draws the food set for one round. It picks nivel + 2 distinct groups and takes 3 - nivel
 * distinct foods from each. It then fills the list up to 16 entries with distinct foods from
 * groups that were not drawn. Group numbers in AlimentoInfo are one-based and are converted to
 * zero-based here. gerenciadorMG4 calls run, then reads listaAlimentos and grupos.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ListasMG4 : MonoBehaviour
{
    public int totalGrupos = 7;

    public int totalGruposSorteados;
    public int tamanhoLista;

    public List<int> listaAlimentos;
    public List<int> ga;
    public int[] grupos;
    public int nivel = 1;


    public void run()
    {
        // With nivel 1 this gives 3 groups of 2 foods, 6 items in all, leaving 10 fillers; nivel 2
        // gives 4 groups of 1 food and 12 fillers.
        totalGruposSorteados = nivel + 2;
        tamanhoLista = 3 - nivel;
        listaAlimentos = new List<int>();
        grupos = new int[totalGruposSorteados];
        gerarGrupos();
        for (int i = 0; i < totalGruposSorteados; i++)
        {
            List<int> arrGa = gerarListaGa(grupos[i]);
            listaAlimentos.AddRange(gerarListaItens(arrGa, tamanhoLista));

        }
        for (int i = 0; i < listaAlimentos.Count; i++)
        {
            // Covers only the group foods, since the fillers are added afterwards; each call
            // appends to ga rather than recreating it.
            ga.Add(AlimentoInfo.valueOf(listaAlimentos[i]).ga - 1);
        }
        bool[] usados = new bool[AlimentoInfo.totalAlimentos];
        for (int i = 0; i < usados.Length; i++)
        {
            usados[i] = false;
        }
        // The rejection loop needs at least this many foods outside the drawn groups, or it never
        // ends.
        for (int i = 0; i < (16 - tamanhoLista * totalGruposSorteados); i++)
        {
            int r_index = -1;
            do
            {
                r_index = Random.Range(0, AlimentoInfo.totalAlimentos);

            } while (grupos.Contains(AlimentoInfo.valueOf(r_index).ga - 1) || usados[r_index]);
            usados[r_index] = true;
            listaAlimentos.Add(r_index);

        }

    }

    /// <summary>
    /// grupos.Length must not exceed totalGrupos, or no unused index remains and the loop never
    /// ends.
    /// </summary>
    void gerarGrupos()
    {
        bool[] usados = new bool[totalGrupos];
        for (int i = 0; i < usados.Length; i++)
        {
            usados[i] = false;
        }
        for (int i = 0; i < grupos.Length; i++)
        {
            int r_index = -1;
            do
            {
                r_index = Random.Range(0, totalGrupos);

            } while (usados[r_index]);
            usados[r_index] = true;
            grupos[i] = r_index;
        }
    }
    List<int> gerarListaItens(List < int > lista, int len)
    {
        bool[] usados = new bool[lista.Count];
        for (int i = 0; i < usados.Length; i++)
        {
            usados[i] = false;
        }
        List<int> retorno = new List<int>();
        for (int i = 0; i < len; i++)
        {
            int r_index = -1;
            do
            {
                r_index = Random.Range(0, lista.Count);

            } while (usados[r_index]);
            usados[r_index] = true;
            retorno.Add(lista[r_index]);

        }
        return retorno;
    }
    List<int> gerarListaGa(int grupo)
    {
        List<int> lista = new List<int>();
        for (int i = 0; i < AlimentoInfo.totalAlimentos; i++)
        {
            if (AlimentoInfo.valueOf(i).ga - 1 == grupo)
                lista.Add(i);
        }
        return lista;
    }
}
