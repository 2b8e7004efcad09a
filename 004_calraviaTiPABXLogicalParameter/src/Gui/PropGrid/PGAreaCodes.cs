using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the blocked area codes: a summary row whose button opens the area-codes editor.
    /// </summary>
    class PGAreaCodes : BTPropertyGrid
    {
        private AreaCodes areaCodes;

        public PGAreaCodes(string key, AreaCodes a)
            : base(key)
        {
            this.areaCodes = a;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGAreaCodesBuilder.Build(this, areaCodes);
        }

        /// <summary>
        /// The editor writes the lists into the model only when its AreaCodes is read, so Cancel
        /// leaves them as they were. The blocks are in use (presenza) when a code is set.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            using (PluginAreaCodes p = new PluginAreaCodes())
            {
                p.AreaCodes = areaCodes;
                if (p.ShowDialog() == DialogResult.OK)
                {
                    areaCodes = p.AreaCodes;
                    areaCodes.Presence = areaCodes.AreaCodesCount() > 0 ? 1 : 0;
                    e.PropertyEnum.Property.Value.SetValue(areaCodes.Presence == 0 ? Internationalization.Localize.RM.GetString(BlocksDescriptor.AreaCodes_NoAreaCodes) : areaCodes.AreaCodesCount() + " " + Internationalization.Localize.RM.GetString(BlocksDescriptor.AreaCodes_AreaCodesConfigured));
                    SetModified();
                }
            }
            base.OnPropertyButtonClicked(e);
        }
    }
}
