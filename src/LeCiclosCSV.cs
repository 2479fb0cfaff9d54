/*
 * Tabela dos ciclos, lida de Resources/ciclos.csv no primeiro uso (a ordem dos Awake entre objetos
 * não é fixa). Cada campo da linha é o texto da coluna de mesmo nome.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeCiclosCSV : MonoBehaviour
{
	public class Row
	{
		public string ciclo;
		public string max_alim;
		public string taxa_in;
		public string taxa_pro;
		public string taxa_ultra;
		public string max_cron;
	}

	List<Row> rowList;

	List<Row> Rows()
	{
		if (rowList == null)
		{
			rowList = new List<Row>();
			string[][] grid = CsvParser2.Parse(Resources.Load<TextAsset>("ciclos").text);
			for (int i = 1; i < grid.Length; i++)
			{
				Row row = new Row();
				row.ciclo = grid[i][0];
				row.max_alim = grid[i][1];
				row.taxa_in = grid[i][2];
				row.taxa_pro = grid[i][3];
				row.taxa_ultra = grid[i][4];
				row.max_cron = grid[i][5];
				rowList.Add(row);
			}
		}
		return rowList;
	}

	public int NumRows()
	{
		return Rows().Count;
	}

	public Row Find_ciclo(string find)
	{
		return Rows().Find(x => x.ciclo == find);
	}
}
