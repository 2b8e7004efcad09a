// Stand-in for VisualHint.SmartPropertyGrid's rows (Property, categories, PropertyEnumerator), which can't be had here.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// A row of the grid: a category, a sub-category or a property with a value. Changes made
    /// here show at once in the grid.
    /// </summary>
    public class Property
    {
        private readonly PropertyGrid grid;
        private readonly Property parent;
        private readonly PropertyEnumerator enumerator;
        private readonly List<Property> children = new List<Property>();
        private readonly int id;
        private string displayName;
        private string comment;
        private bool enabled = true;
        private bool expanded = true;
        private bool visible = true;
        private PropertyFeel feel;
        private PropertyValue value;

        internal Property(PropertyGrid grid, Property parent, int id, string displayName, string comment)
        {
            this.grid = grid;
            this.parent = parent;
            this.id = id;
            this.displayName = displayName;
            this.comment = comment;
            enumerator = new PropertyEnumerator(this);
        }

        public int Id
        {
            get { return id; }
        }

        /// <summary>The name of the bound member; null for categories and managed properties.</summary>
        public string Name
        {
            get { return value != null ? value.MemberName : null; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; grid.Invalidate(); }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; grid.Invalidate(); }
        }

        public object Tag { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; grid.RowsChanged(); }
        }

        public bool Selected
        {
            get { return grid.SelectedProperty == this; }
            set
            {
                if (value)
                {
                    grid.SelectProperty(this, false);
                }
                else if (grid.SelectedProperty == this)
                {
                    grid.SelectProperty(null, false);
                }
            }
        }

        /// <summary>Whether the children show; categories start expanded.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; grid.RowsChanged(); }
        }

        /// <summary>The editor used for the value; null means the grid's DefaultFeel.</summary>
        public PropertyFeel Feel
        {
            get { return feel; }
            set { feel = value; grid.RowsChanged(); }
        }

        /// <summary>The value; null for categories.</summary>
        public PropertyValue Value
        {
            get { return value; }
            internal set { this.value = value; }
        }

        /// <summary>The grid's in-place editor while it edits this property, else null.</summary>
        public Control InPlaceCtrlInAction
        {
            get { return Selected ? grid.InPlaceControl : null; }
        }

        /// <summary>The rectangle of the +/- sign of this row drawn in itemRect.</summary>
        public Rectangle GetSignRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int column = grid.IndentWidth;
            return new Rectangle(itemRect.X + Depth * column + (column - 9) / 2,
                itemRect.Y + (itemRect.Height - 9) / 2, 9, 9);
        }

        internal PropertyGrid Grid
        {
            get { return grid; }
        }

        internal Property Parent
        {
            get { return parent; }
        }

        internal List<Property> Children
        {
            get { return children; }
        }

        internal PropertyEnumerator Enumerator
        {
            get { return enumerator; }
        }

        internal bool Visible
        {
            get { return visible; }
            set { visible = value; grid.RowsChanged(); }
        }

        internal int Depth
        {
            get { return parent == null ? 0 : parent.Depth + 1; }
        }
    }

    /// <summary>A top-level category.</summary>
    public class RootCategory : Property
    {
        internal RootCategory(PropertyGrid grid, int id, string displayName)
            : base(grid, null, id, displayName, null)
        {
        }
    }

    /// <summary>A category under another row.</summary>
    public class SubCategory : Property
    {
        internal SubCategory(PropertyGrid grid, Property parent, int id, string displayName)
            : base(grid, parent, id, displayName, null)
        {
        }
    }

    /// <summary>Points at a row of the grid; the grid hands out one per row.</summary>
    public class PropertyEnumerator
    {
        private readonly Property property;

        internal PropertyEnumerator(Property property)
        {
            this.property = property;
        }

        public Property Property
        {
            get { return property; }
        }
    }
}
