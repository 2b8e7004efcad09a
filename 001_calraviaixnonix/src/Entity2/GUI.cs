/*
 * Registry of GUI objects: every added object goes into a list, and pages, commands and links are
 * also indexed by cid in separate hash tables. Lookups by cid return null for unknown values.
 */
using System.Collections.Generic;

using System.Collections;

using CalraVia.Core;
using CalraVia.Core.Exceptions;

namespace calravia.ixnonix.Entity2
{
    class GUI
    {
        private string swName;
        private string version;
        private List<GUIObject> objects;
        private Hashtable hPage;
        private Hashtable hCommand;
        private Hashtable hLink;
        private int rootPage;
        public int RootPage { get { return rootPage; } set { rootPage = value; } }

        public GUI()
        {
            this.swName = "n.a.";
            this.version = "n.a.";
            this.objects = new List<GUIObject>();
            this.hPage = new Hashtable();
            this.hCommand = new Hashtable();
            this.hLink = new Hashtable();
        }

        public GUI(string swName, string version)
        {
            this.swName = swName;
            this.version = version;
            this.objects = new List<GUIObject>();
            this.hPage = new Hashtable();
            this.hCommand = new Hashtable();
            this.hLink = new Hashtable();
        }

        /// <summary>
        /// Page is tested before Command and Link, and an object of none of these kinds is only
        /// listed. Adding a second object of the same kind with a cid already in use makes
        /// Hashtable.Add throw ArgumentException after the object has been appended to the list.
        /// </summary>
        public void AddObject(GUIObject obj)
        {
            objects.Add(obj);
            if (obj is Page)
                AddPage((Page)obj);
            else if (obj is Command)
                AddCommand((Command)obj);
            else if (obj is Link)
                AddLink((Link)obj);
        }


        /// <summary>
        /// Tries commands first and then links, so a cid present in both returns the command; it
        /// returns null when neither has it.
        /// </summary>
        public Item GetItem(int cid)
        {
            Item item = (Item)GetCommand(cid);
            if (item == null)
                item = (Item)GetLink(cid);

            return item;
        }

		/// <summary>
		/// A Hashtable returns null for a missing key, so an unknown cid yields null rather than an
		/// exception.
		/// </summary>
		public Page GetPage(int cid)
        {
            return (Page)hPage[cid];
        }

        public Command GetCommand(int cid)
        {
            return (Command)hCommand[cid];
        }

        public Link GetLink(int cid)
        {
            return (Link)hLink[cid];
        }

        private void AddPage(Page page)
        {
            hPage.Add(page.Cid, page);
        }

        private void AddCommand(Command cmd)
        {
            hCommand.Add(cmd.Cid, cmd);
        }

        private void AddLink(Link lk)
        {
            hLink.Add(lk.Cid, lk);

        }
    }
}
