/*
 * An Item of type Command that owns a grid of CBox cells, exposed through CGrid.
 */
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Entity2.Attributes;
using calravia.ixnonix.Config;
using System.Drawing;

namespace calravia.ixnonix.Entity2
{
    public class Command : Item
    {
		private Structure<CBox> cGrid;
        
		public Structure<CBox> CGrid { get { return cGrid; } }

		/// <summary>
		/// Either constructor starts with an empty grid and always passes ItemType.Command.
		/// </summary>
		public Command(int cid, int id)
            : base(cid, id, ItemType.Command)
        {
			cGrid = new Structure<CBox>();
        }
		
        public Command(int cid, int id, string name, string descr , Image toolboxImg)
            : base(cid, id,ItemType.Command, name , descr , toolboxImg )
        {
            cGrid = new Structure<CBox>();
        }

    }
}
