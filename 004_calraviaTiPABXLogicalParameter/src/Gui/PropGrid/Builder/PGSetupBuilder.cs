/*
 * Builds the setup grid as a single root category titled by the Setup's Description, registered in
 * PropList with localized name and comment labels and no child rows.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
	using VisualHint.SmartPropertyGrid;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Summary description for PGSetupBuilder.
	/// </summary>
	internal class PGSetupBuilder
	{
		public static void Build(PGSetup pg, calravia.TiPABX.LogicalParameter.Model.Setup pSetup)
		{
			// A null grid is a no-op; pSetup must not be null.
			if(pg == null)
				return;

			PropertyEnumerator rootEnum = null;

			rootEnum = pg.AppendRootCategory(pg.NewId(), pSetup.Description);
			pg.PropList.Add(rootEnum);
			pg.AddPrpNameLabel(rootEnum.Property.Id, SetupDescriptor.Description);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, SetupDescriptor.DescriptionComment);
		}
	}
}
