/*
 * Generic row of SCol cells with its own height; a Structure stacks these rows into a grid.
 */
using System;
using System.Collections.Generic;


namespace calravia.ixnonix.DataStructure
{
    public class SRow<T>
    {
        int height;

        List<SCol<T>> cols;
        public int ColsCount { get { return cols.Count; } }
        public int Height { get { return height; } set { height = value; } }
        /// <summary>
        /// Computed on every read as the sum of the cell widths, so cells of width 2 and 3 give 5,
        /// and an empty row gives 0.
        /// </summary>
        public int Width
        {
            get
            {
                int result = 0;
                foreach (SCol<T> col in cols)
                    result += col.Width;
                return result;
            }
        }

        public List<SCol<T>> Cols { get { return cols; } }
        /// <summary>
        /// Reading an out-of-range index returns null, but writing one throws from the List, so the
        /// setter can never append a new cell.
        /// </summary>
        public SCol<T> this[int index]
        {
            get
            {
                if (index >= 0 && index < cols.Count)
                    return cols[index] as SCol<T>;
                else
                    return null;
            }
            set
            {
                cols[index] = value;
            }
        }

        public SRow()
        {
            height = 0;
            cols = new List<SCol<T>>();
        }

        public SRow(int height)
        {
            this.height = height;
            cols = new List<SCol<T>>();
        }

        public void AddCol(SCol<T> col)
        {
            cols.Add(col);
        }
        /// <summary>
        /// Appends a cell with a default element and width 0 and returns it so the caller can fill
        /// it in.
        /// </summary>
        public SCol<T> AddCol()
        {
            SCol<T> newCol = new SCol<T>();
            cols.Add(newCol);
            return newCol;
        }
    }

}
