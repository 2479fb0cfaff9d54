// Stand-in for the CSV2Table editor add-on's parser (written from its callers): the parsing is
// CsvHelper's.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

public static class CsvParser2
{
	/// <summary>
	/// Every record of the text, the header included, as rows of fields; quoted fields keep their
	/// commas.
	/// </summary>
	public static string[][] Parse(string text)
	{
		var rows = new List<string[]>();
		var config = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = false };
		using (var parser = new CsvParser(new StringReader(text), config))
		{
			while (parser.Read())
			{
				rows.Add(parser.Record);
			}
		}
		return rows.ToArray();
	}
}
