/*
 * Adds the languages and nations section to its property grid: one root category titled from the
 * model's description, with a single button-styled row beneath it. The same Description and
 * Comment keys serve both for the root's labels and, after localization, for the row's name and
 * comment.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGLanguagesAndNationsBuilder
    {
        public static void Build(PGLanguagesAndNations pg, LanguagesAndNations languagesAndNations)
        {
            // Returns quietly on a null grid; languagesAndNations is dereferenced without a check.
            if (pg == null)
                return;

            PropertyEnumerator rootEnum = null;
            PropertyEnumerator askAccessCodeEnum = null;
            rootEnum = pg.AppendRootCategory(pg.NewId(), languagesAndNations.Description);
            pg.PropList.Add(rootEnum);

            pg.AddPrpNameLabel(rootEnum.Property.Id, LanguagesAndNationsDescriptor.Description);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, LanguagesAndNationsDescriptor.Comment);
            
            // The row's value is an empty string, unlike the area codes summary, so no data text
            // appears in it.
            askAccessCodeEnum =
                pg.AppendManagedProperty(
                rootEnum,
                pg.NewId(),
                Localize.RM.GetString(LanguagesAndNationsDescriptor.Description),
                typeof(String),
                String.Empty,
                Localize.RM.GetString(LanguagesAndNationsDescriptor.Comment)
                );
            askAccessCodeEnum.Property.Tag = "OK";
            askAccessCodeEnum.Property.Feel = pg.GetRegisteredFeel("button");

        }
    }
}
