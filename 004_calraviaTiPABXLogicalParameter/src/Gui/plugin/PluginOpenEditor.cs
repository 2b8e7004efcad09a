using System;
using System.Windows.Forms;
using calravia.TiPABX.Internationalization;
using DevComponents.DotNetBar;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// Hand entry of one OPEN bus command (e.g. "*1*11*21##") for PluginOpenBlocks.
    /// </summary>
    public partial class PluginOpenEditor : Office2007Form, LocalizedObj
    {
        public PluginOpenEditor()
        {
            InitializeComponent();
            InitializeTags();
            Localize();
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// The command typed, without surrounding blanks.
        /// </summary>
        public string OpenAddress
        {
            get { return txtOpen.Text.Trim(); }
            set { txtOpen.Text = value; }
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
            tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
        }

        public void Localize()
        {
            this.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnEdit.caption");
            this.labelOpen.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnEdit.lblOpen");
            this.uiButtonOK.Text = Internationalization.Localize.RM.GetString("gen.ok");
            this.uiButtonCancel.Text = Internationalization.Localize.RM.GetString("gen.annulla");
        }

        /// <summary>
        /// OK is available only once a command is typed.
        /// </summary>
        private void txtOpen_TextChanged(object sender, EventArgs e)
        {
            uiButtonOK.Enabled = !OpenAddress.Equals(string.Empty);
        }

        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
