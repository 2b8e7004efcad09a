/*
 * Holds the resource keys for the scenario property grid: a name, a description and flag keys for
 * each scenario setting, a list of scenarios, the scenario type names and the scheduling entries.
 * Most settings come as a pair, where the comment key is the other key with ".comm" appended.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class ScenarioDescriptor
    {
        public static string ScenarioAttivo = "logiclPar.scenDom.pg.scen.scenAtt.desc";       
        public static string ScenarioAttivoComment = "logiclPar.scenDom.pg.scen.scenAtt.desc.comm"; 
        /// <summary>
        /// The field is named Descripion, and code refers to it by that name; its partner is
        /// DescriptionComment.
        /// </summary>
        public static string Descripion = "logiclPar.scenDom.pg.scen.desc";
        public static string DescriptionComment = "logiclPar.scenDom.pg.scen.desc.comm";
        public static string Name = "logiclPar.scenDom.pg.scen.name";        
        public static string NameComment = "logiclPar.scenDom.pg.scen.name.comm";        
        /// <summary>
        /// Unlike most keys here, this key and ListaScenari do not end in ".desc"; their comment
        /// keys still only add ".comm".
        /// </summary>
        public static string RipAuto = "logiclPar.scenDom.pg.scen.rispAut";
        public static string RipAutoComment = "logiclPar.scenDom.pg.scen.rispAut.comm";
        public static string ApertAuto = "logiclPar.scenDom.pg.scen.apertAuto.desc";
        public static string ApertAutoComment = "logiclPar.scenDom.pg.scen.apertAuto.desc.comm";
        public static string RoomMonitor = "logiclPar.scenDom.pg.scen.roomMon.desc";
        public static string RoomMonitorComment = "logiclPar.scenDom.pg.scen.roomMon.desc.comm";
        public static string StartOnOpen = "logiclPar.scenDom.pg.scen.startOnOpen.desc";
        public static string StartOnOpenComment = "logiclPar.scenDom.pg.scen.startOnOpen.desc.comm";
        public static string OpenOnStart = "logiclPar.scenDom.pg.scen.openOnStart.desc";
        public static string OpenOnStartComment = "logiclPar.scenDom.pg.scen.openOnStart.desc.comm";     
        public static string ListaScenari = "logiclPar.scenDom.pg.scen.listScen";        
        public static string ListaScenariComment = "logiclPar.scenDom.pg.scen.listScen.comm";        
     
        /// <summary>
        /// The four scenario type keys sit directly under scenDom, outside the pg.scen path, and
        /// have no comment keys.
        /// </summary>
        public static string TipoScenarioUndefined = "logiclPar.scenDom.undefined";
        public static string TipoScenarioGiorno = "logiclPar.scenDom.giorno";        
        public static string TipoScenarioPranzo = "logiclPar.scenDom.pranzo";        
        public static string TipoScenarioNotte = "logiclPar.scenDom.notte";          
        /// <summary>
        /// The scheduling category and the scheduling property each have their own description and
        /// comment pair.
        /// </summary>
        public static string ScenarioSchedulingCategoryDescription = "logiclPar.scenDom.pg.scen.scenSched.cat.desc";
        public static string ScenarioSchedulingCategoryComment = "logiclPar.scenDom.pg.scen.scenSched.cat.desc.comm";
        public static string ScenarioSchedulingDescription = "logiclPar.scenDom.pg.scen.scenSched.desc";
        public static string ScenarioSchedulingComment = "logiclPar.scenDom.pg.scen.scenSched.desc.comm";

    }
}
