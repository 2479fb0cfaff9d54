/*
 * Holds two pieces: a demo component that passes CSV text to TableCodeGen and shows what it
 * returns, and a static table of foods read from the bundled "alimentos2" spreadsheet, which also
 * holds the shared gameData reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class C2TDemo : MonoBehaviour
{
	public TextAsset csv;
	public InputField input;
	public Text output;
	
	public void Start()
	{
		input.text = string.Empty;
		output.text = string.Empty;
		// Fills the input with the assigned asset's text; with no asset the field stays empty and
		// Generate returns without doing anything.
		if ( csv != null ) { input.text = csv.text; }
	}

	public void Generate()
	{
		if (string.IsNullOrEmpty(input.text)) { return; }
		string data = TableCodeGen.Generate( input.text, "SampleTable" );
		output.text = data;
	}
	
}

public static class AlimentoInfo
{
	public class Row
	{
		public int item;
		public string nome;
		public int np;
		public int ga;
	}

	static List<Row> rowList = new List<Row>();
	/// <summary>
	/// Runs once, on first use of any AlimentoInfo member. Row 0 is skipped as a header, and
	/// columns 0, 2 and 3 must be integers or int.Parse throws.
	/// </summary>
	static AlimentoInfo()
	{
		rowList.Clear();
		TextAsset fileAlimentos = Resources.Load<TextAsset>("alimentos2");

        string[][] grid = CsvParser2.Parse(fileAlimentos.text);
        for (int i = 1; i < grid.Length; i++)
		{
			Row r = new Row();
			r.item = int.Parse( grid[i][0] );
			r.nome = grid[i][1];
			r.np = int.Parse( grid[i][2] );
			r.ga = int.Parse( grid[i][3] );
			rowList.Add(r);
		}
		totalAlimentos = rowList.Count;
	}

	public static List<int> getList()
	{
		List<int> lista = new List<int>();
		foreach (Row r in rowList)
		{
			lista.Add( r.item );
		}
		return lista;
	}

	public static Row valueOf( int find )
	{
		// find is a zero-based position in file order, not a value from the item column.
		return rowList[ find ];
	}

	public static int totalAlimentos;

	/// <summary>
	/// The gameData that stays across scenes sets this as it first wakes.
	/// </summary>
	public static gameData dados;

	public static void setGameData(gameData gd)
	{
		dados = gd;
    }
}
