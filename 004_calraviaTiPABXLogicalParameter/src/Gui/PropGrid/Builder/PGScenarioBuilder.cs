/*
 * Builds property-grid rows for one scenario in a PGScenario, or for every scenario of a
 * ScenariDomotici in a PGListaScenari, and supplies the enable/disable texts some of those rows
 * show. Each Build creates a category row, registers it in PropList with localized name and
 * comment labels, then lets AddProperties append the scenario's fields. AddProperties records each
 * new row id in an IdPropScenario kept by the grid. The PopulateValue overloads use those ids to
 * recognise the rows whose displayed values they fill.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
	using System;
	using VisualHint.SmartPropertyGrid;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Summary description for PGScenarioBuilder.
	/// </summary>
	internal class PGScenarioBuilder
	{
		/// <summary>
		/// Only a null grid is tolerated; scen must be non-null because its Description titles the
		/// root category.
		/// </summary>
		public static void Build(PGScenario pg, calravia.TiPABX.LogicalParameter.Model.Scenario scen)
		{
			if (pg == null)
				return;

			PropertyEnumerator rootEnum = null;
			// Collects the ids that AddProperties assigns; it is stored in pg.Ids at the end so
			// PopulateValue can match incoming rows against it.
			IdPropScenario ids = new IdPropScenario();

			rootEnum = pg.AppendRootCategory(pg.NewId(), scen.Description);
			pg.PropList.Add(rootEnum);
			pg.AddPrpNameLabel(rootEnum.Property.Id, ScenarioDescriptor.Descripion);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, ScenarioDescriptor.DescriptionComment);

			AddProperties(pg, scen, rootEnum, ref ids);

			pg.Ids = ids;
		}

		/// <summary>
		/// Produces one root category holding the ScenarioAttivo row, followed by one sub-category
		/// per scenario, each filled by the same AddProperties as the single-scenario view.
		/// </summary>
		public static void Build(PGListaScenari pg, calravia.TiPABX.LogicalParameter.Model.ScenariDomotici pScenari)
		{
			if (pg == null)
				return;

			PropertyEnumerator rootEnum = null;
			PropertyEnumerator scenEnum = null;

			rootEnum = pg.AppendRootCategory(pg.NewId(), "$ListaScenari");
			pg.PropList.Add(rootEnum);
			pg.AddPrpNameLabel(rootEnum.Property.Id, ScenarioDescriptor.ListaScenari);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, ScenarioDescriptor.ListaScenariComment);

			AddScenarioAttivoProperty(pg, pScenari, rootEnum);


			IdPropScenario newIds;

			foreach(calravia.TiPABX.LogicalParameter.Model.Scenario scen in pScenari.Scenari)
			{
				// A fresh IdPropScenario per scenario keeps each scenario's row ids apart; each
				// one is appended to pg.IdList after its rows are built.
				newIds = new IdPropScenario();

				scenEnum = pg.AppendSubCategory(rootEnum, pg.NewId(), scen.Description);
				pg.PropList.Add(scenEnum);
				pg.AddPrpNameLabel(scenEnum.Property.Id, ScenarioDescriptor.Descripion);
				pg.AddPrpCommentLabel(scenEnum.Property.Id, ScenarioDescriptor.DescriptionComment);
				
				AddProperties(pg, scen, scenEnum, ref newIds);

				pg.IdList.Add(newIds);
			}

		}

		/// <summary>
		/// Appends one read-only list row bound to the ScenarioAttivoDescr member of the scenario
		/// collection, placed under the root category before any scenario sub-category.
		/// </summary>
		private static void AddScenarioAttivoProperty(BTPropertyGrid pg, calravia.TiPABX.LogicalParameter.Model.ScenariDomotici scenari, PropertyEnumerator scenariEnum)
		{
			PropertyEnumerator subEnum = null;

			subEnum = pg.AppendProperty(scenariEnum, pg.NewId(), "$scenarioAttivo", scenari, "ScenarioAttivoDescr", "$scenAtt");
			subEnum.Property.Feel = pg.GetRegisteredFeel("list");
			PGUtil.SetValueReadOnly(subEnum, true);
			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.ScenarioAttivo);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.ScenarioAttivoComment);

		}
		
		/// <summary>
		/// Appends six rows under rootEnum, each bound by member name to scen, and writes each row
		/// id into the matching ids field as the row is created; ids is passed by ref so those
		/// assignments reach the caller's variable.
		/// </summary>
		private static void AddProperties(BTPropertyGrid pg, calravia.TiPABX.LogicalParameter.Model.Scenario scen, PropertyEnumerator rootEnum, ref IdPropScenario ids)
		{
			PropertyEnumerator subEnum = null;

			// Aggiungo la macro descrizione
			subEnum = pg.AppendProperty(rootEnum, ids.idDescription = pg.NewId(), "$description", scen, "Descr", "$descr");
			subEnum.Property.Feel = pg.GetRegisteredFeel("list");
			PGUtil.SetValueReadOnly(subEnum, true);
			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.Name);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.NameComment);
			
			// Aggiungo la risposta automatica
			subEnum = pg.AppendProperty(rootEnum, ids.idRispAuto = pg.NewId(), "$rispAuto" , scen,  "RispAuto", "$rispAuto");
			subEnum.Property.Feel = pg.GetRegisteredFeel("list");
			
			// With the first argument true, the array is read as value/text pairs: stored value 1
			// shows the localized enable string and 0 shows the disable string. The CallinAutOpen
			// and RoomMonitor rows repeat the same pairing.
			subEnum.Property.Value.ResetDisplayedValues(true, new object[]{1, 
																			  Localize.RM.GetString(GenericDescriptor.EnableM), 
																			  0, 
																			  Localize.RM.GetString(GenericDescriptor.DisableM)});

			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.RipAuto);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.RipAutoComment);
			// The RispAuto row is created and labelled but hidden; it keeps its id, so
			// PopulateValue still recognises it.
			pg.ShowProperty(subEnum, false);

			// Aggiungo l'apertura automatica v. FS 31.2
			subEnum = pg.AppendProperty(rootEnum, ids.idCallinAutOpen = pg.NewId(), "$apertAuto", scen, "CallinAutOpen", "$apertAuto");
			subEnum.Property.Feel = pg.GetRegisteredFeel("list");

			subEnum.Property.Value.ResetDisplayedValues(true, new object[]{1, 
																			  Localize.RM.GetString(GenericDescriptor.EnableM), 
																			  0, 
																			  Localize.RM.GetString(GenericDescriptor.DisableM)});

			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.ApertAuto);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.ApertAutoComment);

			// Aggiungo l'ascolto ambientale
			subEnum = pg.AppendProperty(rootEnum, ids.idRoomMonitor = pg.NewId(), "$roomMonitor", scen, "RoomMonitor", "$roomMonitor");
			subEnum.Property.Feel = pg.GetRegisteredFeel("list");

			subEnum.Property.Value.ResetDisplayedValues(true, new object[]{1, 
																			  Localize.RM.GetString(GenericDescriptor.EnableM), 
																			  0, 
																			  Localize.RM.GetString(GenericDescriptor.DisableM)});

			pg.PropList.Add(subEnum);
			// RoomMonitor is hidden too, while the CallinAutOpen row above stays visible.
			pg.ShowProperty(subEnum, false);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.RoomMonitor);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.RoomMonitorComment);

			// Aggiungo ripetizione all'avvio
			subEnum = pg.AppendProperty(rootEnum, ids.idStartOnOpen = pg.NewId(), "$startOnOpen", scen, "StartOnOpen", "$startOnOpen");
			// StartOnOpen and OpenOnStart use the button feel and get no value/text pairs, so
			// PopulateValue leaves them alone.
			subEnum.Property.Feel = pg.GetRegisteredFeel("button");
			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.StartOnOpen);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.StartOnOpenComment);

			// Aggiungo apertura all'avvio
			subEnum = pg.AppendProperty(rootEnum, ids.idOpenOnStart = pg.NewId(), "$openOnStart", scen, "OpenOnStart", "$openOnStart");
			subEnum.Property.Feel = pg.GetRegisteredFeel("button");
			pg.PropList.Add(subEnum);
			pg.AddPrpNameLabel(subEnum.Property.Id, ScenarioDescriptor.OpenOnStart);
			pg.AddPrpCommentLabel(subEnum.Property.Id, ScenarioDescriptor.OpenOnStartComment);
		}

		/// <summary>
		/// Answers the grid's request for displayed values. Only the RispAuto, CallinAutOpen and
		/// RoomMonitor rows of the single scenario get the enable/disable strings; for any other
		/// row, e is returned untouched.
		/// </summary>
		public static void PopulateValue(PGScenario pg, DisplayedValuesNeededEventArgs e)
		{
			string[] localDisplayValues = null;

			if(e.PropertyEnum.Property.Id == pg.Ids.idRispAuto ||
				e.PropertyEnum.Property.Id == pg.Ids.idCallinAutOpen ||
				e.PropertyEnum.Property.Id == pg.Ids.idRoomMonitor)
			{
				localDisplayValues = GetRispAutoValues();
			}
			else
				return;

			e.DisplayedValues = localDisplayValues;

		}

		/// <summary>
		/// Works like the single-scenario overload, but the id may belong to any scenario, so it is
		/// looked up in the grid's per-field id lists.
		/// </summary>
		public static void PopulateValue(PGListaScenari pg, DisplayedValuesNeededEventArgs e)
		{
			string[] localDisplayValues = null;

			if(pg.IdRispAutoList.Contains(e.PropertyEnum.Property.Id) ||
				pg.IdCallinAutOpenList.Contains(e.PropertyEnum.Property.Id) ||
				pg.IdRoomMonitorList.Contains(e.PropertyEnum.Property.Id))
			{
				localDisplayValues = GetRispAutoValues();
			}
			else
				return;

			e.DisplayedValues = localDisplayValues;
		}

		/// <summary>
		/// Returns a new array on each call, enable first and then disable, the same order as the
		/// 1/0 pairs set in AddProperties.
		/// </summary>
		public static string[] GetRispAutoValues()
		{
			string[] localDisplayValues;

			localDisplayValues = new string[]	{Localize.RM.GetString(GenericDescriptor.EnableM), 
												 Localize.RM.GetString(GenericDescriptor.DisableM)};

			return localDisplayValues;
		}
	}
}
