/*
 * A WizardAAtt subtype that adds no behaviour of its own; its constructor passes both arguments
 * unchanged to the base.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace calravia.ixnonix.Entity2.Attributes
{
    class ActionOpenAtt : WizardAAtt
    {
        public ActionOpenAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
        }
    }
}
