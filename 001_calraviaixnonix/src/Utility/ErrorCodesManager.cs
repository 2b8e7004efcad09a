/*
 * Turns a BTException into display text, using its numeric error code and a TxtResourceManager.
 */
using System;
using System.Text;
using CalraVia.Core.Resources;
using CalraVia.Core.Exceptions;

namespace calravia.ixnonix.Utility
{
    /// <summary>
    /// This class is met to convert an exception message from the number code
    /// </summary>
    public class ErrorCodesManager
    {
        public static string GetErrorMessage(BTException ex, TxtResourceManager RM)
        {
            // Without a resource manager, only the raw code is shown in a fixed text.
            if (RM == null)
                return string.Format("Internal error: {0}", ex.ErrorCode);

            string txt = string.Empty;
            // A known code maps to the key "err." plus its ErrorCodes member name, filled with the
            // exception's Args.
            if (Enum.IsDefined(typeof(ErrorCodes), (int)ex.ErrorCode))
            {
                txt = RM.GetString(String.Format("err.{0}", (ErrorCodes)ex.ErrorCode), ex.Args);
            }
            else
            {
                // An unknown code uses a generic entry given the code, message and stack trace.
                txt = RM.GetString("err.internalError_UnknownCode", ex.ErrorCode.ToString(), ex.Message, ex.StackTrace);
            }

            return txt;
        }
    }
}
