/*
 * Holds the single shared resource key gen.configuratore.name used as a caption.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class ConfiguratoreDescriptor
    {
        public ConfiguratoreDescriptor() { }

        public static String Description = "gen.configuratore.name";
    }
}
