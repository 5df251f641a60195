// Stand-in for the secure prefs plug-in: its own store of ints, apart from PlayerPrefs, kept in
// memory for the run.
using System.Collections.Generic;

namespace SecPlayerPrefs
{
	public static class SecurePlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.GetValueOrDefault(key);
		}
		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
		public static void DeleteAll() {
			ints.Clear();
		}
	}
}
