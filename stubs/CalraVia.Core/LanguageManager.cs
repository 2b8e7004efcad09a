// Stand-in for the maker's CalraVia.Core.Resources.LanguageManager, which can't be had here.
using System;

namespace CalraVia.Core.Resources
{
    public static class LanguageManager
    {
        /// <summary>Loads the table &lt;program folder&gt;/lang/&lt;lang&gt;/&lt;tableName&gt;.txt; a missing table throws.</summary>
        public static TxtResourceManager InitLanguage(string lang, string tableName)
        {
            return new BTResourceManager(AppDomain.CurrentDomain.BaseDirectory, lang, tableName);
        }
    }
}
