/*
 * A PBox subtype that adds no state or behaviour of its own.
 */
namespace calravia.ixnonix.Entity2
{
    internal class PBoxDisabled : PBox
    {
        public PBoxDisabled() : base()
        { 
        }
    }
}
