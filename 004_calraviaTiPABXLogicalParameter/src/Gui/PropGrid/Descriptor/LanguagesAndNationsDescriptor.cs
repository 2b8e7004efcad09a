/*
 * Holds caption and help key pairs for the languages and nations section, emergency numbers and
 * messages.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Tab;
using System.Resources;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    public class LanguagesAndNationsDescriptor
    {
        public LanguagesAndNationsDescriptor() { }

        public static String Description = "logiclPar.langAndNat.desc";
        public static String Comment = "logiclPar.langAndNat.desc.comm";


        /// <summary>
        /// These two pairs use logiclPar.emerNumb and logiclPar.msgs directly rather than the
        /// langAndNat prefix of the section keys.
        /// </summary>
        public static String EmergencyNumbersDescription = "logiclPar.emerNumb.desc";
        public static String EmergencyNumbersComment = "logiclPar.emerNumb.desc.comm";

        public static String MessagesDescription = "logiclPar.msgs.desc";
        public static String MessagesComment = "logiclPar.msgs.desc.comm";
    }
}
