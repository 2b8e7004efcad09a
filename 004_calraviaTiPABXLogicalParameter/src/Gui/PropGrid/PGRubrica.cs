using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the address book; its button opens the address-book editor.
    /// </summary>
    class PGRubrica : BTPropertyGrid
    {
        private Rubrica rubrica;

        public PGRubrica(string key, Rubrica r)
            : base(key)
        {
            this.rubrica = r;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGRubricaBuilder.Build(this, rubrica);
        }

        /// <summary>
        /// The editor works on a copy and writes it into the model only when its Rubrica is read,
        /// so Cancel leaves the model as it was.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            using (PluginRubrica p = new PluginRubrica())
            {
                p.Rubrica = rubrica;
                if (p.ShowDialog() == DialogResult.OK)
                {
                    rubrica = p.Rubrica;
                    SetModified();
                }
            }
            base.OnPropertyButtonClicked(e);
        }
    }
}
