// Stand-in for the maker's CalraVia.Core.Utils.BTUtil (file, folder, image and text helpers), which can't be had here.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace CalraVia.Core.Utils
{
    public static partial class BTUtil
    {
        /// <summary>What ClearFolder deletes.</summary>
        public enum DeleteOptions
        {
            /// <summary>Every file, in the subfolders too; the folders stay.</summary>
            Files,
            /// <summary>Only the files right in the folder; the subfolders stay as they are.</summary>
            noRecursion
        }

        /// <summary>Copies a folder with all it holds, creating the destination and overwriting its files.</summary>
        public static void copyDirectory(string source, string destination)
        {
            if (!Directory.Exists(destination))
                Directory.CreateDirectory(destination);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(source))
                copyDirectory(dir, Path.Combine(destination, Path.GetFileName(dir)));
        }

        /// <summary>Moves a folder to a new path, which must not exist yet.</summary>
        public static void MoveFolder(string source, string destination)
        {
            Directory.Move(source, destination);
        }

        public static void ClearFolder(string folder, DeleteOptions options)
        {
            foreach (string file in Directory.GetFiles(folder, "*", options == DeleteOptions.noRecursion ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories))
                SafeDeleteFile(file);
        }

        /// <summary>Deletes a file when it is there, read-only or not.</summary>
        public static void SafeDeleteFile(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            RemoveReadOnlyAttribute(fileName);
            File.Delete(fileName);
        }

        public static void RemoveReadOnlyAttribute(string fileName)
        {
            File.SetAttributes(fileName, File.GetAttributes(fileName) & ~FileAttributes.ReadOnly);
        }

        /// <summary>Writes what is left of the stream into a file, replacing it.</summary>
        public static void Copy(Stream stream, string destPath)
        {
            using (FileStream fs = new FileStream(destPath, FileMode.Create, FileAccess.Write))
            {
                stream.CopyTo(fs);
            }
        }

        /// <summary>Loads an image into memory, leaving the file free.</summary>
        public static Image LoadImage(string path)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Every character of the value must match one of the regular expressions (each describes
        /// the characters allowed); otherwise false, with the first character that matches none.
        /// </summary>
        public static bool DoRegExpValidation(string value, List<string> regExps, out string firstInvalidChar)
        {
            firstInvalidChar = string.Empty;
            foreach (char c in value)
            {
                bool valid = false;
                foreach (string regExp in regExps)
                {
                    if (Regex.IsMatch(c.ToString(), regExp))
                    {
                        valid = true;
                        break;
                    }
                }
                if (!valid)
                {
                    firstInvalidChar = c.ToString();
                    return false;
                }
            }
            return true;
        }
    }
}
