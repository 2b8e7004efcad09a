// Stand-in for the maker's CalraVia.Core.Utils.CSVReader, which can't be had here.
using System;
using System.IO;

namespace CalraVia.Core.Utils
{
    /// <summary>Reads a ';'-separated file line by line.</summary>
    public class CSVReader : IDisposable
    {
        StreamReader _reader;

        public CSVReader(string path)
        {
            _reader = new StreamReader(path, System.Text.Encoding.Default);
        }

        /// <summary>The fields of the next line: an empty array for a blank line, null at the end.</summary>
        public string[] GetCSVLine()
        {
            string line = _reader.ReadLine();
            if (line == null)
                return null;
            if (line.Trim().Length == 0)
                return new string[0];
            return line.Split(';');
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
