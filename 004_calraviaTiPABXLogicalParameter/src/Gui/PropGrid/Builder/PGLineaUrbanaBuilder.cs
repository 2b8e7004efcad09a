using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    /// <summary>
    /// Builds the property panels for urban lines, either a single line or the list of a scenario
    /// with its DOSA and DISA settings.
    /// </summary>
    class PGLineaUrbanaBuilder
    {
        public static void Build(PGLineaUrbana pg, LineaUrbana lu)
        {
            if (pg == null)
                return;

            PropertyEnumerator peCat = pg.AppendRootCategory(pg.NewId(), lu.Description);
            pg.PropList.Add(peCat);
            pg.AddPrpNameLabel(peCat.Property.Id, LineaUrbanaDescriptor.Description);
            pg.AddPrpCommentLabel(peCat.Property.Id, LineaUrbanaDescriptor.DescriptionComment);

            AppendLineProperties(pg, lu, peCat);
        }

        /// <summary>
        /// One root category with the scenario-wide settings, then one sub-category per line.
        /// </summary>
        public static void Build(PGListaLineeUrbane pg, LineeUrbane linee)
        {
            if (pg == null)
                return;

            PropertyEnumerator rootEnum = pg.AppendRootCategory(pg.NewId(), "$ListaLinUrb");
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, LineaUrbanaDescriptor.ListaLinUrb);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, LineaUrbanaDescriptor.ListaLinUrbComment);

            AppendEnableProperty(pg, rootEnum, linee, "DosaSerratura", LineaUrbanaDescriptor.DosaSerratura, LineaUrbanaDescriptor.DosaSerraturaComment);
            AppendEnableProperty(pg, rootEnum, linee, "DosaExtLine", LineaUrbanaDescriptor.DosaExtLine, LineaUrbanaDescriptor.DosaExtLineComment);
            AppendEnableProperty(pg, rootEnum, linee, "Disa", LineaUrbanaDescriptor.Disa, LineaUrbanaDescriptor.DisaComment);

            // The DISA message is one of the two DISA voice messages, 9 or 10.
            PropertyEnumerator peProp = pg.AppendProperty(rootEnum, pg.NewId(), "$disaMsg", linee, "DisaMessage", "$disaMsg");
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        9, Localize.RM.GetString(LineaUrbanaDescriptor.DisaMsg_list_DISA1),
                                        10, Localize.RM.GetString(LineaUrbanaDescriptor.DisaMsg_list_DISA2) });
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, LineaUrbanaDescriptor.DisaMsg);
            pg.AddPrpCommentLabel(peProp.Property.Id, LineaUrbanaDescriptor.DisaMsgComment);

            foreach (LineaUrbana lu in linee.Linee)
            {
                PropertyEnumerator peCat = pg.AppendSubCategory(rootEnum, pg.NewId(), lu.Description);
                pg.PropList.Add(peCat);
                pg.AddPrpNameLabel(peCat.Property.Id, LineaUrbanaDescriptor.Description);
                pg.AddPrpCommentLabel(peCat.Property.Id, LineaUrbanaDescriptor.DescriptionComment);
                AppendLineProperties(pg, lu, peCat);
            }
        }

        private static void AppendLineProperties(BTPropertyGrid pg, LineaUrbana lu, PropertyEnumerator root)
        {
            // The id is shown but cannot be edited.
            PropertyEnumerator peProp = pg.AppendProperty(root, pg.NewId(), "$id", lu, "Id", "$id");
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            PGUtil.SetValueReadOnly(peProp, true);
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, LineaUrbanaDescriptor.Id);
            pg.AddPrpCommentLabel(peProp.Property.Id, LineaUrbanaDescriptor.IdComment);

            AppendEnableProperty(pg, root, lu, "DosaCito1", LineaUrbanaDescriptor.DosaCito1, LineaUrbanaDescriptor.DosaCito1Comment);
            AppendEnableProperty(pg, root, lu, "DosaCito2", LineaUrbanaDescriptor.DosaCito2, LineaUrbanaDescriptor.DosaCito2Comment);
            AppendEnableProperty(pg, root, lu, "DosaChGen", LineaUrbanaDescriptor.DosaChGen, LineaUrbanaDescriptor.DosaChGenComment);
            AppendEnableProperty(pg, root, lu, "Teleattivabile", LineaUrbanaDescriptor.Teleattivabile, LineaUrbanaDescriptor.TeleattivabileComment);

            peProp = pg.AppendProperty(root, pg.NewId(), "$numSquilli", lu, "NumSquilli", "$numSquilli");
            peProp.Property.Feel = pg.GetRegisteredFeel("edit");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, LineaUrbanaDescriptor.NumSquilli);
            pg.AddPrpCommentLabel(peProp.Property.Id, LineaUrbanaDescriptor.NumSquilliComment);

            AppendEnableProperty(pg, root, lu, "FaxSwitch", LineaUrbanaDescriptor.FaxSwitch, LineaUrbanaDescriptor.FaxSwitchComment);
        }

        /// <summary>
        /// A 1/0 flag shown as enable/disable.
        /// </summary>
        private static void AppendEnableProperty(BTPropertyGrid pg, PropertyEnumerator root, object target, string propertyName, string nameLabel, string commentLabel)
        {
            PropertyEnumerator peProp = pg.AppendProperty(root, pg.NewId(), "$" + propertyName, target, propertyName, "$" + propertyName);
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        1, Localize.RM.GetString(GenericDescriptor.EnableM),
                                        0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, nameLabel);
            pg.AddPrpCommentLabel(peProp.Property.Id, commentLabel);
        }
    }
}
