/*
 * Loads the five-column CSV that drives IXNONIXSectionValidityChecker. PageId picks which page
 * check uses a row, PABXParametersRepeatedNode selects nodes under pabx_parameters, and
 * PABXParametersRelPath reads their value. CID locates the first-page item, and ItemPropRelPath
 * names the GUI child that is written. Rows are appended and never cleared, and the checker loads
 * into the same instance on each of its calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

namespace CalraVia.Converters.VelmeVex
{
    class IXNONIXSectionValidityCheckerItemList
    {
        public List<IXNONIXSectionValidityCheckerItem> IXNONIXSectionValidityCheckerItems
        {
            get;
            set;
        }

        public IXNONIXSectionValidityCheckerItemList()
        {
            this.IXNONIXSectionValidityCheckerItems = new List<IXNONIXSectionValidityCheckerItem>();
        }

        public void loadCSVConversionInfoFile(string conversionInfoFile)
        {
            if (File.Exists(conversionInfoFile))
            {
                // The reader is built outside the try, so an error while opening it keeps its own
                // type instead of becoming CSVParsing.
                using (CSVReader csvReader = new CSVReader(conversionInfoFile))
                {
                    try
                    {
                        IXNONIXSectionValidityCheckerItem checkerItem;
                        string[] checkerItemFields = csvReader.GetCSVLine();
                        while (checkerItemFields != null)
                        {
                            // Rows with no fields are skipped; other rows need five fields, or the
                            // indexing throws and the catch reports CSVParsing.
                            if (checkerItemFields.Length > 0)
                            {
                                checkerItem = new IXNONIXSectionValidityCheckerItem();
                                checkerItem.PageId = checkerItemFields[0];
                                checkerItem.PABXParametersRepeatedNode = checkerItemFields[1];
                                checkerItem.PABXParametersRelPath = checkerItemFields[2];
                                checkerItem.CID = checkerItemFields[3];
                                checkerItem.ItemPropRelPath = checkerItemFields[4];
                                this.IXNONIXSectionValidityCheckerItems.Add(checkerItem);
                            }
                            checkerItemFields = csvReader.GetCSVLine();
                        }
                    }
                    catch (Exception)
                    {
                        // Rows read before the failure remain in the list.
                        throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVParsing);
                    }
                }
            }
            else
            {
                throw new BTException((int)VelmeVexUtil.ExceptionsCode.CSVConversionFileNotFound);
            }
        }//End public void loadCSVConversionInfoFile
    }//End class IXNONIXSectionValidityCheckerItemList
}
