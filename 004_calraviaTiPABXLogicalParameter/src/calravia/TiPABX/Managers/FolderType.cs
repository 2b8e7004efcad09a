namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// The application folders, all under the base folder of AppFolderManager.
    /// </summary>
    enum FolderType
    {
        /// <summary>
        /// Working copy of the open project: conf.xml, the IXNONIX files, nation files and wav.
        /// </summary>
        systemFolder,
        /// <summary>
        /// Scratch folder for conversions and the extras built for a download.
        /// </summary>
        temporaryFolder,
        /// <summary>
        /// Nation groups shipped with the program (group\NN_name\, group\languages\).
        /// </summary>
        nationFolders,
        /// <summary>
        /// Schema and services files offered by New.
        /// </summary>
        schemaFolders,
        /// <summary>
        /// Courtesy music files NN.alaw.
        /// </summary>
        courtesyMusicFolder,
        /// <summary>
        /// Scratch folder for the courtesy-music extra.
        /// </summary>
        courtMusTmpFolder
    }
}
