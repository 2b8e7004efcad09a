/*
 * Generic grid made of SRow rows. Its width is that of the widest row and its height is the sum of
 * the row heights; Command uses it as a grid of CBox cells.
 */
using System;
using System.Collections.Generic;


namespace calravia.ixnonix.DataStructure
{
    public class Structure<T>
    {

        private int width;
        private int heigth;

        List<SRow<T>> rows;
        public int RowsCount { get { return rows.Count; } }
        public List<SRow<T>> Rows { get { return rows; } }
        /// <summary>
        /// Computed from the rows on each read, not from the width given to the constructor. Rows
        /// of width 3 and 5 give 5, and no rows give 0.
        /// </summary>
        public int Width
        {
            get
            {
                int w = 0;
                foreach (SRow<T> row in rows)
                {
                    if (w < row.Width)
                        w = row.Width;
                }
                return w;
            }
        }
        /// <summary>
        /// The sum of the row heights, so rows of height 2 and 3 give 5; with no rows it is 0.
        /// </summary>
        public int Heigth
        {
            get
            {
                int h = 0;
                foreach (SRow<T> row in rows)
                {
                    h += row.Height;
                }
                return h;
            }
        }

        /// <summary>
        /// Follows the same indexer rules as SRow: out-of-range reads return null and out-of-range
        /// writes throw.
        /// </summary>
        public SRow<T> this[int index]
        {
            get
            {
                if (index >= 0 && index < rows.Count)
                    return rows[index] as SRow<T>;
                else
                    return null;
            }
            set
            {
                rows[index] = value;
            }
        }

        public Structure()
        {
            rows = new List<SRow<T>>();
        }

        public Structure(int width, int heigth)
        {
            this.width = width;
            this.heigth = heigth;
            rows = new List<SRow<T>>();
        }

        public void AddRow(SRow<T> row)
        {
            rows.Add(row);
        }
        public SRow<T> AddRow()
        {
            SRow<T> newRow = new SRow<T>();
            rows.Add(newRow);
            return newRow;
        }
    }
}
