using UnityEngine;
using System.IO;

/// <summary>
/// Small text files under Application.persistentDataPath, one per name.
/// </summary>
public class SaveAndLoad
{
	public const string UDID_FILE_NAME = "udid";

	public static void Save(string name, string text)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath(name), text);
	}

	// null when nothing was saved under that name.
	public static string Load(string name)
	{
		if (!File.Exists(FilePath(name)))
		{
			return null;
		}
		return File.ReadAllText(FilePath(name));
	}

	private static string FilePath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name + ".txt");
	}
}
