/*
 * Builds the open-blocks property grid. It first adds a root category titled by the model's
 * description, records it in the grid's property list and labels it. It then appends one string
 * property under that category that summarizes how many blocked-open commands are configured.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    /// <summary>
    /// Constructs the OpenBlocks property grid
    /// </summary>
    class PGOpenBlocksBuilder
    {
        public static void Build(PGOpenBlocks pg, OpenBlocks openBlocks)
        {
            // A null grid returns at once and leaves the grid untouched.
            if (pg == null)
                return;
            PropertyEnumerator rcat = null;
            PropertyEnumerator pempty = null;

            //
            // This is the Root Property Category of the Property Grid
            //
            rcat = pg.AppendRootCategory(pg.NewId(), openBlocks.Description);
            pg.PropList.Add(rcat);

            pg.AddPrpNameLabel(rcat.Property.Id, SetupDescriptor.OpenBlocksCategoryDescription);
            pg.AddPrpCommentLabel(rcat.Property.Id, SetupDescriptor.OpenBlocksCategoryComment);

            // A null or empty BlockedOpen list gives the localized no-commands text. Otherwise the
            // value is the count, a space and the localized suffix. For example, three entries
            // give "3 " followed by the CommandsConfigured string.
            pempty = pg.AppendManagedProperty(rcat, pg.NewId(),
                Localize.RM.GetString(SetupDescriptor.OpenBlocksDescription), typeof(string), 
                (openBlocks.BlockedOpen == null || openBlocks.BlockedOpen.Count <= 0) ? 
                        Localize.RM.GetString(SetupDescriptor.OpenBlocks_NoCommands) :
                        openBlocks.BlockedOpen.Count + " " + Localize.RM.GetString(SetupDescriptor.OpenBlocks_CommandsConfigured),
                Localize.RM.GetString(SetupDescriptor.OpenBlocksComment));
            pempty.Property.Tag = "OK";
            // Assigns the feel that the grid has registered under the name "button" to the summary
            // property.
            pempty.Property.Feel = pg.GetRegisteredFeel("button");
        }
    }
}
