// Stand-in for the maker's CalraVia.Core.Exceptions (BTException, BTExceptionCode and the converters' ExceptionCode), which can't be had here: only the members that the project's files use.
using System;

namespace CalraVia.Core.Exceptions
{
    /// <summary>Codes thrown by the project-layout converters (part 003); they clash with no other code in use.</summary>
    public enum ExceptionCode
    {
        CONVERTER_ERROR_XML_NODE = 8001,
        CONVERTER_CONVERT_FILE_EXTENSION_NOT_EXISTS = 8002,
        CONVERTER_INPUT_CONF_FILE_NOT_EXISTS = 8003,
        CONVERTER_PROJECT_FILE_NOT_LOADED = 8004,
        CONVERTER_NODE_NESTED = 8005,
        CONVERTER_ERROR_MANDATORY_ATTRIBUTE = 8006
    }

    /// <summary>
    /// Codes thrown by the page designer (part 001); each value is the number of the matching
    /// calravia.ixnonix.Utility.ErrorCodes member, whose name gives the message key err.&lt;name&gt;.
    /// </summary>
    public enum BTExceptionCode
    {
        ObjNotAdmissibleInPage = 3,         // itemCategoryNotValid
        TooFewItemOccurrences = 4,          // itemMinOccurencesKO
        TooManyItemOccurrences = 5,         // itemMaxOccurencesKO
        TooFewItems = 6,                    // itemMinNumberKO
        TooManyItems = 7,                   // itemMaxNumberKO
        PageNotFull = 8,                    // pageNotCompleted
        ItemsNotContiguous = 9,             // itemsNotContiguous
        MissingItemsOnPage = 10,            // itemMinNumberKOPage
        TooManyItemsOnPage = 11,            // itemMaxNumberKOPage
        MissingItemsOnMasterPage = 12,      // itemMinNumberKOPageWithReplicas
        TooManyItemsOnMasterPage = 13,      // itemMaxNumberKOPageWithReplicas
        DeleteHomePage = 14,                // unabelToDeleteHomepage
        DeleteMultiPage = 15,               // unabelToDeleteMasterpage
        NotReplicablePage = 18,             // unableToReplicateFixedPages
        ErrorRemovingLinkedPages = 9001,    // internalError_ProjectStructureNotValid
        PropertiesListNullObject = 9002,    // internalError_PropertyNotValid
        PropertiesListNoIndexByPropertyName = 9003 // internalError_PropertyNotFound
    }

    /// <summary>An error with a numeric code and the arguments of its message.</summary>
    public class BTException : Exception
    {
        int _errorCode;
        string[] _args = new string[0];

        public BTException(int errorCode) : this(errorCode, string.Empty) { }

        public BTException(int errorCode, string arg) : base(string.Format("Error {0} {1}", errorCode, arg))
        {
            _errorCode = errorCode;
            if (!string.IsNullOrEmpty(arg))
                _args = new string[] { arg };
        }

        public BTException(int errorCode, string[] args) : base(string.Format("Error {0} {1}", errorCode, string.Join(" ", args ?? new string[0])))
        {
            _errorCode = errorCode;
            _args = args ?? new string[0];
        }

        public BTException(ExceptionCode code) : this((int)code) { }

        /// <summary>A code given as a member of a caller's enumeration (e.g. 001's ErrorCodes): its number is kept.</summary>
        public BTException(Enum code) : this(Convert.ToInt32(code)) { }

        public BTException(Enum code, string arg) : this(Convert.ToInt32(code), arg) { }

        public BTException(string message) : base(message)
        {
            _errorCode = 0;
            _args = new string[] { message };
        }

        public int ErrorCode { get { return _errorCode; } }

        public string[] Args { get { return _args; } }
    }
}
