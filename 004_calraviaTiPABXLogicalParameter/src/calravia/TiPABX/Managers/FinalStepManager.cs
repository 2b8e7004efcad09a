using System;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.EditControls;

using CalraVia.Core.Exceptions;

using calravia.TiPABX.Utility;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Fills the final step's tab page: the ways on from a finished IXNONIX configuration, to the
    /// logical parameters, to the physical configuration and to the configuration-completed
    /// dialog.
    /// </summary>
    class FinalStepManager
    {
        private TabPage _tabPage;
        private Label lblTitle;
        private UIButton btnLogicalParameters;
        private UIButton btnPhysicalConfig;
        private UIButton btnConfCompleted;

        public FinalStepManager(TabPage tabPage)
        {
            _tabPage = tabPage;

            lblTitle = new Label();
            lblTitle.Location = new Point(20, 20);
            lblTitle.Size = new Size(600, 30);
            lblTitle.Font = new Font("Arial", 14F, FontStyle.Bold);
            lblTitle.ForeColor = Color.FromArgb(255, 102, 34);

            btnConfCompleted = NewButton(70);
            btnConfCompleted.Click += new EventHandler(btnConfCompleted_Click);

            btnLogicalParameters = NewButton(110);
            btnLogicalParameters.Click += new EventHandler(btnLogicalParameters_Click);

            btnPhysicalConfig = NewButton(150);
            btnPhysicalConfig.Click += new EventHandler(btnPhysicalConfig_Click);

            _tabPage.Controls.AddRange(new Control[] { lblTitle, btnConfCompleted, btnLogicalParameters, btnPhysicalConfig });
            Localize();
        }

        private UIButton NewButton(int y)
        {
            UIButton button = new UIButton();
            button.Location = new Point(20, y);
            button.Size = new Size(250, 30);
            return button;
        }

        /// <summary>
        /// Sets the captions in the current language; AppController calls it whenever the final
        /// step is shown.
        /// </summary>
        internal void Localize()
        {
            lblTitle.Text = GenericUtility.RM.GetString("finalStep.title");
            btnConfCompleted.Text = GenericUtility.RM.GetString("finalStep.btnConfCompleted");
            btnLogicalParameters.Text = GenericUtility.RM.GetString("finalStep.btnLogicalParameters");
            btnPhysicalConfig.Text = GenericUtility.RM.GetString("finalStep.btnPhysicalConfig");
        }

        /// <summary>
        /// As MainForm.ManageException: a BTException gives its localized message, any other
        /// exception the generic internal error.
        /// </summary>
        private void ManageException(Exception ex)
        {
            string msg = (ex is BTException) ? ErrorCodesManager.GetErrorMessage(ex as BTException, GenericUtility.RM) : GenericUtility.RM.GetString("internalError");
            MessageBox.Show(msg, GenericUtility.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnConfCompleted_Click(object sender, EventArgs e)
        {
            try
            {
                AppHelper.Controller.ConfCompletedAction(_tabPage.FindForm());
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void btnLogicalParameters_Click(object sender, EventArgs e)
        {
            try
            {
                AppHelper.Controller.Navigate(WizardManager.NavigationTarget.LogicalParameters);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void btnPhysicalConfig_Click(object sender, EventArgs e)
        {
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.PhysicalConfig);
        }
    }
}
