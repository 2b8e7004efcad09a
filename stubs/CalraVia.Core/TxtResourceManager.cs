// Stand-in for the maker's CalraVia.Core.Resources.TxtResourceManager (a string table of one language), which can't be had here.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CalraVia.Core.Resources
{
    /// <summary>
    /// A string table read from a UTF-8 text file: one key=value per line (split at the first '='),
    /// '#' starts a comment line, "\n" in a value stands for a newline.
    /// </summary>
    public class TxtResourceManager
    {
        Dictionary<string, string> _strings = new Dictionary<string, string>();
        bool _textID;

        public TxtResourceManager(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                if (line.TrimStart().StartsWith("#"))
                    continue;
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                _strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
        }

        /// <summary>When true, GetString gives back the keys instead of the texts.</summary>
        public bool TextID
        {
            get { return _textID; }
            set { _textID = value; }
        }

        public bool Contains(string key)
        {
            return _strings.ContainsKey(key);
        }

        /// <summary>The text of the key; the key itself when the table lacks it.</summary>
        public string GetString(string key)
        {
            string value;
            if (_textID || !_strings.TryGetValue(key, out value))
                return key;
            return value;
        }

        public string GetString(string key, int arg)
        {
            if (_textID)
                return key;
            return string.Format(GetString(key), arg);
        }

        public string GetString(string key, params string[] args)
        {
            if (_textID)
                return key;
            return string.Format(GetString(key), args);
        }
    }
}
