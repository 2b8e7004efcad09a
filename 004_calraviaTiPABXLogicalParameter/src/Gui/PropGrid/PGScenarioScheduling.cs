using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the scenario scheduling; its button opens the weekly schedule editor.
    /// </summary>
    class PGScenarioScheduling : BTPropertyGrid
    {
        private ScenarioScheduling scenarioScheduling;

        public PGScenarioScheduling(string key, ScenarioScheduling s)
            : base(key)
        {
            this.scenarioScheduling = s;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGScenarioSchedulingBuilder.Build(this, scenarioScheduling);
        }

        /// <summary>
        /// The editor writes into the model only when its Scheduling is read, so Cancel leaves the
        /// model as it was.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            using (PluginScenarioScheduling p = new PluginScenarioScheduling())
            {
                p.Scheduling = scenarioScheduling;
                if (p.ShowDialog() == DialogResult.OK)
                {
                    scenarioScheduling = p.Scheduling;
                    SetModified();
                }
            }
            base.OnPropertyButtonClicked(e);
        }
    }
}
