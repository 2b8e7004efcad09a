/*
 * Builds the address-book grid: a root category captioned with rubrica.Description, holding one
 * unbound managed string property with a button feel and an empty initial value.
 */
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGRubricaBuilder
    {
        public static void Build(PGRubrica pg, calravia.TiPABX.LogicalParameter.Model.Rubrica rubrica)
        {
            // When no grid is given, nothing is built and the model is not read.
            if (pg == null)
                return;
  
            PropertyEnumerator rootEnum = null;
            PropertyEnumerator propEnum = null;

            // Root node
            rootEnum = pg.AppendRootCategory(pg.NewId(), rubrica.Description);
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, RubricaDescriptor.Description);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, RubricaDescriptor.Comment);

            // This property is created with its own localized caption and comment text. Unlike the
            // root category, it is not added to PropList and gets no name or comment labels.
            propEnum = pg.AppendManagedProperty(rootEnum, pg.NewId(),
                        Localize.RM.GetString(RubricaDescriptor.Description), 
                        typeof(string), string.Empty, Localize.RM.GetString(RubricaDescriptor.Comment));
            propEnum.Property.Tag = "OK";
            propEnum.Property.Feel = pg.GetRegisteredFeel("button");
        }
    }
}
