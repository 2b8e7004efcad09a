using System;

using CalraVia.Core.Resources;
using CalraVia.Core.Exceptions;

namespace calravia.TiPABX
{
    /// <summary>
    /// Codes of the BTExceptions thrown by the shell (ProjectFileManager).
    /// </summary>
    enum ErrorCodes
    {
        saveProjectFailed = 2,
        openProjectUnzipFailed = 3,
        projectConversionFailed = 4,
        ixnonixSectionNotValid = 1010,
        appResourcesNotFound = 9005,
        confResourceNotFound = 9006,
        ixnonixResourcesNotFound = 9008,
        appResourcesOrRulesNotFound = 9010,
        openProjectFailed = 9011,
        xmlConversionFailed = 9013,
        deviceCommunicationFailed = 9101,
        deviceFirmwareNotSupported = 9102,
        firmwareArchiveNotValid = 9103
    }

    /// <summary>
    /// Turns a BTException into a localized message: key "err." plus the ErrorCodes name.
    /// </summary>
    class ErrorCodesManager
    {
        public static string GetErrorMessage(BTException ex, TxtResourceManager RM)
        {
            if (Enum.IsDefined(typeof(ErrorCodes), ex.ErrorCode))
                return RM.GetString(String.Format("err.{0}", (ErrorCodes)ex.ErrorCode), ex.Args);

            return RM.GetString("err.internalError_UnknownCode", ex.ErrorCode.ToString(), ex.Message);
        }
    }
}
