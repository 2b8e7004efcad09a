/*
 * Value holder pairing an LDer number with a description. Clone returns a new instance with the
 * same two values, so later changes to one object's properties don't affect the other.
 */
namespace calravia.TiPABX.LogicalParameter.Model
{
    public class DerivatoBean
    {

        public int LDer
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public DerivatoBean(int LDer, string Description)
        {
            this.LDer = LDer;
            this.Description = Description;
        }

        public DerivatoBean Clone()
        {
            return new DerivatoBean(this.LDer, this.Description);
        }
    }
}
