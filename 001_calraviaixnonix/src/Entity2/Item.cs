/*
 * Base class for items such as Command, adding a width and a height to GUIObject.
 */
using calravia.ixnonix.Entity2.Attributes;
using System.Drawing;

namespace calravia.ixnonix.Entity2
{
    public class Item : GUIObject
    {
        private int _width;
        private int _heigth ;
        public Item(int cid, int id, ItemType type)
            : base(cid, id, type)
        {

        }

        public Item(int cid, int id, ItemType type, string name, string desc, Image toolboxImg)
            : base(cid, id, type , name , desc , toolboxImg )
        {

        }
        /// <summary>
        /// Neither constructor sets Width or Heigth, so both stay 0 until assigned.
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value ;
            }
        }
        public int Heigth
        {
            get
            {
                return _heigth;
            }
            set
            {
                _heigth = value ;
            }
        }
    }
}
