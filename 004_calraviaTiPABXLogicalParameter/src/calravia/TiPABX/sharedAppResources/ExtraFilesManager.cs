using CalraVia.Core.FileManagement;

namespace calravia.TiPABX.sharedAppResources.ResourcesManager
{
    /// <summary>
    /// The program's extra archives (.xtz): the project's own content, the courtesy music and a
    /// nation group's prompts. Dir names the archive and the folder it unpacks to; a project's
    /// extra folder must have a numeric name (ProjectFileManager.GetExtraFolders).
    /// </summary>
    static class ExtraFilesManager
    {
        internal static readonly ExtraXmlInfo ConfExtraXmlInfo = new ExtraXmlInfo("1", "1");
        internal static readonly ExtraXmlInfo MusicExtraXmlInfo = new ExtraXmlInfo("0", "2");
        internal static readonly ExtraXmlInfo NationsExtraXmlInfo = new ExtraXmlInfo("3", "3");
    }
}
