/*
 * Base for pages and items, holding a cid, an id, a type, a display name and description, a
 * toolbox image and a list of attributes looked up by configuration tag.
 */
using System;
using System.Collections.Generic;

using calravia.ixnonix.Entity2.Attributes;
using System.Drawing;

namespace calravia.ixnonix.Entity2
{
    public class GUIObject
    {
        protected int id;
        protected int cid;
        protected ItemType type;
        protected string name;
        protected string desc;
        protected List<Attributes.Attribute> attributes;

        public int Id { get { return id; } }
        public int Cid { get { return cid; } }
        public ItemType Type { get { return type; } }
        public string Name { get { return name; } set { name = value; } }
        public string Description { get { return desc; } set { desc = value; } }
        public List<Attributes.Attribute> Attributes { get { return attributes; } }

        private Image _toolboxImage;
        internal Image ToolboxlImage
        {
            get
            {
                return _toolboxImage;
            }
            set
            {
                _toolboxImage = value;
            }
        }

        /// <summary>
        /// With this constructor, name, description and toolbox image stay null, and only the
        /// attribute list is created.
        /// </summary>
        public GUIObject(int cid, int id, ItemType type)
        {
            this.cid = cid;
            this.id = id;
            this.type = type;
            this.attributes = new List<Attributes.Attribute>();
        }

        public GUIObject(int cid, int id, ItemType type, string name, string descr, Image toolboxImg)
        {
            this.cid = cid;
            this.id = id;
            this.type = type;
            this.name = name;
            this.desc = descr;
            this._toolboxImage = toolboxImg;
            this.attributes = new List<Attributes.Attribute>();
        }

        public void AddAttribute(Attributes.Attribute attr)
        {
            attributes.Add(attr);
        }

        /// <summary>
        /// A linear search that returns the first attribute whose ConfTag equals name, using an
        /// ordinal, case-sensitive comparison, or null when none matches. AddAttribute allows
        /// duplicate tags, but only the first of them is ever found.
        /// </summary>
        internal calravia.ixnonix.Entity2.Attributes.Attribute GetAttribute(string name)
        {
            foreach (calravia.ixnonix.Entity2.Attributes.Attribute attr in this.attributes)
                if (attr.ConfTag == name)
                    return attr;
            return null;
        }
    }
}
