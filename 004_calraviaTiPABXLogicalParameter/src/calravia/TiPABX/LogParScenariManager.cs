using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CalraVia.Core.Resources;
using calravia.TiPABX.LogicalParameter.Gui;
using calravia.TiPABX.LogicalParameter.Service;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX
{
    /// <summary>
    /// Owns the logical-parameter editor of the project's conf.xml. The editor is built from the
    /// files each time it is shown, so it always reflects the project that is open; nothing is read
    /// at construction.
    /// </summary>
    public class LogParScenariManager
    {
        private string confFileName;
        private LogicalParameterScenariComponent component;
        private bool modified;

        /// <summary>
        /// Raised when the editor ends with OK after a value was changed.
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        public LogParScenariManager(string confFileName)
        {
            this.confFileName = confFileName;
        }

        public string ConfFileName
        {
            get { return confFileName; }
        }

        /// <summary>
        /// The editor loaded by LoadComponent or ShowEditor, null when none is open.
        /// </summary>
        public LogicalParameterScenariComponent Component
        {
            get { return component; }
        }

        /// <summary>
        /// The emergency numbers of the current nation, beside conf.xml.
        /// </summary>
        public string EmergencyNumbersFileName
        {
            get { return Path.Combine(Path.GetDirectoryName(confFileName), AppAttributes.currPABXNation + "_numbers.xml"); }
        }

        /// <summary>
        /// The voice messages of the current nation's language, in the wav folder beside conf.xml.
        /// </summary>
        public string WavMessagesFileName
        {
            get
            {
                string folder = Path.GetDirectoryName(confFileName);
                return Path.Combine(Path.Combine(folder, "wav"), GenericUtility.GetNationLanguage(folder, AppAttributes.currPABXNation) + "_messages.xml");
            }
        }

        /// <summary>
        /// Builds a new editor on the files, in place of any previous one, without loading them:
        /// Initialize(nodeKey) on the result loads them. A caller that hosts the editor subscribes
        /// to its events before that.
        /// </summary>
        public LogicalParameterScenariComponent CreateComponent()
        {
            CloseComponent();
            Localize.RM = LanguageManager.InitLanguage(GenericUtility.Lang, Localize.TableName);
            Localize.RM.TextID = GenericUtility.TextID;
            component = new LogicalParameterScenariComponent(confFileName, EmergencyNumbersFileName, WavMessagesFileName);
            component.ProjectModified += new ProjectModifiedEventHandler(component_ProjectModified);
            return component;
        }

        /// <summary>
        /// Builds the editor and loads it on the section nodeKey (root, setup, scenari,
        /// scenaroScheduling, addressBook, commands, blocks, nations).
        /// </summary>
        public LogicalParameterScenariComponent LoadComponent(string nodeKey)
        {
            CreateComponent().Initialize(StartKey(nodeKey));
            return component;
        }

        /// <summary>
        /// In wizard mode the tree shows one section per step and root is no step, so the wizard
        /// starts at its first step, setup.
        /// </summary>
        private static string StartKey(string nodeKey)
        {
            if (AppAttributes.visualizationType == VisualizationTypes.Wizard && nodeKey == "root")
                return "setup";
            return nodeKey;
        }

        /// <summary>
        /// Shows the editor on nodeKey in FormLogicalParameters. OK writes the changes to the files;
        /// Cancel drops them. The editor is closed in both cases.
        /// </summary>
        public DialogResult ShowEditor(IWin32Window owner, string nodeKey)
        {
            DialogResult result;
            nodeKey = StartKey(nodeKey);
            using (FormLogicalParameters form = new FormLogicalParameters(nodeKey))
            {
                // The form subscribes to the step event before the first step is raised.
                form.AddComponentToPanel(CreateComponent());
                component.Initialize(nodeKey);
                modified = false;
                result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    SaveConf();
                    if (modified && ProjectModified != null)
                        ProjectModified();
                }
                CloseComponent();
            }
            return result;
        }

        public void SelectNode(string nodeKey)
        {
            if (component != null)
                component.SelectNode(nodeKey);
        }

        /// <summary>
        /// Writes the open editor's values to conf.xml and the nation files. With no editor open
        /// the files already hold every confirmed change.
        /// </summary>
        public void SaveConf()
        {
            if (component != null)
                component.Save();
        }

        /// <summary>
        /// rules gets the errors and lp the warnings of the logical parameters; both lists are
        /// never null. The open editor is checked, otherwise the files.
        /// </summary>
        public bool IsProjectValid(IWin32Window owner, out List<string> rules, out List<string> lp)
        {
            if (component != null)
                return component.IsProjectValid(out rules, out lp);

            try
            {
                return LoadComponent("root").IsProjectValid(out rules, out lp);
            }
            finally
            {
                CloseComponent();
            }
        }

        private void CloseComponent()
        {
            if (component != null)
            {
                LogicalParameterScenariComponent c = component;
                component = null;
                if (c.Parent != null)
                    c.Parent.Controls.Remove(c);
                c.Dispose();
            }
        }

        private void component_ProjectModified()
        {
            modified = true;
        }
    }
}
