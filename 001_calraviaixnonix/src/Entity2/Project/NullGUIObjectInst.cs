/*
 * An ItemInst with no GUI object, which ItemInst.ToString shows as "Empty Element".
 */
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2.Project
{
    internal class NullGUIObjectInst : ItemInst
    {
        public NullGUIObjectInst() : base() {}
    }
}
