using System;


namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Contains constants used by the application
    /// </summary>
    class VelmeVexUtil
    {
        /// <summary>
        /// The list of exception codes defined
        /// <list>
        /// <item>
        /// General=0
        /// </item>
        /// <item>
        /// CSVConversionFileNotFound=1
        /// </item>
        /// <item>
        /// XMLConfigurationFileNotFound=2
        /// </item>
        /// <item>
        /// CSVParsing=3
        /// </item>
        /// <item>
        /// NoCSVConversionItems=4
        /// </item>
        /// <item>
        /// CommonAttributesNotFound=5
        /// </item>
        /// <item>
        ///  ExtraFileNotFound=6
        /// </item>
        /// <item>
        ///  MoreThanOneExtraFile=7
        /// </item>
        /// <item>
        /// ExtraFileStructureNotValid=8
        /// </item>
        /// <item>
        /// NoCSVNewParameterDefaultsItems=9
        /// </item>
        /// <item>
        /// NestingLevelNotHandled=10
        /// </item>
        /// </list>
        /// </summary>
        #region Class Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public VelmeVexUtil()
        {
        }
        #endregion

        #region ExceptionCode Enum
        /// <summary>
        /// Codes are cast to int for BTException, so these values must stay fixed. Renumbering or
        /// reordering changes the codes callers receive.
        /// </summary>
        public enum ExceptionsCode : int
        {
            /// <summary>
            /// Used for failures no other code classifies, such as malformed XML during the GUI
            /// rebuild.
            /// </summary>
            General = 0,

            CSVConversionFileNotFound = 1,

            XMLConfigurationFileNotFound = 2,

            CSVParsing = 3,

            /// <summary>
            /// Raised when the CSV exists but yields no rows.
            /// </summary>
            NoCSVConversionItems = 4,

            CommonAttributesNotFound = 5,

            ExtraFileNotFound = 6,

            MoreThanOneExtraFile = 7,

            ExtraFileStructureNotValid = 8,

            NoCSVNewParameterDefaultsItems = 9,

            NestingLevelNotHandled = 10

        }
        #endregion
    }
}
