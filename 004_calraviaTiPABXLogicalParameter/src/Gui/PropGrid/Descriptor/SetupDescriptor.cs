/*
 * Holds the resource keys for the setup tree: application, general parameters, network connection,
 * security, authentication and open blocks, each with a description and a comment key, plus error
 * and status message keys. The class has no access modifier, so as a top-level class it is
 * internal, like the other descriptors.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    class SetupDescriptor
    {
        /// <summary>
        /// The application name key sits directly under logiclPar rather than under the appl path
        /// that the next two keys use.
        /// </summary>
        public static string ApplicationName    = "logiclPar.deviceName";
        public static string ApplicationDescription = "logiclPar.appl.desc";
        public static string ApplicationComment = "logiclPar.appl.desc.comm";

        public static string Description = "logiclPar.setup.desc";
        public static string DescriptionComment = "logiclPar.setup.desc.comm";
        
        public static string GeneralParametersDescription = "logiclPar.setup.genPar.desc";
        public static string GeneralParametersComment = "logiclPar.setup.genPar.desc.comm";

        public static string NetworkConnectionDescription = "logiclPar.setup.netConn.desc";
        public static string NetworkConnectionComment = "logiclPar.setup.netConn.desc.comm";

        public static string SecurityDescription = "logiclPar.setup.sec.desc";
        public static string SecurityComment = "logiclPar.setup.sec.desc.comm";

        /// <summary>
        /// Authentication keys use secAuth, a sibling of the sec path and not a child of it.
        /// </summary>
        public static string SecurityAuthenticationDescription = "logiclPar.setup.secAuth.desc";
        public static string SecurityAuthenticationComment = "logiclPar.setup.secAuth.desc.comm";

        public static string SecurityAuthenticationPwdOpenDescription = "logiclPar.setup.secAuth.pwdOpn.desc";
        public static string SecurityAuthenticationPwdOpenComment = "logiclPar.setup.secAuth.pwdOpn.desc.comm";
        /// <summary>
        /// The error keys for the open password use the err segment and have no comment key.
        /// </summary>
        public static string Error_PwdOpen_EmptyValue = "logiclPar.setup.err.pwdOpn_EmptyValue";
        public static string Error_PwdOpen_Incorrect = "logiclPar.setup.err.pwdOpn_Incorrect";

        public static string OpenBlocksCategoryDescription = "logiclPar.setup.opnBlk.cat.desc";
        public static string OpenBlocksCategoryComment = "logiclPar.setup.opnBlk.cat.desc.comm";

        public static string OpenBlocksDescription = "logiclPar.setup.opnBlk.desc";
        public static string OpenBlocksComment = "logiclPar.setup.opnBlk.desc.comm";
        public static string OpenBlocks_NoCommands = "logiclPar.setup.opnBlk.msg.NoCommands";
        public static string OpenBlocks_CommandsConfigured = "logiclPar.setup.opnBlk.msg.CommandsConfigured";
       
    }
}
