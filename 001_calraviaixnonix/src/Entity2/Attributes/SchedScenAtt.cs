/*
 * Defines a WizardAAtt subtype that only forwards its constructor arguments to the base class.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    internal class SchedScenAtt : WizardAAtt
    {
        public SchedScenAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {

        }
    }
}
