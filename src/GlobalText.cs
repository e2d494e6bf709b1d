/*
 * Serves display strings by integer id from the tab-separated resource Texts.tsv, which is read
 * once on the first lookup and then cached.
 */
using System.Collections.Generic;
using System.IO;

public static class GlobalText
{
	static Dictionary<int, string> texts;

	public static string GetText(int id)
	{
		if (texts == null)
		{
			texts = Load();
		}
		string text;
		// A missing id yields '#' followed by the id, so 7 gives "#7".
		return texts.TryGetValue(id, out text) ? text : "#" + id;
	}

	static Dictionary<int, string> Load()
	{
		var result = new Dictionary<int, string>();
		using (var reader = new StreamReader(typeof(GlobalText).Assembly.GetManifestResourceStream("Texts.tsv")))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] parts = line.Split('\t');
				// Lines that do not split into exactly two fields are skipped, and a repeated id
				// keeps its last line.
				if (parts.Length == 2)
				{
					result[int.Parse(parts[0])] = parts[1];
				}
			}
		}
		return result;
	}
}
