using System;
using System.IO;
using System.Collections.Generic;

using CalraVia.Core.Utils;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Gives the path of each application folder. The working folders lie under one base folder, set
    /// by Init (Program.Main passes the program folder, or the folder named by the TIPABX_FOLDER
    /// setting); the nations, schemas and music shipped with the program stay in the program folder.
    /// </summary>
    static class AppFolderManager
    {
        private static string _baseFolder;

        private static Dictionary<FolderType, string> _folders = new Dictionary<FolderType, string>();

        /// <summary>
        /// Sets the base folder and creates the working folders that don't exist yet.
        /// </summary>
        internal static void Init(string baseFolder)
        {
            _baseFolder = baseFolder;

            _folders.Clear();
            _folders.Add(FolderType.systemFolder, Path.Combine(baseFolder, "system"));
            _folders.Add(FolderType.temporaryFolder, Path.Combine(baseFolder, "tmp"));
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            _folders.Add(FolderType.nationFolders, Path.Combine(programFolder, "nations"));
            _folders.Add(FolderType.schemaFolders, Path.Combine(programFolder, "schemas"));
            _folders.Add(FolderType.courtesyMusicFolder, Path.Combine(programFolder, "music"));
            _folders.Add(FolderType.courtMusTmpFolder, Path.Combine(baseFolder, "musicTmp"));

            foreach (string folder in _folders.Values)
            {
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
            }
        }

        internal static string BaseFolder
        {
            get { return _baseFolder; }
        }

        internal static string GetFolder(FolderType folderType)
        {
            return _folders[folderType];
        }

        /// <summary>
        /// Deletes the files of the folder, as BTUtil.ClearFolder does with the options.
        /// </summary>
        internal static void ClearFolder(FolderType folderType, BTUtil.DeleteOptions options)
        {
            BTUtil.ClearFolder(GetFolder(folderType), options);
        }
    }
}
