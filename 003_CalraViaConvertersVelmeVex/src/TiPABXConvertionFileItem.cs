/*
 * One record of the six-column TiPABX conversion CSV, holding only strings;
 * TiPABXConvertionFileItemList sets DestinationXMLFile, XmlRootElement, OldFieldName,
 * NewFieldName, DefaultValue and SoftwareVersion from columns one to six in that order.
 */
namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Rappresents a record of the TiPABXConvertionFile
    /// </summary>
    class TiPABXConvertionFileItem
    {
        public string DestinationXMLFile
        {
            get;
            set;
        }

        public string XmlRootElement
        {
            get;
            set;
        }

        public string OldFieldName
        {
            get;
            set;
        }

        public string NewFieldName
        {
            get;
            set;
        }

        public string DefaultValue
        {
            get;
            set;
        }

        public string SoftwareVersion
        {
            get;
            set;
        }
    }//End class TiPABXConvertionFileItem
}
