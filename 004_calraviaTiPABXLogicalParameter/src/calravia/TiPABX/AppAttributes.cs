/*
 * Holds the application's fixed settings in one static class, shared by the rest of the program:
 * file names and search patterns, credentials for configuration and firmware transfer, device
 * codes, USB identifiers, timeouts, XPath paths and conversion rule files. Most members are
 * constants, but a few public static fields (`SoftwareVersion`, the nation codes,
 * `ConfZipContent`, `DependentModulesLocation`) are mutable state that any caller can change. The
 * static constructor reads the product version once and fills the version-derived strings. It does
 * not run when only constants are read, because those are compiled into the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalraVia.Core.Utils;
using CalraVia.Protocol.BtESUWizardV3.Parameters;

namespace calravia.TiPABX
{
    public class AppAttributes
    {
        public const string XmlName = "conf.xml";
        public const string XmlSchemaName = "schema.xml";
        public const string XmlServiziName = "servizi.xml";
        public const string XmlRubricaName = "rubrica.xml";
        public const string XmlExtraName = "extra.xml";
        public const string ExtraFileExt = ".xtz";

        public const string XmlIXNONIXGui = "gui.xml";
        public const string XmlIXNONIXNavigation = "navigation.xml";
        public const string XmlIXNONIXConfig = "ixnonix.config.xml";


        public static string SoftwareVersion;
        public const string SoftwareFriendlyName = "TiPABX";
        public const string DeviceName = "PABX";
        public const string defaultPwd = "<DEFAULT_PASSWORD>";

        /// <summary>
        /// Parsed product version, set only by the static constructor and kept so the Major, Minor
        /// and Build parts can be formatted separately.
        /// </summary>
        private static System.Version _ver = null;

        public const string xmlDllName = "appResources.dll";
        /// <summary>
        /// Starts as `xmlDllName`, and no setter is declared here, so `AppResourcesDllName` returns
        /// "appResources.dll".
        /// </summary>
        private static string _appResourcesDllName = xmlDllName;
        private static string _appParamsDllName = "appParams.dll";
        private static string _appParamsXmlName = "appParams.xml";
        public const string iniFileName = "app.ini";
        /// <summary>
        /// Format string whose `{0}` placeholder is filled by `string.Format`, so an argument of
        /// "x" gives "skin.x.zip".
        /// </summary>
        public const string SkinName = "skin.{0}.zip";
        public const string ManagedFirmwareVersion = "2";

        public static string AppResourcesDllName
        {
            get { return _appResourcesDllName; }
        }
        public static string AppParamsDllName
        {
            get { return _appParamsDllName; }
        }
        public static string AppParamsXmlName
        {
            get { return _appParamsXmlName; }
        }


        public const string ConfPwd = "<CONF_PASSWORD>";
        public const string ExtraPwd = "<EXTRA_PASSWORD>";


        public const string ZipFrwPassword = "<ZIP_FIRMWARE_PASSWORD>";


        public const string DeviceID = "PABX288";
        public const string DeviceCodeEthOpen = "33";
        public const string DeviceCodeUSB = "33";


        public const string Ftp_user_uploadCfg = "openconf";
        public const string Ftp_pwd_uploadCfg = "<FTP_CONF_PASSWORD>";
        public const string Ftp_user_downloadCfg = "openconf";
        public const string Ftp_pwd_downloadCfg = "<FTP_CONF_PASSWORD>";

        public const string Ftp_user_updateFw = "openupdate";
        public const string Ftp_pwd_updateFw = "<FTP_UPDATE_PASSWORD>";

        /// <summary>
        /// One shared, initially empty list, with no lock in this class; callers that fill it see
        /// each other's entries.
        /// </summary>
        public static List<BTUtil.MyZipEntry> ConfZipContent = new List<BTUtil.MyZipEntry>();

        public const string Ftp_user_ConfRecovery = "openconf";
        public const string Ftp_pwd_ConfRecovery = "<FTP_CONF_RECOVERY_PASSWORD>";

        public const string Ftp_user_UpdateRecovery = "openupdate";
        public const string Ftp_pwd_UpdateRecovery = "<FTP_UPDATE_RECOVERY_PASSWORD>";

        public const string ZipConfFileName = "conf.zip";

        /// <summary>
        /// The empty initializer is always replaced in the static constructor, which a `readonly`
        /// static field allows.
        /// </summary>
        public static readonly string SoftwareNameWithVersion = "";

        /// <summary>
        /// Several patterns in one string, separated by a semicolon: the exact name "conf.xml" and
        /// any file with the `.xtz` extension matching `ExtraFileExt`.
        /// </summary>
        public static string ConfXMLContentFilter = "conf.xml;*.xtz";

        public const string WatershedVer = "0.0.0";

        public const int RebootMinDelay = 180000;

        public const string RequestUploadVer = "2.0.0";

        public static List<string> DependentModulesLocation = new List<string>();

        /// <summary>
        /// Bit flags combined with OR, so all three transports are allowed unless a caller clears a
        /// flag.
        /// </summary>
        public static SupportedProtocol AllowedProtocols = SupportedProtocol.Eth | SupportedProtocol.Serial | SupportedProtocol.USB;

        /// <summary>
        /// Each entry is a vendor and product ID pair written as "VID;PID", so a reader must split
        /// on the semicolon.
        /// </summary>
        public static string[] UsbVidsPids = { "1DA4;0006" /*PABX 288, 588, 2188*/, "0525;A4A6" /*PABX8897*/ };

        public const int UsbSerialTransferResultTimeoutFactor = 12;
        public const int UsbSerialDefaultReadTimeout = 5000;
        public const int UsbSerialTxDelay = 0;

        public const int RetryDelayOnReboot = 15000;

        /// <summary>
        /// `currPABXNation` is mutable and starts equal to the default `defPABXNation`; both are
        /// two-character strings.
        /// </summary>
        public static string currPABXNation = "01";
        public static string defPABXNation = "01";

        // comune:/pabx_parameters/pabx/nation
        internal const string pabxNationXPath = "pabx_parameters/pabx/nation";
        // secondario:/pabx_parameters/sistema_2_fili
        internal const string sistema2FiliXPath = "pabx_parameters/sistema_2_fili";
        // secondario:/pabx_parameters/sistema_2_fili/CITO1
        internal const string chiamataCito1XPath = "pabx_parameters/sistema_2_fili/CITO1";
        // secondario:/pabx_parameters/sistema_2_fili/CITO2
        internal const string chiamataCito2XPath = "pabx_parameters/sistema_2_fili/CITO2";
        // secondario:/pabx_parameters/derivati/derivato/tipo_derivato/fax
        internal const string derivatoFaxXPath = "pabx_parameters/derivati/derivato/tipo_derivato/fax";


        /// <summary>
        /// Values are kept as bit masks in hexadecimal, so further checks would be added as
        /// separate array entries.
        /// </summary>
        public static int[] CustomChecks = { 0x2 /* CITO */};

        internal static VisualizationTypes visualizationType;

        internal const string ConfConversionFileName = "Conf_Conv_Rules.xml";
        internal const string RubricaConversionFileName = "Rubrica_Conv_Rules.xml";
        internal const string SchemaConversionFileName = "Schema_Conv_Rules.xml";
        internal const string ServiziConversionFileName = "Servizi_Conv_Rules.xml";

        public const string ConversionInfo_OLD_NM = "csv\\ConversionInfo_OLD_NM.csv";
        public const string NewParameterDefaults = "csv\\NewParameterDefaults.csv";
        public const string IXNONIXConversionInfo = "csv\\IXNONIXConversionInfo.csv";
        public const string ConversionInfo_NM_NS = "csv\\ConversionInfo_NM_NS.csv";
        public const string ConversionInfo_NS_NM = "csv\\ConversionInfo_NS_NM.csv";
        public const string IXNONIXValidityCheckerInfo = "csv\\IXNONIXValidityCheckerInfo.csv";

        //NS Conversion
        internal const string uplRange = "all";
        internal const string dwnRange = "2.x.x";
        internal const string updRange = "all";
        /// <summary>
        /// Wildcard file patterns of the kind used by directory searches; the services pattern also
        /// requires a leading underscore.
        /// </summary>
        public const string schemaFileSearchPattern = "*_sch_*.xml";
        public const string servicesFileSearchPattern = "_*_ser_*.xml";

        public const string xmlExtension = ".xml";

        static AppAttributes()
        {
            // `System.Version` throws on a malformed string, so an unusual `ProductVersion` makes
            // the type initializer fail on first use.
            _ver = new System.Version(Application.ProductVersion);
            SoftwareVersion = string.Format("{0}.{1}.{2}", _ver.Major.ToString(), _ver.Minor.ToString(), _ver.Build.ToString());
            // Major and Minor are padded to two digits, so 3.4 gives "TiPABX_0304". Values of 100
            // or more are not truncated and give more digits.
            SoftwareNameWithVersion = string.Format("{0}_{1}{2}", SoftwareFriendlyName, _ver.Major.ToString().PadLeft(2, '0'), _ver.Minor.ToString().PadLeft(2, '0'));
        }
    }


}
