/*
 * Subclasses WizardAAtt without adding members, passing both constructor arguments through
 * unchanged.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    internal class ListOfAutomationAddressAtt : WizardAAtt
    {
        public ListOfAutomationAddressAtt(string confTag, int guiObjCid) : base(confTag, guiObjCid)
        {
        }
    }
}
