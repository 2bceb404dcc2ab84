// Stand-in for Unity, written for these scripts. Kept in a text file in Folder, read on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only float and int values are kept, each stored with a leading type letter, so reading a key
    /// with the other getter gives the default; Unity also offers strings, HasKey and DeleteKey.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BossFight");
        private static Dictionary<string, string> _values;

        public static string Folder
        {
            get => _folder;
            set
            {
                _folder = value;
                _values = null;
            }
        }

        private static string FilePath => Path.Combine(_folder, "prefs.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                        {
                            _values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                        }
                    }
                }
                return _values;
            }
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = "f" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.TryGetValue(key, out var s) && s[0] == 'f' ? float.Parse(s.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var s) && s[0] == 'i' ? int.Parse(s.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
            Engine.Event("prefs saved");
        }

        internal static void Reset()
        {
            _values = null;
        }
    }
}
