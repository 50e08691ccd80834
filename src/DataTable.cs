using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads the tab-separated table Resources/NAME.txt: the first line names the fields, and each
/// row is keyed by its first column, the ID.
/// </summary>
public static class DataTable
{
	public static Dictionary<int, T> Load<T>(string name) where T : new()
	{
		Dictionary<int, T> table = new Dictionary<int, T>();
		string[] lines = Resources.Load<TextAsset>(name).text.Replace("\r", string.Empty).Split('\n');
		string[] fields = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			if (cells.Length < fields.Length)
			{
				continue;
			}
			T row = new T();
			for (int j = 0; j < fields.Length; j++)
			{
				FieldInfo field = typeof(T).GetField(fields[j]);
				field.SetValue(row, System.Convert.ChangeType(cells[j], field.FieldType, CultureInfo.InvariantCulture));
			}
			table[int.Parse(cells[0])] = row;
		}
		return table;
	}
}
