using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace calravia.ixnonix.Entity2.Attributes
{
    /// <summary>
    /// Base for drop-down settings. This class never assigns listItem, so a subclass must set it
    /// before ListItem or the lookups are used.
    /// </summary>
    public abstract class ComboAttribute : Attribute
    {
        // lista degli elementi presenti nella dropDownList
        protected List<ComboItem> listItem;

        /// <summary>
        /// Esegue la build dell'attributo con l'introduzione degli elementi all'interno della combo.
        /// </summary>
        public abstract void Build();


        public ComboAttribute(string confTag,int guiObjCid)
            : base(confTag,guiObjCid)
        {
        }

        /// <summary>
        /// restituisce la lista di item configurata
        /// </summary>
        public List<ComboItem> ListItem
        {
            get
            {
                // Returns the stored list itself, not a copy, so changes made by callers affect
                // both lookups below.
                return this.listItem;
            }
        }

        /**
         * restituisce true se l'item in input è presente nella lista degli item corenti
         * @param val il valore in input
         * @return false otherwise. 
         */
        internal bool ContainsValue(String val)
        {
            // Stops at the first match; an empty list gives false.
            foreach (ComboItem item in listItem)
            {
                if ( val == item.Value )
                    return true;
            }
            return false;
        }

        internal bool ContainsText(String val)
        {
            foreach (ComboItem item in listItem)
            {
                if (item.Text.Equals(val))
                    return true;
            }
            return false;
        }


        public enum ComboType
        {
            textual,
            numeric,
            datasource,
            dirList,
            imgCombo,
        }
    }
}
