/*
 * Builds the property grid for the internal extensions model. A root category is captioned with
 * pi.Description, and three list properties are bound to CITO1, CITO2 and LUIn on the model, each
 * showing 1 as Enable and 0 as Disable. Their ids are stored in pg.IdCITO1, pg.IdCITO2 and
 * pg.IdLUIn so that PopulateValue can recognise them when the grid asks for displayed values. The
 * three value getters return identical two-string lists.
 */
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    internal class PGPostiInterniBuilder
    {
        public static void Build(PGPostiInterni pg, Model.PostiInterni pi)
        {
            // When no grid is given, nothing is built and the model is not read.
            if (pg == null)
                return;
   
            PropertyEnumerator rootEnum = null;

            // Root node
            rootEnum = pg.AppendRootCategory(pg.NewId(), pi.Description);
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, PostiInterniDescriptor.Description);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, PostiInterniDescriptor.DescriptionComment);

            AddProperties(pg, pi, rootEnum);
        }

        private static void AddProperties(PGPostiInterni pg, Model.PostiInterni pi, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator subRoot = null;

            // The new id is stored in pg.IdCITO1 in the same expression. PopulateValue compares
            // incoming property ids against this field.
            subRoot = pg.AppendProperty(rootEnum, pg.IdCITO1 = pg.NewId(),
                "$abilCito1", pi, "CITO1", "$abilCito1");
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            // Maps the stored ints to display text: 1 shows the localized Enable string and 0
            // shows the localized Disable string.
            subRoot.Property.Value.ResetDisplayedValues(true, new object[] { 
                        (int)1, Localize.RM.GetString(GenericDescriptor.EnableM), 
                        (int)0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            pg.PropList.Add(subRoot);
            pg.AddPrpNameLabel(subRoot.Property.Id, PostiInterniDescriptor.CITO1);
            pg.AddPrpCommentLabel(subRoot.Property.Id, PostiInterniDescriptor.CITO1Comment);

            subRoot = pg.AppendProperty(rootEnum, pg.IdCITO2 = pg.NewId(),
                "$abilCito2", pi, "CITO2", "$abilCito2");
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            subRoot.Property.Value.ResetDisplayedValues(true, new object[] { 
                        (int)1, Localize.RM.GetString(GenericDescriptor.EnableM), 
                        (int)0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            pg.PropList.Add(subRoot);
            pg.AddPrpNameLabel(subRoot.Property.Id, PostiInterniDescriptor.CITO2);
            pg.AddPrpCommentLabel(subRoot.Property.Id, PostiInterniDescriptor.CITO2Comment);

            subRoot = pg.AppendProperty(rootEnum, pg.IdLUIn = pg.NewId(),
                "$abilLUIn", pi, "LUIn", "$abilLUIn");
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            subRoot.Property.Value.ResetDisplayedValues(true, new object[] { 
                        (int)1, Localize.RM.GetString(GenericDescriptor.EnableM), 
                        (int)0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            pg.PropList.Add(subRoot);
            pg.AddPrpNameLabel(subRoot.Property.Id, PostiInterniDescriptor.LUIn);
            pg.AddPrpCommentLabel(subRoot.Property.Id, PostiInterniDescriptor.LUInComment);
            // LUIn is built like the other two but hidden. It still has an id in pg.IdLUIn and an
            // entry in PropList, so PopulateValue can still match it.
            pg.ShowProperty(subRoot, false);
        }

        public static void PopulateValue(PGPostiInterni pg, DisplayedValuesNeededEventArgs e)
        {
            string[] values = null;
            // Checked in the order CITO1, CITO2, LUIn. Any other id returns without setting
            // e.DisplayedValues.
            if (pg.IdCITO1 == e.PropertyEnum.Property.Id)
                values = GetAbilCito1Values();
            else if (pg.IdCITO2 == e.PropertyEnum.Property.Id)
                values = GetAbilCito2Values();
            else if (pg.IdLUIn == e.PropertyEnum.Property.Id)
                values = GetAbilLuIn();
            else
                return;
            e.DisplayedValues = (object[])values;
        }

        /// <summary>
        /// Each getter returns a new array with Enable first and Disable second.
        /// </summary>
        public static string[] GetAbilCito1Values()
        {
            return new string[] { Localize.RM.GetString(GenericDescriptor.EnableM), 
                Localize.RM.GetString(GenericDescriptor.DisableM) };
        }

        public static string[] GetAbilCito2Values()
        {
            return new string[] { Localize.RM.GetString(GenericDescriptor.EnableM), 
                Localize.RM.GetString(GenericDescriptor.DisableM) };
        }

        public static string[] GetAbilLuIn()
        {
            return new string[] { Localize.RM.GetString(GenericDescriptor.EnableM), 
                Localize.RM.GetString(GenericDescriptor.DisableM) };
        }
    }
}
