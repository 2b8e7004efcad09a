using System.Collections.Generic;
using System.Windows.Forms;

namespace calravia.TiPABX.LogicalParameter.Service
{
    /// <summary>
    /// The logical-parameter editor as one control: the section tree on the left and the grid of
    /// the selected node on the right, both filled by UISynchronize from the configuration files.
    /// </summary>
    public partial class LogicalParameterScenariComponent : UserControl
    {
        private UISynchronize uiSync;

        public event LogParStepChangedEventHandler LogParStepChanged;
        public event ProjectModifiedEventHandler ProjectModified;

        /// <summary>
        /// Nothing is read until Initialize, so a caller can subscribe to LogParStepChanged first
        /// and see the first wizard step.
        /// </summary>
        public LogicalParameterScenariComponent(string xmlConf, string xmlEmergencyNumbers, string xmlWavMessages)
        {
            InitializeComponent();
            this.uiSync = new UISynchronize(xmlConf, xmlEmergencyNumbers, xmlWavMessages, this.pnlTree, this.pnlGrid, this.imageList);
            this.uiSync.LogParStepChanged += new LogParStepChangedEventHandler(uiSync_LogParStepChanged);
            this.uiSync.ProjectModified += new ProjectModifiedEventHandler(uiSync_ProjectModified);
        }

        /// <summary>
        /// Loads the files, builds the tree and the grids and localizes them. In wizard mode the
        /// tree shows only the section of nodeKey.
        /// </summary>
        public void Initialize(string nodeKey)
        {
            this.uiSync.Initialize(nodeKey);
            this.uiSync.Localize();
        }

        /// <summary>
        /// The tree is localized from its root, which in wizard mode holds only the step shown, so
        /// each new step is localized once it is in place.
        /// </summary>
        public void Navigate(NavigationDirection direction)
        {
            this.uiSync.Navigate(direction);
            this.uiSync.Localize();
        }

        public void SelectNode(string nodeKey)
        {
            this.uiSync.SelectNode(nodeKey);
        }

        public void Save()
        {
            this.uiSync.Save();
        }

        public bool IsProjectValid(out List<string> projectErrors, out List<string> projectWarnings)
        {
            return this.uiSync.IsProjectValid(out projectErrors, out projectWarnings);
        }

        private void uiSync_LogParStepChanged(LogParWizardStep currentStep)
        {
            if (this.LogParStepChanged != null)
                this.LogParStepChanged(currentStep);
        }

        private void uiSync_ProjectModified()
        {
            if (this.ProjectModified != null)
                this.ProjectModified();
        }
    }
}
