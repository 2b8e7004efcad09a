/*
 * Holds resource keys under the gen prefix for dialog buttons, tree expand and collapse, leaf
 * hiding and enable or disable words.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
   internal class GenericDescriptor
    {
        public GenericDescriptor()
        { }

        public static string OK = "gen.ok";
        public static string Exit = "gen.exit";
        public static string Confirm = "gen.confirm";
        public static string Annulla = "gen.annulla";

        public static string Expand = "gen.expand";
        public static string Collapse = "gen.collapse";
        public static string HideLeaf = "gen.hideLeaf";

        /// <summary>
        /// Enable and disable each come in an m and an f variant, each with its own key.
        /// </summary>
        public static string EnableM = "gen.enable.m";
        public static string DisableM = "gen.disable.m";
        public static string EnableF = "gen.enable.f";
        public static string DisableF = "gen.disable.f";
    }
}
