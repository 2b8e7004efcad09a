using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using calravia.ixnonix;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Hosts the IXNONIX page designer in the wizard's IXNONIX tab page: opens the project of the
    /// system folder in it, saves its gui section into conf.xml and reads values of its items.
    /// </summary>
    class IXNONIXManager
    {
        /// <summary>
        /// Cid of the sound-source item; its "music" property is the courtesy music to send
        /// </summary>
        private const int SoundSourceCid = 110;
        private const string CourtesyMusicTag = "music";

        private IXNONIX _ixnonix;

        /// <summary>
        /// Raised for every change the user makes in the designer
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        public IXNONIXManager(TabPage tabPage)
        {
            _ixnonix = new IXNONIX();
            _ixnonix.Dock = DockStyle.Fill;
            _ixnonix.ProjectModified += new ProjectModifiedEventHandler(_ixnonix_ProjectModified);
            tabPage.Controls.Add(_ixnonix);
        }

        /// <summary>
        /// The designer control shown in the tab page
        /// </summary>
        public IXNONIX IXNONIXControl
        {
            get { return _ixnonix; }
        }

        /// <summary>
        /// The project file whose gui section the designer edits
        /// </summary>
        public string ConfFileName
        {
            get { return Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), AppAttributes.XmlName); }
        }

        public bool IsProjectLoaded
        {
            get { return _ixnonix.IsProjectLoaded; }
        }

        /// <summary>
        /// Shows the project of the system folder; the designer is started on the system folder
        /// (gui.xml, navigation.xml, ixnonix.config.xml) the first time.
        /// </summary>
        /// <param name="goToLastPage">true: the last page is shown instead of the first</param>
        public void OpenProject(bool goToLastPage)
        {
            if (!_ixnonix.IsInitialized)
            {
                _ixnonix.Init(AppFolderManager.GetFolder(FolderType.systemFolder),
                    Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), "ixnonix"),
                    AppFolderManager.GetFolder(FolderType.nationFolders),
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppAttributes.SkinName),
                    GenericUtility.Lang,
                    GenericUtility.TextID,
                    GenericUtility.ThemeParser,
                    -1,
                    true);
            }
            _ixnonix.OpenProject(goToLastPage);
        }

        /// <summary>
        /// Closes the designer, so that the next OpenProject reads the GUI files again
        /// </summary>
        public void CloseProject()
        {
            _ixnonix.UnInit();
        }

        /// <summary>
        /// Writes the gui section of the project into conf.xml
        /// </summary>
        public void SaveConf()
        {
            if (_ixnonix.IsProjectLoaded)
                _ixnonix.SaveConf();
        }

        /// <summary>
        /// Checks every page; one message for each page that is not valid
        /// </summary>
        public List<string> CheckProject()
        {
            return _ixnonix.CheckAllProjectBeforeSave();
        }

        /// <summary>
        /// Number of the courtesy music chosen in the project's sound-source item, 0 when there is
        /// no such item
        /// </summary>
        public int GetCourtesyMusic()
        {
            string value = null;
            if (_ixnonix.IsProjectLoaded)
            {
                value = _ixnonix.GetItemPropertyValue(SoundSourceCid, CourtesyMusicTag);
            }
            else if (File.Exists(ConfFileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfFileName);
                XmlNode node = doc.SelectSingleNode(String.Format("/configuratore/gui/page/item[cid={0}]/{1}", SoundSourceCid, CourtesyMusicTag));
                if (node != null)
                    value = node.InnerText;
            }

            int music;
            if (value == null || !int.TryParse(value, out music))
                return 0;
            return music;
        }

        private void _ixnonix_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            if (ProjectModified != null)
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
        }
    }
}
