/*
 * Fills an authentication grid with one root category titled by the model's Description and one
 * masked password field bound to the model's PwdOpen member. Each created enumerator goes into
 * PropList and gets name and comment resource keys, so a later Localize call replaces both the
 * category title and the literal "$pwdOpen" texts.
 */
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    /// <summary>
    /// espone il metodo Build per la costruzione della property-grid di autenticazione.
    /// </summary>
    class PGAuthenticationBuilder
    {
        public static void Build(PGAuthentication pg, Model.Authentication a)
        {
            // A null grid is ignored; the model is not checked, so a null model fails at
            // a.Description.
            if (pg == null)
            {
                return;
            }

            PropertyEnumerator subCat = null;

            // The category takes the next id from the grid's shared counter, so ids follow the
            // order of the Append calls.
            subCat = pg.AppendRootCategory(pg.NewId(), a.Description);
            pg.PropList.Add(subCat);
            pg.AddPrpNameLabel(subCat.Property.Id, Descriptor.SetupDescriptor.SecurityAuthenticationDescription);
            pg.AddPrpCommentLabel(subCat.Property.Id, Descriptor.SetupDescriptor.SecurityAuthenticationComment);
            AddProperties(pg, a, subCat);
        }

        /// <summary>
        /// Aggiunge le proprietà.
        /// </summary>
        /// <param name="pg"></param>
        /// <param name="a"></param>
        /// <param name="rootEnum"></param>
        private static void AddProperties(PGAuthentication pg, Model.Authentication a, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator pe = null;
            // The new id is stored in pg.IdPwdOpen and used as this property's id in the same
            // expression.
            pe = pg.AppendProperty(rootEnum, pg.IdPwdOpen = pg.NewId(), "$pwdOpen", a, "PwdOpen", "$pwdOpen");
            pe.Property.Feel = pg.GetRegisteredFeel("maskededit");
            pe.Property.Value.Look = new PropertyMaskedEditLook("999999999", ' ');
            // A value rejected by this validator triggers the grid's balloon tip in
            // OnValueValidation.
            pe.Property.Value.Validator = new BTPropertyValidatorOpenPwd();
            pg.PropList.Add(pe);
            pg.AddPrpNameLabel(pe.Property.Id, Descriptor.SetupDescriptor.SecurityAuthenticationPwdOpenDescription);
            pg.AddPrpCommentLabel(pe.Property.Id, Descriptor.SetupDescriptor.SecurityAuthenticationPwdOpenComment);

        }
    }
}
