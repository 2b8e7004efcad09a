/*
 * Holds resource keys under logiclPar.opnCmds for the open commands section. There are caption and
 * help pairs for the section and for each command's enable, command, name, text-in and text-out
 * properties, plus one error message key.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class OpenCommandsDescriptor
    {
        public OpenCommandsDescriptor() { }

        public static String Description = "logiclPar.opnCmds.desc";
        public static String Comment = "logiclPar.opnCmds.desc.comm";

        /// <summary>
        /// Caption key for a numbered command entry, with no .comm help partner.
        /// </summary>
        public static String OpenCommandNDescription = "logiclPar.opnCmds.opnCmd.desc";

        public static String OpenCommandEnableDescription = "logiclPar.opnCmds.opnCmd.ebl.desc";
        public static String OpenCommandEnableComment = "logiclPar.opnCmds.opnCmd.ebl.desc.comm";

        public static String OpenCommandCmdDescription = "logiclPar.opnCmds.opnCmd.cmd.desc";
        public static String OpenCommandCmdComment = "logiclPar.opnCmds.opnCmd.cmd.desc.comm";

        public static String OpenCommandNameDescription = "logiclPar.opnCmds.opnCmd.name.desc";
        public static String OpenCommandNameComment = "logiclPar.opnCmds.opnCmd.name.desc.comm";

        /// <summary>
        /// This key repeats opnCmd twice, unlike the single cmd segment of
        /// OpenCommandCmdDescription.
        /// </summary>
        public static String OpenCommandCommandDescription = "logiclPar.opnCmds.opnCmd.opnCmd.name.desc";
        public static String OpenCommandCommandComment = "logiclPar.opnCmds.opnCmd.opnCmd.name.desc.comm";

        public static String OpenCommandTextInDescription = "logiclPar.opnCmds.opnCmd.txtIn.desc";
        public static String OpenCommandTextInComment = "logiclPar.opnCmds.opnCmd.txtIn.desc.comm";

        public static String OpenCommandTextOutDescription = "logiclPar.opnCmds.opnCmd.txtOut.desc";
        public static String OpenCommandTextOutComment = "logiclPar.opnCmds.opnCmd.txtOut.desc.comm";

        /// <summary>
        /// Error text key for the text length check; the limit itself is not stored here.
        /// </summary>
        public static String Error_TxtLength_MaxLength = "logiclPar.opnCmds.opnCmd.errMsg.textLength";
    }
}
