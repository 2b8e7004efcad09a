// Stand-in for the maker's CalraVia.Core.Resources.BTResourceManager (the string table of a program and a language), which can't be had here.
using System.IO;

namespace CalraVia.Core.Resources
{
    /// <summary>The table &lt;folder&gt;/lang/&lt;lang&gt;/&lt;tableName&gt;.txt.</summary>
    public class BTResourceManager : TxtResourceManager
    {
        public BTResourceManager(string folder, string lang, string tableName)
            : base(Path.Combine(Path.Combine(Path.Combine(folder, "lang"), lang), tableName + ".txt"))
        {
        }
    }
}
