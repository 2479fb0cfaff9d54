/*
 * Tabela dos alimentos, lida de Resources/alimentos2.csv no primeiro uso. Também serve com o nome
 * LeAlimentosCSV.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeAlimentosCSV2 : MonoBehaviour
{
	public class Row
	{
		public string item;
		public string nome;
		public string np;
		public string ga;
	}

	List<Row> rowList;

	List<Row> Rows()
	{
		// The table is read on the first call of NumRows or Find_item and kept for the component's
		// life; the alimentos2 resource must exist by then.
		if (rowList == null)
		{
			rowList = new List<Row>();
			string[][] grid = CsvParser2.Parse(Resources.Load<TextAsset>("alimentos2").text);
			// Record 0 is the header and is skipped; a later record with fewer than four fields
			// throws IndexOutOfRangeException.
			for (int i = 1; i < grid.Length; i++)
			{
				Row row = new Row();
				row.item = grid[i][0];
				row.nome = grid[i][1];
				row.np = grid[i][2];
				row.ga = grid[i][3];
				rowList.Add(row);
			}
		}
		return rowList;
	}

	public int NumRows()
	{
		return Rows().Count;
	}

	public Row Find_item(string find)
	{
		// Gives the first row whose item text equals find exactly ("38" matches, " 38" does not),
		// or null.
		return Rows().Find(x => x.item == find);
	}
}
