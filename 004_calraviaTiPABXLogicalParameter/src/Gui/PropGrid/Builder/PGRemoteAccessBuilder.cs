/*
 * Builds the remote-access property grid. Under a root category it adds two pairs of properties.
 * Each pair is an unbound managed Enable/Disable list inside a sub-category, plus a property on
 * the root that is bound to the model. The initial enable state comes from the model, and a
 * disabled state also disables the bound property. Ids of the managed lists go into pg.IdEnabling
 * and ids of the bound properties into pg.IdRemoteAccessProperty. PopulateValue uses IdEnabling
 * and IdRemoteAccessChannel to choose which list to supply.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    internal class PGRemoteAccessBuilder
    {
        public static void Build(PGRemoteAccess pg, Model.RemoteAccess ra)
        {
            // When no grid is given, nothing is built and the model is not read.
            if (pg == null)
                return;
   
            PropertyEnumerator rootEnum = null;

            // Root node
            rootEnum = pg.AppendRootCategory(pg.NewId(), ra.Description);
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, RemoteAccessDescriptor.Description);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, RemoteAccessDescriptor.Comment);

            AddProperties(pg, ra, rootEnum);
        }

        private static void AddProperties(PGRemoteAccess pg, Model.RemoteAccess ra, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator subRoot = null, subRoot1 = null;
            // A channel of 0 or any negative value counts as disabled, for example -1; a channel
            // of 1 or more counts as enabled.
            bool disable = ra.RemoteAccessChannel <= 0;
            subRoot1 = pg.AppendSubCategory(rootEnum, pg.NewId(),
                Localize.RM.GetString(RemoteAccessDescriptor.ActDeactEventDescription));
            subRoot1.Property.Tag = "OK";

            // This managed property is not bound to the model. Its initial value is the localized
            // Disable or Enable string, chosen from the channel check above.
            subRoot = pg.AppendManagedProperty(subRoot1, pg.NewId(), Localize.RM.GetString(RemoteAccessDescriptor.ActDeactEventEnableDescription),
                        typeof(string), disable ? Localize.RM.GetString(GenericDescriptor.DisableM) : Localize.RM.GetString(GenericDescriptor.EnableM), Localize.RM.GetString(RemoteAccessDescriptor.ActDeactEventEnableComment));
            subRoot.Property.Tag = "OK";
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            // Uses only strings, with no int pairs, because the managed value is itself one of
            // these two strings.
            subRoot.Property.Value.ResetDisplayedValues( new string[] {Localize.RM.GetString(GenericDescriptor.EnableM),
                Localize.RM.GetString(GenericDescriptor.DisableM)});
            // Recording the id lets PopulateValue supply the Enable/Disable list for this
            // property.
            pg.IdEnabling.Add(subRoot.Property.Id);

            // Appended to rootEnum, not to the sub-category, so the channel property sits at root
            // level next to the sub-category.
            subRoot = pg.AppendProperty(rootEnum, pg.IdRemoteAccessChannel = pg.NewId(),
                "$remoteAccessChannel", ra, "RemoteAccessChannel", "$remoteAccessChannel");
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            pg.PropList.Add(subRoot);
            pg.AddPrpNameLabel(subRoot.Property.Id, RemoteAccessDescriptor.ActDeactEventValueDescription);
            pg.AddPrpCommentLabel(subRoot.Property.Id, RemoteAccessDescriptor.ActDeactEventValueComment);
            pg.IdRemoteAccessProperty.Add(subRoot.Property.Id);
            if (disable)
                pg.EnableProperty(subRoot, false);

            // Trim is applied before comparing with empty, so an actuator made only of spaces
            // counts as disabled, the same as an empty one.
            disable = ra.RemoteAccessActuator.Trim().Equals(string.Empty);
            subRoot1 = pg.AppendSubCategory(rootEnum, pg.NewId(),
                Localize.RM.GetString(RemoteAccessDescriptor.SignalingActuatorDescription));
            subRoot1.Property.Tag = "OK";

            subRoot = pg.AppendManagedProperty(subRoot1, pg.NewId(), Localize.RM.GetString(RemoteAccessDescriptor.SignalingActuatorEnableDescription),
                        typeof(string), disable ? Localize.RM.GetString(GenericDescriptor.DisableM) : Localize.RM.GetString(GenericDescriptor.EnableM), Localize.RM.GetString(RemoteAccessDescriptor.SignalingActuatorEnableComment));
            subRoot.Property.Tag = "OK";
            subRoot.Property.Feel = pg.GetRegisteredFeel("list");
            subRoot.Property.Value.ResetDisplayedValues(new string[] {Localize.RM.GetString(GenericDescriptor.EnableM),
                Localize.RM.GetString(GenericDescriptor.DisableM)});
            pg.IdEnabling.Add(subRoot.Property.Id);

            // Bound to RemoteAccessActuator with a button feel. Its id is stored in
            // pg.IdRemoteAccessActuator and added to IdRemoteAccessProperty, but PopulateValue
            // does not match it.
            subRoot = pg.AppendProperty(rootEnum, pg.IdRemoteAccessActuator = pg.NewId(),
                "$remoteAccessActuator", ra, "RemoteAccessActuator", "$remoteAccessActuator");
            subRoot.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(subRoot);
            pg.AddPrpNameLabel(subRoot.Property.Id, RemoteAccessDescriptor.SignalingActuatorValueDescription);
            pg.AddPrpCommentLabel(subRoot.Property.Id, RemoteAccessDescriptor.SignalingActuatorValueComment);
            pg.IdRemoteAccessProperty.Add(subRoot.Property.Id);
            if (disable)
                pg.EnableProperty(subRoot, false);
        }

        public static void PopulateValue(PGRemoteAccess pg, DisplayedValuesNeededEventArgs e)
        {
            string[] values = null;
            // Enable lists are checked first and the channel id second. Any other id returns
            // without setting e.DisplayedValues.
            if (pg.IdEnabling.Contains(e.PropertyEnum.Property.Id))
                values = GetEnableValues();
            else if (e.PropertyEnum.Property.Id == pg.IdRemoteAccessChannel)
                values = GetChannelValues();
            else
                return;
            e.DisplayedValues = (object[])values;
        }

        public static string[] GetEnableValues()
        {
            return new string[] { Localize.RM.GetString(GenericDescriptor.EnableM),
                Localize.RM.GetString(GenericDescriptor.DisableM)};
        }

        public static string[] GetChannelValues()
        {
            // Returns nine localized entries, in key order index0 through index8.
            return new string[] { Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index0), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index1), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index2), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index3), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index4), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index5), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index6), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index7), 
                Localize.RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index8),   
                };
        }
    }
}
