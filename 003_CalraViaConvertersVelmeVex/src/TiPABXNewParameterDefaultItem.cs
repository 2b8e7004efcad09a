/*
 * One row of the new-parameter defaults CSV; TiPABXNewParameterDefaultItemList sets
 * DestinationXMLFile, RepeatedNodeXPath, NewNodeXPath and DefaultValue from columns one to four,
 * all as raw strings.
 */
namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Represents an item of the TiPABXNewParameterDefaults file
    /// </summary>
    class TiPABXNewParameterDefaultItem
    {
        public string DestinationXMLFile
        {
            get;
            set;
        }

        public string RepeatedNodeXPath
        {
            get;
            set;
        }

        public string NewNodeXPath
        {
            get;
            set;
        }

        public string DefaultValue
        {
            get;
            set;
        }
    }
}
