/*
 * Provides a single, lazily created instance of an OutputManager implementation. As shown, its
 * ConvertProject method accepts a project and does nothing with it.
 */
using System;
using System.Windows.Forms;


using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

namespace calravia.ixnonix.DataAccessLayer
{
    internal class XMLOutputManager : OutputManager
    {

        private static XMLOutputManager instance = null;
        private static readonly object objLock = new Object();

        public static XMLOutputManager Instance
        {
            get
            {
                // Every read of Instance takes the lock, so concurrent first calls still create
                // only one object, and the private constructor stops other code from making more.
                lock (objLock)
                {
                    if (instance == null)
                    {
                        instance = new XMLOutputManager();
                    }
                    return instance;
                }
            }
        }

        private XMLOutputManager()
        {

        }

        public void ConvertProject(Entity2.Project.Project prj)
        {

        }
    }
}
