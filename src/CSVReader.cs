/*
 * Turns CSV text into a two-dimensional string grid indexed [column, row]. Each line is cut into
 * fields by a regex that handles quoted fields, and doubled quotes are then collapsed.
 */
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;

public class CSVReader{
	public static string[,] SplitCsvGrid(string csvText)
	{
		// Splits on '\n' only, so a "\r\n" line keeps its '\r'. The regex keeps '\r' out of
		// unquoted fields.
		string[] lines = csvText.Split("\n"[0]);
		int gridWidth = 0;
		for(int i=0;i<lines.Length;++i){
			string[] fields = SplitCsvLine(lines[i]);
			gridWidth = Mathf.Max(gridWidth, fields.Length);
		}
		// Each dimension is one larger than the widest row and the line count. Cells past a row's
		// field count stay null.
		string[,] outputList = new string[gridWidth+1, lines.Length+1];
		for (int y = 0; y < lines.Length; y++)
		{
			string[] row_results = SplitCsvLine(lines [y]);
			for (int x = 0; x < row_results.Length; x++) {
				outputList[x,y] = row_results[x];
				// this line was to replace "" with "
				outputList[x,y] = outputList[x,y].Replace("\"\"", "\"");
			}
		}

		return outputList;
	}
	
	
	public static string[] SplitCsvLine(string line)
	{
		// The pattern matches one of three forms: an empty field before a comma or line break, a
		// quoted field allowing "" inside, or an unquoted run. ExplicitCapture leaves the named
		// group x as group 1.
		return (from System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line, @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)", System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
		        select m.Groups[1].Value).ToArray();
	}
}
