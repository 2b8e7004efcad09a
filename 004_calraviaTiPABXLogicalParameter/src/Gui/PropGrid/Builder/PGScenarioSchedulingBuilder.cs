/*
 * Builds the grid for a ScenarioScheduling: a root category titled by its Description, with
 * localized labels, holding one button-styled string row.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
	using VisualHint.SmartPropertyGrid;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Summary description for PGScenarioSchedulingBuilder.
	/// </summary>
	internal class PGScenarioSchedulingBuilder
	{
		public static void Build(PGScenarioScheduling pg, calravia.TiPABX.LogicalParameter.Model.ScenarioScheduling scenarioScheduling)
		{
			if (pg == null)
				return;
			
			PropertyEnumerator rootEnum = null;
			PropertyEnumerator subEnum = null;

			rootEnum = pg.AppendRootCategory(pg.NewId(), scenarioScheduling.Description);
			pg.PropList.Add(rootEnum);
			pg.AddPrpNameLabel(rootEnum.Property.Id, ScenarioDescriptor.ScenarioSchedulingCategoryDescription);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, ScenarioDescriptor.ScenarioSchedulingCategoryComment);

			// This row is a managed string property with an empty default, whose label and comment
			// come straight from Localize. Unlike the root, it is not added to PropList and gets
			// no labels through the AddPrp calls.
			subEnum = pg.AppendManagedProperty(rootEnum, pg.NewId(), Localize.RM.GetString(ScenarioDescriptor.ScenarioSchedulingDescription), typeof(string), string.Empty, Localize.RM.GetString(ScenarioDescriptor.ScenarioSchedulingComment));
			subEnum.Property.Tag = "OK";
			subEnum.Property.Feel =  pg.GetRegisteredFeel("button");

		}	
	}
}
