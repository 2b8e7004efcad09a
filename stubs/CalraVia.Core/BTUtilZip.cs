// Stand-in for the maker's CalraVia.Core.Utils.BTUtil (password zip archives, through the DotNetZip package), which can't be had here.
using System.IO;
using Ionic.Zip;

namespace CalraVia.Core.Utils
{
    public static partial class BTUtil
    {
        /// <summary>An entry of an archive (AppAttributes keeps a list of them).</summary>
        public class MyZipEntry
        {
        }

        /// <summary>
        /// Packs the files right in srcFolder whose names match one of the ';'-separated patterns
        /// (e.g. "conf.xml;*.xtz") into a new archive protected by the password.
        /// </summary>
        public static void Zip(string zipFile, string password, string srcFolder, string filter)
        {
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = password;
                foreach (string pattern in filter.Split(';'))
                {
                    if (pattern.Trim().Length == 0)
                        continue;
                    foreach (string file in Directory.GetFiles(srcFolder, pattern.Trim()))
                        zip.UpdateFile(file, string.Empty);
                }
                if (File.Exists(zipFile))
                    File.Delete(zipFile);
                zip.Save(zipFile);
            }
        }

        /// <summary>Unpacks the whole archive with its folders, overwriting what is there.</summary>
        public static void UnzipAll(string zipFile, string password, string destFolder)
        {
            UnzipAll(zipFile, password, destFolder, true, true);
        }

        /// <summary>
        /// Unpacks the whole archive into destFolder: with keepFolders false every file lands right
        /// in destFolder; with overwrite false files already there are left as they are.
        /// </summary>
        public static void UnzipAll(string zipFile, string password, string destFolder, bool keepFolders, bool overwrite)
        {
            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                zip.Password = password;
                zip.FlattenFoldersOnExtract = !keepFolders;
                zip.ExtractExistingFile = overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite;
                zip.ExtractAll(destFolder);
            }
        }

        /// <summary>
        /// Unpacks one entry into destFolder: named with its path in the archive it keeps that path,
        /// named by its file name alone it lands right in destFolder.
        /// </summary>
        public static void UnzipSingleFile(string zipFile, string password, string destFolder, string entryName, bool overwrite)
        {
            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsDirectory)
                        continue;
                    string name = entry.FileName.Replace('\\', '/');
                    if (name == entryName.Replace('\\', '/') || Path.GetFileName(name) == entryName)
                    {
                        zip.FlattenFoldersOnExtract = name != entryName.Replace('\\', '/');
                        entry.ExtractWithPassword(destFolder, overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite, password);
                        return;
                    }
                }
            }
            throw new FileNotFoundException("Entry not found in " + zipFile, entryName);
        }
    }
}
