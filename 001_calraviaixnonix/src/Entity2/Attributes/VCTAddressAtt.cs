/*
 * Declares a WizardAAtt subtype with no members beyond a constructor that passes both arguments
 * upward.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    internal class VCTAddressAtt : WizardAAtt
    {
        public VCTAddressAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {

        }
    }
}
