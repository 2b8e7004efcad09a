// Stand-in for the maker's CalraVia.GUI.Plugins.Common.PluginsUtility: root of the editor plugins (language and texts).
using System.Collections.Generic;

namespace CalraVia.GUI.Plugins.Common
{
    /// <summary>
    /// Root of every plugin: it knows the language of the plugin's texts. With textID set, a text
    /// is shown as its key.
    /// </summary>
    public abstract class PluginsUtility
    {
        protected readonly string _lang;
        protected readonly bool _textID;
        protected readonly int _logLevel;

        protected PluginsUtility(string lang, bool textID, int logLevel)
        {
            _lang = lang;
            _textID = textID;
            _logLevel = logLevel;
        }

        /// <summary>The text for key in the plugin's language (Italian unless the language is English).</summary>
        protected string GetText(string key, params object[] args)
        {
            if (_textID)
                return key;
            Dictionary<string, string> table = _lang == "en" ? PluginTexts.English : PluginTexts.Italian;
            string text;
            if (!table.TryGetValue(key, out text))
                return key;
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
