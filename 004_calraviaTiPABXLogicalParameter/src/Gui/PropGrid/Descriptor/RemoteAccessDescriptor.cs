/*
 * Holds, as public static strings, the resource keys for the remote access part of the security
 * setup: a description and comment for the group, then keys for its activation/deactivation event
 * and its signaling actuator, each with an enable and a value entry. Keys like these are looked up
 * by their text, as PGEthernet does when it passes an EthernetDescriptor key to RM.GetString, so
 * changing a value changes which resource entry is shown.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class RemoteAccessDescriptor
    {       
        public static string Description = "logiclPar.setup.sec.remAcc.desc";
        public static string Comment = "logiclPar.setup.sec.remAcc.desc.comm";
        /// <summary>
        /// The two subgroup keys have no matching comment key, unlike the enable and value entries
        /// below them.
        /// </summary>
        public static string ActDeactEventDescription = "logiclPar.setup.sec.remAcc.actDeEvt.desc";       
        public static string SignalingActuatorDescription = "logiclPar.setup.sec.remAcc.sigAct.desc";        
        /// <summary>
        /// Each comment key is its description key with ".comm" appended, so keep the pairs in step
        /// when editing.
        /// </summary>
        public static string ActDeactEventEnableDescription = "logiclPar.setup.sec.remAcc.actDeEvt.ebl.desc";
        public static string ActDeactEventEnableComment = "logiclPar.setup.sec.remAcc.actDeEvt.ebl.desc.comm";
        public static string ActDeactEventValueDescription = "logiclPar.setup.sec.remAcc.actDeEvt.val.desc";
        public static string ActDeactEventValueComment = "logiclPar.setup.sec.remAcc.actDeEvt.val.desc.comm";
        public static string SignalingActuatorEnableDescription = "logiclPar.setup.sec.remAcc.sigAct.ebl.desc";
        public static string SignalingActuatorEnableComment = "logiclPar.setup.sec.remAcc.sigAct.ebl.desc.comm";
        public static string SignalingActuatorValueDescription = "logiclPar.setup.sec.remAcc.sigAct.val.desc";
        public static string SignalingActuatorValueComment = "logiclPar.setup.sec.remAcc.sigAct.val.desc.comm";
        /// <summary>
        /// Nine keys differ only in the trailing index, from 0 to 8, and all sit under the actDeEvt
        /// path rather than a separate channel path.
        /// </summary>
        public static string remoteAccessChannel_list_index0 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index0";
        public static string remoteAccessChannel_list_index1 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index1";
        public static string remoteAccessChannel_list_index2 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index2";
        public static string remoteAccessChannel_list_index3 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index3";
        public static string remoteAccessChannel_list_index4 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index4";
        public static string remoteAccessChannel_list_index5 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index5";
        public static string remoteAccessChannel_list_index6 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index6";
        public static string remoteAccessChannel_list_index7 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index7";
        public static string remoteAccessChannel_list_index8 = "logiclPar.setup.sec.remAcc.actDeEvt.remoteAccessChannel_list_index8";
    }
}
