namespace calravia.ixnonix.Utility
{
    /// <summary>
    /// Error Codes used in GUICreator/Exporter 
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Fallback value for a code that has not been set; it is the only negative member.
        /// </summary>
        undefined = -1,
        /// <summary>
        /// Zero means the check passed, so it is also the default of an uninitialized ErrorCodes
        /// field.
        /// </summary>
        noError = 0,

        /////////////////////////////////////////////////////////////////
        // EXPORTER ERRORS: they should be discovered at starting time   ///
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// attempted add items on forbidden pages
        /// </summary>
        unableToAddItems = 1,
        /// <summary>
        /// item type not valid for enclosing page's category
        /// </summary>
        itemCategoryNotValid = 3,
        /// <summary>
        /// too few item: usually when a mandatory item is missing
        /// </summary>
        itemMinOccurencesKO = 4,
        /// <summary>
        /// too many items
        /// </summary>
        itemMaxOccurencesKO = 5,
        /// <summary>
        /// too few item: usually when a mandatory item is missing
        /// </summary>
        itemMinNumberKO = 6,
        /// <summary>
        /// too many items
        /// </summary>
        itemMaxNumberKO = 7,
        /// <summary>
        /// Same kind of page check as pageNotCompletedLastOfGroup below, but without the condition
        /// on the last replica of a group.
        /// </summary>
        pageNotCompleted = 8,
        /// <summary>
        /// items with both next and prev command can be aligned on rigth or on bottom
        /// </summary>
        itemsNotContiguous = 9,
        /// <summary>
        /// The page hasn't the min number of items for particular group of pages
        /// </summary>                
        itemMinNumberKOPage = 10,
        /// <summary>
        /// The page has too much items for particular group of pages
        /// </summary>
        itemMaxNumberKOPage = 11,
        /// <summary>
        /// The page hasn't the min number of items for particular group of pages included the replicas
        /// </summary>                
        itemMinNumberKOPageWithReplicas = 12,
        /// <summary>
        /// The page has too much items for particular group of pages included the replicas
        /// </summary>
        itemMaxNumberKOPageWithReplicas = 13,
        /// <summary>
        /// Unable to delete the homepage specified for this BAV scenario
        /// </summary>
        unabelToDeleteHomepage = 14,
        /// <summary>
        /// unable to delete the master page specified for this BAV scenario
        /// </summary>
        unabelToDeleteMasterpage = 15,
        
        /// <summary>
        /// If a page has n replies then the last should be completed
        /// </summary>
        pageNotCompletedLastOfGroup = 16,

        // Skin lookup

        /// <summary>
        /// The creator doesn't found into the preferences or in the project remove the skin specified
        /// </summary>
        unableToFindSkin = 17,

        /// <summary>
        /// The skin archive named by the selected skin is missing
        /// </summary>
        SkinFileMissing = unableToFindSkin,

        /// <summary>
        /// The creator/exporter doesn't replicate correctly the fixed pages in the right number of channels
        /// </summary>
        unableToReplicateFixedPages = 18,



        /////////////////////////////////////////////////////////////////
        // Exporter Error                                              //
        /////////////////////////////////////////////////////////////////
        internalError_ProjectStructureNotValid  = 9001,
        /// <summary>
        /// Codes from 9001 upward mark internal failures of the project or GUI structure, kept
        /// apart from the user-facing validation codes 1 to 18.
        /// </summary>
        internalError_PropertyNotValid          = 9002,
        internalError_PropertyNotFound          = 9003,
        internalError_unableToCreateObject      = 9004,
        internalError_PrjGUIObjectNotFound      = 9005,
        /// <summary>
        /// A project object names a cid the GUI does not define
        /// </summary>
        InvalidCid                              = internalError_PrjGUIObjectNotFound,
        internalError_DuplicateID               = 9006,
        /// <summary>
        /// Session id of a page that does not pass its check, as distinct from the duplicate id
        /// case just above.
        /// </summary>
        internalError_PageSessionIDKO           = 9007,
        internalError_GUINotFound               = 9008,
        internalError_NavigationNotFound        = 9009,
        /// <summary>
        /// Navigation loading is split by cause: root node missing here, root id rejected in the
        /// next code.
        /// </summary>
        internalError_NavigationLoadingFailed_RootNotFound = 9010,
        internalError_NavigationLoadingFailed_RootIdKO = 9011,
        internalError_ProjectNotFound           = 9012,
        internalError_GUIStructureNotValid_ItemPageKO = 9013,
        /// <summary>
        /// Returned for a path that has no implementation yet, so it is not a validation result.
        /// </summary>
        internalError_NotImplemented            = 9014,
        /// <summary>
        ///  Il file dell immagine non e' stato trovato
        /// </summary>
        internalError_ImageNotFound             = 9015,
        /// <summary>
        /// La conversione dell audio file in stream fallisce
        /// </summary>
        internalError_unableToConvertAudioFiles = 9016


    }
}
