/*
 * One row of the section-validity CSV; IXNONIXSectionValidityCheckerItemList fills PageId,
 * PABXParametersRepeatedNode, PABXParametersRelPath, CID and ItemPropRelPath from columns one to
 * five in that order.
 */
namespace CalraVia.Converters.VelmeVex
{
    class IXNONIXSectionValidityCheckerItem
    {
        public string PageId
        {
            get;
            set;
        }

        public string PABXParametersRepeatedNode
        {
            get;
            set;
        }

        public string PABXParametersRelPath
        {
            get;
            set;
        }

        public string CID
        {
            get;
            set;
        }

        public string ItemPropRelPath
        {
            get;
            set;
        }
    }//End class IXNONIXSectionValidityCheckerItem
}
