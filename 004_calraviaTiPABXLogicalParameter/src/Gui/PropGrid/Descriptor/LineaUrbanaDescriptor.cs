/*
 * Holds resource keys under logiclPar.scenDom.pg.linUrb for the linUrb properties of the domain
 * scenario property grid. They are caption and help pairs plus two list item keys for DisaMsg.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class LineaUrbanaDescriptor
    {
        public LineaUrbanaDescriptor() { }

        /// <summary>
        /// Field name and key text differ here: DosaSerratura reads dasaSerr in the key, and its
        /// help key uses lower-case dasaserr. The help key therefore cannot be formed by appending
        /// .comm to the caption key.
        /// </summary>
        public static String DosaSerratura = "logiclPar.scenDom.pg.linUrb.dasaSerr";
        public static String DosaSerraturaComment = "logiclPar.scenDom.pg.linUrb.dasaserr.comm";

        public static String DosaExtLine = "logiclPar.scenDom.pg.linUrb.dosaLinExt";
        public static String DosaExtLineComment = "logiclPar.scenDom.pg.linUrb.dosaLinExt.comm";

        public static String Description = "logiclPar.scenDom.pg.linUrb.desc";
        public static String DescriptionComment = "logiclPar.scenDom.pg.linUrb.desc.comm";

        public static String Id = "logiclPar.scenDom.pg.linUrb.id";
        public static String IdComment = "logiclPar.scenDom.pg.linUrb.id.comm";

        /// <summary>
        /// The two Cito keys also read dasa while the field names say Dosa; the key string, not the
        /// field name, names the resource entry.
        /// </summary>
        public static String DosaCito1 = "logiclPar.scenDom.pg.linUrb.dasaCito1";
        public static String DosaCito1Comment = "logiclPar.scenDom.pg.linUrb.dasaCito1.comm";

        public static String DosaCito2 = "logiclPar.scenDom.pg.linUrb.dasaCito2";
        public static String DosaCito2Comment = "logiclPar.scenDom.pg.linUrb.dasaCito2.comm";

        public static String DosaChGen = "logiclPar.scenDom.pg.linUrb.dosaChGen";
        public static String DosaChGenComment = "logiclPar.scenDom.pg.linUrb.dosaChGen.comm";

        public static String Teleattivabile = "logiclPar.scenDom.pg.linUrb.teleatt";
        public static String TeleattivabileComment = "logiclPar.scenDom.pg.linUrb.teleatt.comm";

        /// <summary>
        /// The help key spells nsquil in lower case, while the caption key uses nSquil.
        /// </summary>
        public static String NumSquilli = "logiclPar.scenDom.pg.linUrb.nSquil";
        public static String NumSquilliComment = "logiclPar.scenDom.pg.linUrb.nsquil.comm";

        public static String FaxSwitch = "logiclPar.scenDom.pg.linUrb.faxSwitch";
        public static String FaxSwitchComment = "logiclPar.scenDom.pg.linUrb.faxSwitch.comm";

        public static String ListaLinUrb = "logiclPar.scenDom.pg.linUrb.lista";
        public static String ListaLinUrbComment = "logiclPar.scenDom.pg.linUrb.lista.comm";


        /// <summary>
        /// The Disa and DisaMsg caption pairs follow the usual pattern of caption key plus .comm.
        /// </summary>
        public static String Disa = "logiclPar.scenDom.pg.linUrb.disa";
        public static String DisaComment = "logiclPar.scenDom.pg.linUrb.disa.comm";

        public static String DisaMsg = "logiclPar.scenDom.pg.linUrb.disaMsg";
        public static String DisaMsgComment = "logiclPar.scenDom.pg.linUrb.disaMsg.comm";

        /// <summary>
        /// These two list items reach outside this class's prefix to message9 and message10 under
        /// logPar.langAndNat.plugin, which starts with logPar rather than logiclPar.
        /// </summary>
        public static String DisaMsg_list_DISA1 = "logPar.langAndNat.plugin.message9";
        public static String DisaMsg_list_DISA2 = "logPar.langAndNat.plugin.message10";
    }
}
