
/*
 * Subclasses WizardAAtt with no new members, forwarding both constructor arguments unchanged to
 * the base.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    class CondDeviceAtt : WizardAAtt
    {
        public CondDeviceAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
        }
    }
}
