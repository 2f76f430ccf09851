// Stand-in for Unity's PlayerPrefs: string values in memory, written by Save to PlayerPrefs.txt in
// the working folder and read back at the next start, as a device keeps them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static void Save() => File.WriteAllLines(FileName, values.Select(pair => pair.Key + "\t" + pair.Value));
	}
}
