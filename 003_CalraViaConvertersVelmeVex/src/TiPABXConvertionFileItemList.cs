/*
 * Reads the six-column TiPABX conversion CSV into TiPABXConvertionFileItem records, one for each
 * row that has fields, in file order. After construction the list is empty;
 * loadCSVConversionInfoFile appends to it and never clears it. A missing file raises BTException
 * with CSVConversionFileNotFound (1), and a failure while reading rows raises CSVParsing (3).
 */
using System;
using System.Collections.Generic;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using System.IO;

namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Generic List of TiPABXConvertionFileItem
    /// </summary>
    class TiPABXConvertionFileItemList
    {
        /// <summary>
        /// List Accessor
        /// </summary>
        public List<TiPABXConvertionFileItem> TiPABXConvertionFileItems
        {
            get;
            set;
        }

        /// <summary>
        /// Object Constructor
        /// </summary>
        public TiPABXConvertionFileItemList()
        {
            // The list starts empty rather than null, so the loader can call Add straight away.
            this.TiPABXConvertionFileItems = new List<TiPABXConvertionFileItem>();
        }

        /// <summary>
        /// Reads the CSV specified and populates the List
        /// </summary>
        /// <param name="conversionInfoFile">CSV config file full path</param>
        public void loadCSVConversionInfoFile(string conversionInfoFile)
        {
            if (File.Exists(conversionInfoFile))
            {
                // The reader is created before the try, so errors from constructing it pass
                // through unchanged rather than as CSVParsing; using disposes it on every exit.
                using (CSVReader csvReader = new CSVReader(conversionInfoFile))
                {
                    try
                    {
                        TiPABXConvertionFileItem convertionItem;
                        string[] conversionItemFields = csvReader.GetCSVLine();
                        while (conversionItemFields != null)
                        {
                            // Rows with no fields are skipped; other rows need six fields, e.g. a
                            // five-field row throws at index 5 and becomes CSVParsing, while any
                            // extra fields are ignored.
                            if (conversionItemFields.Length > 0)
                            {
                                convertionItem = new TiPABXConvertionFileItem();
                                convertionItem.DestinationXMLFile = conversionItemFields[0];
                                convertionItem.XmlRootElement = conversionItemFields[1];
                                convertionItem.OldFieldName = conversionItemFields[2];
                                convertionItem.NewFieldName = conversionItemFields[3];
                                convertionItem.DefaultValue = conversionItemFields[4];
                                convertionItem.SoftwareVersion = conversionItemFields[5];
                                this.TiPABXConvertionFileItems.Add(convertionItem);
                            }
                            conversionItemFields = csvReader.GetCSVLine();
                        }
                    }
                    catch (Exception)
                    {
                        // Only the code is passed on in place of the original exception, and rows
                        // read before the failure stay in the list.
                        throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVParsing);
                    }
                }
            }
            else
            {
                throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVConversionFileNotFound);
            }
        }
    }//End class TiPABXConvertionFileItemList
}
