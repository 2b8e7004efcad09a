
/*
 * A WizardAAtt subtype adding nothing; its constructor hands both arguments straight to the base.
 */
namespace calravia.ixnonix.Entity2.Attributes
{
    class CondTimeAtt : WizardAAtt
    {
        public CondTimeAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
        }
    }
}
