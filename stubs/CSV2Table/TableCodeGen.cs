// Stand-in for the CSV2Table editor add-on's code generator (written from its callers): the C#
// source of a table class for a CSV, of the form of the game's own readers (LeCiclosCSV).
using System.Text;

public static class TableCodeGen
{
	public static string Generate(string csvText, string tableName)
	{
		string[] header = CsvParser2.Parse(csvText)[0];
		var sb = new StringBuilder();
		sb.AppendLine("using System.Collections.Generic;");
		sb.AppendLine("using UnityEngine;");
		sb.AppendLine();
		sb.AppendLine("public class " + tableName + " : MonoBehaviour");
		sb.AppendLine("{");
		sb.AppendLine("\tpublic class Row");
		sb.AppendLine("\t{");
		foreach (string column in header)
		{
			sb.AppendLine("\t\tpublic string " + column + ";");
		}
		sb.AppendLine("\t}");
		sb.AppendLine();
		sb.AppendLine("\tList<Row> rowList;");
		sb.AppendLine();
		sb.AppendLine("\tList<Row> Rows()");
		sb.AppendLine("\t{");
		sb.AppendLine("\t\tif (rowList == null)");
		sb.AppendLine("\t\t{");
		sb.AppendLine("\t\t\trowList = new List<Row>();");
		sb.AppendLine("\t\t\tstring[][] grid = CsvParser2.Parse(Resources.Load<TextAsset>(\"" + tableName + "\").text);");
		sb.AppendLine("\t\t\tfor (int i = 1; i < grid.Length; i++)");
		sb.AppendLine("\t\t\t{");
		sb.AppendLine("\t\t\t\tRow row = new Row();");
		for (int j = 0; j < header.Length; j++)
		{
			sb.AppendLine("\t\t\t\trow." + header[j] + " = grid[i][" + j + "];");
		}
		sb.AppendLine("\t\t\t\trowList.Add(row);");
		sb.AppendLine("\t\t\t}");
		sb.AppendLine("\t\t}");
		sb.AppendLine("\t\treturn rowList;");
		sb.AppendLine("\t}");
		sb.AppendLine();
		sb.AppendLine("\tpublic int NumRows()");
		sb.AppendLine("\t{");
		sb.AppendLine("\t\treturn Rows().Count;");
		sb.AppendLine("\t}");
		sb.AppendLine();
		sb.AppendLine("\tpublic Row Find_" + header[0] + "(string find)");
		sb.AppendLine("\t{");
		sb.AppendLine("\t\treturn Rows().Find(x => x." + header[0] + " == find);");
		sb.AppendLine("\t}");
		sb.AppendLine("}");
		return sb.ToString();
	}
}
