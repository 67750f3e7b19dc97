// Stand-in for the game engine (UnityEngine): saved values, kept in a plain text file (a line of
// key=value each) whose path the host sets, and read back at the next start.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int split = line.LastIndexOf('=');
                            if (split > 0)
                            {
                                values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        /// <summary>
        /// Values reach the file only when Save is called; Unity also writes them out by itself
        /// when the application quits.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }
}
