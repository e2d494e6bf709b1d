/*
 * Saves and loads a binary-serialized object graph at a path relative to Unity's persistent data
 * folder.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class LocalPathFinder
{
	public static void SaveBinary(BinaryFormatter binFormat, string localPath, object graph)
	{
		string path = FullPath(localPath);
		// Creates any missing folders first, so File.Create can write to a nested path.
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (var stream = File.Create(path))
		{
			binFormat.Serialize(stream, graph);
		}
	}

	public static object LoadBinary(BinaryFormatter binFormat, string localPath)
	{
		string path = FullPath(localPath);
		if (!File.Exists(path))
		{
			// A missing file gives null instead of an exception.
			return null;
		}
		using (var stream = File.OpenRead(path))
		{
			return binFormat.Deserialize(stream);
		}
	}

	static string FullPath(string localPath)
	{
		return Path.Combine(Application.persistentDataPath, localPath);
	}
}
