/*
 * Holds a list of RubricaItem entries, capped at MaxItemsNumber, and a list of DerivatoBean
 * records. The AddItem overloads enforce the cap, while selection, clearing and validity changes
 * work on the items in place. Items with ID 48 to 51 get special handling in the
 * DosaServicesEnabled setter and in AreDosaNumbersSetted. CheckNonBtDer compares type-4 items
 * against the LDer values in NonBtDer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class Rubrica
    {
        private static int maxItemsNumber = 200;
        private const int RubricaItemType_BCA = 4;

        /// <summary>
        /// The limit of 200 is shared by every instance and is checked only in the AddItem
        /// overloads; assigning to Items directly bypasses it.
        /// </summary>
        public static int MaxItemsNumber
        {
            get { return maxItemsNumber; }
        }

        public string Description { get; set; }

        // Public in order to use them in Xml Control
        public List<RubricaItem> Items { get; set; }

        private bool _DosaServicesEnabled;
        public bool DosaServicesEnabled
        {
            get { return _DosaServicesEnabled; }
            // Entries with ID 48 to 51 react unevenly: setting true marks all four valid, while
            // setting false marks invalid only those whose Numero is blank and leaves the filled
            // ones as they were.
            set
            {
                _DosaServicesEnabled = value;

                // We clear all the Dosa Numbers if DosaServices are disabled
                if (Items != null)
                {
                    foreach (RubricaItem ri in Items)
                    {
                        if (ri.ID == 48 || ri.ID == 49 || ri.ID == 50 || ri.ID == 51)
                        {
                            // If we want to enable all, we enable just the entries not empty
                            if (ri.Numero.Trim().Equals(string.Empty) || value)
                                ri.IsValid = value;
                        }
                    }
                }
            }
        }

        public List<DerivatoBean> NonBtDer { get; set; }

        // Internal in order to use it in the AddItem methods
        internal int Count
        {
            get { return Items.Count; }
        }

        public Rubrica()
        {
            Description = Gui.PropGrid.Descriptor.RubricaDescriptor.Description;

            NonBtDer = new List<DerivatoBean>();

            Items = new List<RubricaItem>();
        }

        public Rubrica(bool DosaServicesEnabled, List<DerivatoBean> NonBtDer)
            : this()
        {
            this.DosaServicesEnabled = DosaServicesEnabled;

            if (NonBtDer != null && NonBtDer.Count > 0)
            {
                if (this.NonBtDer == null)
                    this.NonBtDer = new List<DerivatoBean>();

                foreach (DerivatoBean d in NonBtDer) 
                    this.NonBtDer.Add(d.Clone());
            }
        }

        public void Copy(ref Rubrica Destination)
        {
            if (Destination == null) Destination = new Rubrica();

            Destination.Description = Description;
            // This is set before Items is cleared, so the setter acts on the destination's old
            // items, which are then thrown away; the copied items keep the validity of their
            // clones.
            Destination.DosaServicesEnabled = DosaServicesEnabled;
            Destination.Items.Clear();
            // AddItem refuses entries past the limit and its false result is ignored here, so a
            // source over the limit is copied only up to 200 entries.
            foreach (RubricaItem ri in Items) Destination.AddItem(ri.Clone());
            Destination.NonBtDer.Clear();
            foreach (DerivatoBean d in NonBtDer) Destination.NonBtDer.Add(d.Clone());
        }

        public Rubrica Clone()
        {
            Rubrica r = new Rubrica();
            r.Description = Description;
            r.DosaServicesEnabled = DosaServicesEnabled;
            foreach (RubricaItem ri in Items) r.AddItem(ri.Clone());
            foreach (DerivatoBean d in NonBtDer) r.NonBtDer.Add(d.Clone());
            return r;
        }

        public void SelectAll()
        {
            Items.ForEach(delegate(RubricaItem ri) { ri.Selected = true; });
        }

        public void  UnselectAll()
        {
            Items.ForEach(delegate(RubricaItem ri) { ri.Selected = false; });
        }

        public bool AddItem(RubricaItem i)
        {
            if (Count >= MaxItemsNumber) return false;

            Items.Add(i);
            return true;
        }

        public RubricaItem AddItem()
        {
            // Returns null at the limit instead of throwing; the new entry gets an ID one above
            // the current highest, passed to the constructor in two positions.
            if (Count >= MaxItemsNumber) return null;

            int aNewId = GenerateId();
            RubricaItem r = new RubricaItem(false, aNewId, 0, string.Empty, string.Empty, string.Empty,
                1, aNewId, 0);
            Items.Add(r);
            return r;
        }

        public bool RemoveItem(RubricaItem i)
        {
            if (!Items.Contains(i)) return false;

            Items.Remove(i);
            return true;
        }

        public void ClearSelection()
        {
            foreach (RubricaItem r in Items)
            {
                // Only selected items are cleared, and each is passed the opposite of
                // DosaServicesEnabled.
                if (r.Selected) r.Clear(!DosaServicesEnabled);
            }
        }

        public void ClearSelection(bool unselect)
        {
            foreach (RubricaItem r in Items)
            {
                if (r.Selected) r.Clear(!DosaServicesEnabled);
                if (unselect) r.Selected = false;
            }
        }

        public void ClearAll()
        {
            foreach (RubricaItem r in Items) r.Clear(!DosaServicesEnabled);
        }

        public bool AreDosaNumbersSetted()
        {
            bool res = true;
            // An ID from 48 to 51 that is absent from the list does not count as missing, so an
            // empty list returns true; only a present entry with a blank Numero makes the result
            // false.
            foreach (RubricaItem r in Items)
            {
                if (r.ID == 48 && r.Numero.Trim().Equals(string.Empty))
                    res = false;
                if (r.ID == 49 && r.Numero.Trim().Equals(string.Empty))
                    res = false;
                if (r.ID == 50 && r.Numero.Trim().Equals(string.Empty))
                    res = false;
                if (r.ID == 51 && r.Numero.Trim().Equals(string.Empty))
                    res = false;
            }
            return res;
        }

        public bool CallTransferNumbersSetted()
        {
            // Reads the entry at position 50 of the list, not the one with ID 50, so Items must
            // hold at least 51 entries or the indexer throws.
            if ( ! Items[50].Numero.Trim().Equals(string.Empty) )
                return true;

            return false;
        }

        /// <summary>
        /// Checks if is present any non BTDer that is referenced throughtout the BCA, and, optionally, clear the non existent ones
        /// </summary>
        /// <param name="ClearIfNotExists">true if the devices that are referenced and are not included in non BT devices list have to be cleared</param>
        /// <returns>true if at least one referenced device does not exist anymore in NonBt devices list</returns>
        public bool CheckNonBtDer(bool ClearIfNotExists)
        {
            bool IsSomeUnreferenced = false;
          
            // Hash table contains all the Lders that corresponds to non BT Derivati
            // We use the hashtable resource because with a lot of elements the time of search is faster than iterate the Der's list
            System.Collections.Hashtable aNonBtDers = new System.Collections.Hashtable();
            foreach (var anItem in NonBtDer)
            {
                // Hashtable.Add throws on a repeated key, so LDer values must be unique within
                // NonBtDer.
                aNonBtDers.Add(anItem.LDer, anItem.LDer);    
            }

            // Picks valid type-4 items with a non-blank Numero whose trimmed value, converted by
            // Convert.ToInt32, is not an LDer key; a non-numeric Numero makes the conversion
            // throw. For example, with LDer keys 10 and 11, an item numbered 12 is reported.
            foreach (RubricaItem item in Items.Where(p => p.IsValid && p.Type == RubricaItemType_BCA && !p.Numero.Trim().Equals(string.Empty) && !aNonBtDers.ContainsKey(Convert.ToInt32(p.Numero.Trim()))))
            {
                IsSomeUnreferenced = true;

                // When clearing, every match is visited; otherwise the first match is enough to
                // return true.
                if (ClearIfNotExists)
                    item.Numero = string.Empty;
                else
                    break;
            }

           return IsSomeUnreferenced;
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent) + "<rubrica>");
            foreach (RubricaItem r in Items)
            {
                result.AppendLine(r.ToXML(indent+2));
            }
            result.AppendLine(StrUt.Indent(indent) + "</rubrica>");

            return result.ToString();
        }

        /// <summary>
        /// Gives the same item output as ToXML, still indented at indent+2, but without the rubrica
        /// wrapper.
        /// </summary>
        public string ToInnerXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            foreach (RubricaItem r in Items)
            {
                result.AppendLine(r.ToXML(indent + 2));
            }

            return result.ToString();
        }

        #region internal methods

        /// <summary>
        /// Returns the highest ID plus one, so IDs 3, 7 and 5 give 8 and an empty list gives 1;
        /// gaps left by removed items are not reused.
        /// </summary>
        private int GenerateId()
        {
            int aMaxId = 0;
            foreach (RubricaItem r in Items)
            {
                if (r.ID > aMaxId)
                    aMaxId = r.ID;
            }

            aMaxId++;
            return aMaxId;
        }

        #endregion
    }
}
