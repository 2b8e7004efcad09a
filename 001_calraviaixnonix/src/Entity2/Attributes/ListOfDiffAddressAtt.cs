/*
 * Subclasses WizardAAtt without new members; the constructor passes both arguments unchanged to
 * the base.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    class ListOfDiffAddressAtt : WizardAAtt
    {
        public ListOfDiffAddressAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
        }
    }
}
