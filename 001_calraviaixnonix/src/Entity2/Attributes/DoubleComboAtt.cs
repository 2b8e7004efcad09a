/*
 * Attribute carrying two separate lists of ComboItem entries and two label texts, with the lists
 * filled one entry at a time through AddComboItemToList1 and AddComboItemToList2.
 */
using System;
using System.Collections.Generic;


namespace calravia.ixnonix.Entity2.Attributes
{
    public class DoubleComboAtt : Attribute
    {
        List<ComboItem> listItem1;
        List<ComboItem> listItem2;
        protected string lblTxt1;
        protected string lblTxt2;

        public List<ComboItem> ListItem1 { get { return listItem1; } }
        public List<ComboItem> ListItem2 { get { return listItem2; } }

        /// <summary>
        /// Both lists start empty and both labels start as empty strings; the lists are returned
        /// directly, so callers can also change them.
        /// </summary>
        public DoubleComboAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
            listItem1 = new List<ComboItem>();
            lblTxt1 = String.Empty;

            listItem2 = new List<ComboItem>();
            lblTxt2 = String.Empty;
        }

        public void AddComboItemToList1(ComboItem item)
        {
            this.listItem1.Add(item);
        }
        public void AddComboItemToList2(ComboItem item)
        {
            this.listItem2.Add(item);
        }
    }
}
