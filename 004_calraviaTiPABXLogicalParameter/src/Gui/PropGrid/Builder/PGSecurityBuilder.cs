/*
 * Builds the security grid: a single root category titled by the Security's Description,
 * registered in PropList with localized name and comment labels, with no rows beneath it.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
	using VisualHint.SmartPropertyGrid;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Summary description for PGSecurityBuilder.
	/// </summary>
	internal class PGSecurityBuilder
	{
		public static void Build(PGSecurity pg, calravia.TiPABX.LogicalParameter.Model.Security security)
		{
			// Returns quietly on a null grid; security itself must be non-null.
			if (pg == null)
				return;

			PropertyEnumerator rootEnum = null;

			rootEnum = pg.AppendRootCategory(pg.NewId(), security.Description);
			pg.PropList.Add(rootEnum);
			pg.AddPrpNameLabel(rootEnum.Property.Id, SetupDescriptor.SecurityDescription);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, SetupDescriptor.SecurityComment);

		}
	}
}
