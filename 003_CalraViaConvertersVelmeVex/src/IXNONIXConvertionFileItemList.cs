/*
 * Turns a four-column CSV into IXNONIXConvertionFileItem records, one for each row that has
 * fields, kept in file order. The list starts empty and loadCSVConversionInfoFile only appends to
 * it, so calling it twice holds the rows of both files. Failures come out as BTException codes
 * taken from VelmeVexUtil.ExceptionsCode.
 */
using System;
using System.Collections.Generic;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using System.IO;

namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Generic List of IXNONIXConvertionFileItem
    /// </summary>
    class IXNONIXConvertionFileItemList
    {
        /// <summary>
        /// List Accessor
        /// </summary>
        public List<IXNONIXConvertionFileItem> IXNONIXConvertionFileItems
        {
            get;
            set;
        }

        /// <summary>
        /// Object Constructor
        /// </summary>
        public IXNONIXConvertionFileItemList()
        {
           // Starting with an empty list lets the loader call Add without creating the list first.
           this.IXNONIXConvertionFileItems = new List<IXNONIXConvertionFileItem>();
        }

        /// <summary>
        /// Reads the CSV specified and populates the List
        /// </summary>
        /// <param name="conversionInfoFile">CSV config file full path</param>
        public void loadCSVConversionInfoFile(string conversionInfoFile)
        {
            if (File.Exists(conversionInfoFile))
            {
                // The reader is built outside the try, so an error while opening it is not turned
                // into CSVParsing; using still disposes it when the catch rethrows.
                using (CSVReader csvReader = new CSVReader(conversionInfoFile))
                {
                    try
                    {
                        IXNONIXConvertionFileItem convertionItem;
                        string[] conversionItemFields = csvReader.GetCSVLine();
                        while (conversionItemFields != null)
                        {
                            // Rows with no fields are skipped; any other row needs at least four,
                            // e.g. a two-field row throws at index 2 and ends as CSVParsing, while
                            // fields past the fourth are ignored.
                            if (conversionItemFields.Length > 0)
                            {
                                convertionItem = new IXNONIXConvertionFileItem();
                                convertionItem.FieldName = conversionItemFields[0];
                                convertionItem.CID = conversionItemFields[1];
                                convertionItem.Add = conversionItemFields[2];
                                convertionItem.DefaultValue = conversionItemFields[3];
                                IXNONIXConvertionFileItems.Add(convertionItem);
                            }
                            conversionItemFields = csvReader.GetCSVLine();
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure in the loop becomes code CSVParsing (3), and rows read
                        // before it stay in the list.
                        throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVParsing);
                    }
                }
            }
            else
            {
                throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVConversionFileNotFound);
            }
        }
    }//End class IXNONIXConvertionFileItemList
}
