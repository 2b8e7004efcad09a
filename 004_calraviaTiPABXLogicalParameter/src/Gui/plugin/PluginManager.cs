using System.Collections.Generic;
using System.Windows.Forms;
using calravia.TiPABX.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// The dialogs the grids share.
    /// </summary>
    internal enum PluginType
    {
        OpenBlocks
    }

    /// <summary>
    /// Gives the grids one instance of each shared dialog, made on first use and localized again
    /// each time it is handed out.
    /// </summary>
    internal static class PluginManager
    {
        private static Dictionary<PluginType, Form> plugins = new Dictionary<PluginType, Form>();

        public static Form GetPlugin(PluginType type)
        {
            Form plugin;
            if (plugins.TryGetValue(type, out plugin) && !plugin.IsDisposed)
            {
                ((LocalizedObj)plugin).Localize();
                return plugin;
            }

            switch (type)
            {
                case PluginType.OpenBlocks:
                    plugin = new PluginOpenBlocks();
                    break;
            }
            plugins[type] = plugin;
            return plugin;
        }
    }
}
