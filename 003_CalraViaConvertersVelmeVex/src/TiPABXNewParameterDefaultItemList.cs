/*
 * Reads the four-column new-parameter defaults CSV into TiPABXNewParameterDefaultItem records,
 * appending one for each row that has fields. A missing path gives CSVConversionFileNotFound, and
 * any failure while reading rows gives CSVParsing, both as BTException codes.
 */
using System.Collections.Generic;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using System.IO;

namespace CalraVia.Converters.VelmeVex
{
    class TiPABXNewParameterDefaultItemList
    {
        public List<TiPABXNewParameterDefaultItem> TiPABXNewParameterDefaultItems
        {
            get;
            set;
        }

        public TiPABXNewParameterDefaultItemList()
        {
            this.TiPABXNewParameterDefaultItems = new List<TiPABXNewParameterDefaultItem>();
        }

        public void loadCSVConversionInfoFile(string newParameterDefaultsFile)
        {
            if (File.Exists(newParameterDefaultsFile))
            {
                // The reader is created outside the try, so a failure while opening it is not
                // turned into CSVParsing.
                using (CSVReader csvReader = new CSVReader(newParameterDefaultsFile))
                {
                    try
                    {
                        TiPABXNewParameterDefaultItem npdItem;
                        string[] ndpItemFields = csvReader.GetCSVLine();
                        while (ndpItemFields != null)
                        {
                            // Rows with no fields are skipped; other rows need four fields, or the
                            // indexing throws.
                            if (ndpItemFields.Length > 0)
                            {
                                npdItem = new TiPABXNewParameterDefaultItem();
                                npdItem.DestinationXMLFile = ndpItemFields[0];
                                npdItem.RepeatedNodeXPath = ndpItemFields[1];
                                npdItem.NewNodeXPath = ndpItemFields[2];
                                npdItem.DefaultValue = ndpItemFields[3];
                                this.TiPABXNewParameterDefaultItems.Add(npdItem);
                            }
                            ndpItemFields = csvReader.GetCSVLine();
                        }
                    }
                    catch
                    {
                        // Every failure in the loop, of any type, becomes CSVParsing (3), and rows
                        // added before it remain in the list.
                        throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVParsing);
                    }
                }
            }
            else
            {
                throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVConversionFileNotFound);
            }
        }
    }
}
