namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Rappresents an item of the IXNONIXConvertion file
    /// </summary>
    class IXNONIXConvertionFileItem
    {
        /// <summary>
        /// GUI configuration xml file field containing the value
        /// </summary>
        public string FieldName
        {
            // Filled from the first CSV column by IXNONIXConvertionFileItemList; CID, Add and
            // DefaultValue take columns two to four in that order.
            get;
            set;
        }

        /// <summary>
        /// .xml CID value to save
        /// </summary>
        public string CID
        {
            get;
            set;
        }

        /// <summary>
        /// Address
        /// </summary>
        public string Add
        {
            get;
            set;
        }

        /// <summary>
        /// Default value
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }
    }
}
