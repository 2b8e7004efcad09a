/*
 * Builds the property-grid tree for a list of open commands. Build adds a root category captioned
 * with the model's description. AddProperties then adds one numbered sub-category per command,
 * with six properties bound to that command, and collects their ids in an IdPropOpenCommand that
 * is appended to pg.IdOpenCommands. When the grid later asks for displayed values, PopulateValue
 * checks that id list through IsEnableProperty, so it can only recognise enable properties after
 * Build has run.
 */
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    internal class PGOpenCommandsBuilder
    {
        public static void Build(PGOpenCommands pg, Model.OpenCommands openCommands)
        {
            // When no grid is given, nothing is built and the model is not read.
            if (pg == null)
                return;
   
            PropertyEnumerator rootEnum = null;

            // Root node
            rootEnum = pg.AppendRootCategory(pg.NewId(), openCommands.Description);
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, OpenCommandsDescriptor.Description);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, OpenCommandsDescriptor.Comment);


            AddProperties(pg, openCommands, rootEnum);
        }

        private static void AddProperties(PGOpenCommands pg, Model.OpenCommands openCommands, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator subRoot1, subRoot;
            bool propEnable;
            IdPropOpenCommand idPOC;
            for (int i = 0; i < openCommands.Commands.Count; i++)
            {
                idPOC = new IdPropOpenCommand();
                // Read once at build time. Only an Enable value of exactly 1 counts as enabled, so
                // 0 or 2 both make propEnable false. A false value disables the name, open,
                // text-in and text-out properties of this command, but never the enable property
                // itself.
                propEnable = openCommands.Commands[i].Enable == 1;
                subRoot1 = pg.AppendSubCategory(rootEnum, pg.NewId(),
                    Localize.RM.GetString(OpenCommandsDescriptor.OpenCommandNDescription) + " " + (i + 1).ToString());
                subRoot1.Property.Tag = "OK";

                // The id is assigned and stored in idPOC.idEnable in one expression.
                // IsEnableProperty later matches grid ids against this field.
                subRoot = pg.AppendProperty(subRoot1, idPOC.idEnable = pg.NewId(),
                    "opnCmdEnable", openCommands.Commands[i], "Enable", "$opnCmdEnable");
                subRoot.Property.Feel = pg.GetRegisteredFeel("list");
                // Pairs each stored int with its display text: 1 is shown as the localized Enable
                // string and 0 as the localized Disable string.
                subRoot.Property.Value.ResetDisplayedValues(true, new object[] { 
                        (int)1, Localize.RM.GetString(GenericDescriptor.EnableM), 
                        (int)0, Localize.RM.GetString(GenericDescriptor.DisableM) });
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandEnableDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandEnableComment);

                subRoot = pg.AppendProperty(subRoot1, idPOC.idCommand = pg.NewId(),
                    "opnCmdCommand", openCommands.Commands[i], "Command", "$opnCmdCommand");
                subRoot.Property.Feel = pg.GetRegisteredFeel("list");
                // The command property is read-only and is hidden at the end of this block, but
                // its id is still kept in idPOC.idCommand.
                PGUtil.SetValueReadOnly(subRoot, true);
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandCmdDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandCmdComment);
                pg.ShowProperty(subRoot, false);

                subRoot = pg.AppendProperty(subRoot1, idPOC.idDescription = pg.NewId(),
                    "opnCmdNome", openCommands.Commands[i], "Description", "$opnCmdNome");
                subRoot.Property.Feel = pg.GetRegisteredFeel("edit");
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandNameDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandNameComment);
                if (!propEnable)
                    pg.EnableProperty(subRoot, false);

                subRoot = pg.AppendProperty(subRoot1, idPOC.idOpen = pg.NewId(),
                    "$opnCmdOpen", openCommands.Commands[i], "Open", "$opnCmdOpen");
                subRoot.Property.Feel = pg.GetRegisteredFeel("button");
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandCommandDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandCommandComment);
                if (!propEnable)
                    pg.EnableProperty(subRoot, false);

                subRoot = pg.AppendProperty(subRoot1, idPOC.idTxtIn = pg.NewId(),
                    "opnCmdTxtIn", openCommands.Commands[i], "TextIn", "$opnCmdTxtIn");
                subRoot.Property.Feel = pg.GetRegisteredFeel("edit");
                // Text-in and text-out share the same validator type, each with its own instance.
                // Both are hidden after creation and are also disabled when the command is
                // disabled.
                subRoot.Property.Value.Validator = new BTPropertyValidatorOpenTxt();
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandTextInDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandTextInComment);
                if (!propEnable)
                    pg.EnableProperty(subRoot, false);
                pg.ShowProperty(subRoot, false);

                subRoot = pg.AppendProperty(subRoot1, idPOC.idTxtOut = pg.NewId(),
                    "opnCmdTxtOut", openCommands.Commands[i], "TextOut", "$opnCmdTxtOut");
                subRoot.Property.Feel = pg.GetRegisteredFeel("edit");
                subRoot.Property.Value.Validator = new BTPropertyValidatorOpenTxt();
                pg.PropList.Add(subRoot);
                pg.AddPrpNameLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandTextOutDescription);
                pg.AddPrpCommentLabel(subRoot.Property.Id, OpenCommandsDescriptor.OpenCommandTextOutComment);
                if (!propEnable)
                    pg.EnableProperty(subRoot, false);
                pg.ShowProperty(subRoot, false);
                // Added only after all six ids are set, giving one entry per command in the same
                // order as openCommands.Commands.
                pg.IdOpenCommands.Add(idPOC);
            }
        }

        public static void PopulateValue(PGOpenCommands pg, DisplayedValuesNeededEventArgs e)
        {
            string[] values = null;
            // Only ids recorded as idEnable get values. For any other property the method returns
            // and leaves e.DisplayedValues untouched.
            if (IsEnableProperty(pg, e.PropertyEnum.Property.Id))
                values = GetOpenCommandsValues();
            else
                return;
            e.DisplayedValues = (object[])values;
        }

        public static string[]  GetOpenCommandsValues()
        {
            // Returns a new array on each call, with Enable first and Disable second. This is the
            // same order as the 1/0 pairs set in AddProperties.
            return new string[] { Localize.RM.GetString(GenericDescriptor.EnableM), 
                Localize.RM.GetString(GenericDescriptor.DisableM) };
        }

        public static bool IsEnableProperty(PGOpenCommands pg, int propertyId)
        {
            // Linear scan over every recorded command that stops at the first idEnable match. With
            // an empty list it returns false.
            foreach (IdPropOpenCommand idPOC in pg.IdOpenCommands)
                if (idPOC.idEnable == propertyId)
                    return true;
            return false;
        }
    }
}
