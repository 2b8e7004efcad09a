/*
 * Checks the current project as the dialog is built, shows whether it is valid and lists any
 * invalid rules and logical parameters in a read-only box. The action buttons hand their work to
 * Utility.AppHelper.Controller, and each routes any exception to ManageException, so a failed
 * action shows a message box instead of closing the dialog. The constructor creates the controls
 * before the localization and validity check write to them, then sets the form tag and applies the
 * theme.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Converters.VelmeVex;

using calravia.TiPABX.Managers;

namespace calravia.TiPABX
{
    public partial class FormConfCompleted : DevComponents.DotNetBar.Office2007Form
    {
        #region Init
        public FormConfCompleted()
        {
            InitializeComponent();
            Localize();

            // Runs once per form instance; the result is not refreshed while the dialog stays
            // open.
            CheckProjectValidity();
            InitializeTags();
            GenericUtility.ThemeParser.ApplyTheme(this);
        }
        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
        }
        #endregion

        #region Action-Method
        /// <summary>
        /// Effettua lo scaricamento e l'aggiornamento del firmware
        /// </summary>
        private void btnFirmwareUpd_Click(object sender, EventArgs e)
        {
            // Every action handler uses this same try/catch shape, so errors from the controller
            // surface as a dialog message rather than escaping the click event.
            try
            {
                Utility.AppHelper.Controller.UpdateFirmwareAction(this, false);
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Effettua lo scaricamento della configurazione
        /// </summary>
        private void btnDownloadConf_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.AppHelper.Controller.DownloadExtraAndConfAction(this, true);
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Effettua lo scaricamento delle nazioni
        /// </summary>
        private void btnDownloadNat_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.AppHelper.Controller.DownloadNationAction(true);
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Effettua lo scaricamento degli schemi
        /// </summary>
        private void btnDownloadSch_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.AppHelper.Controller.DownloadSchemaAction(true);
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// The designer turns off the control box, so this button is the form's own way to close.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Private Method
        private void Localize()
        {
            // The designer texts with a leading "$" are only placeholders; each is replaced here
            // from the resource manager. lblValidResMsg is left to CheckProjectValidity, which
            // picks the valid or invalid text.
            this.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.caption");

            grbConfVal.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.grbConfVal");
            lblInvalidMsg.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.invalidParamMsg");

            btnFirmwareUpd.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.btnFirmwareUpd");
            btnDownloadConf.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.btnDownloadConf");
            btnDownloadNat.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.btnDownloadNat");
            btnDownloadSch.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.btnDownloadSch");
            btnClose.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.btnClose");
        }
        private void ManageException(Exception ex)
        {
            // Only BTException carries a code that ErrorCodesManager turns into a specific
            // message; any other exception gets the generic internal error text. Both use the same
            // "error" caption.
            if(ex is BTException)
            {
                MessageBox.Show(ErrorCodesManager.GetErrorMessage(ex as BTException,GenericUtility.RM), GenericUtility.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                 MessageBox.Show(GenericUtility.RM.GetString("internalError"), GenericUtility.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void CheckProjectValidity()
        {
            List<string> invalidRule;
            List<string> invalidLP;

            // Fills both lists through out parameters; the rest of the method relies on them being
            // set.
            Utility.AppHelper.LPScenariManager.IsProjectValid(this,out invalidRule, out invalidLP);

            if(invalidRule.Count > 0 || invalidLP.Count > 0)
            {
                // Rules come first, then logical parameter names, each followed by a blank line.
                // For example, two rules and one name give six lines: rule, blank, rule, blank,
                // name, blank.
                System.Text.StringBuilder builder = new System.Text.StringBuilder();

                if((invalidRule != null && invalidRule.Count > 0) || (invalidLP != null && invalidLP.Count > 0))
                {
                    foreach (string rule in invalidRule)
                    {
                        builder.AppendLine(rule);
                        builder.AppendLine();
                    }

                    foreach (string lpName in invalidLP)
                    {
                        builder.AppendLine(lpName);
                        builder.AppendLine();
                    }
                }

                txtErrMsg.Text = builder.ToString();

                lblValidResMsg.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.invalidConfMsg");
                
                // The list label and text box are shown only when there is something to list, and
                // hidden in the valid branch.
                lblInvalidMsg.Visible = true;
                txtErrMsg.Visible = true;

                // An invalid project disables the configuration download; the other action buttons
                // keep their designer state.
                btnDownloadConf.Enabled = false;
            }
            else
            {
                lblValidResMsg.Text = GenericUtility.RM.GetString("tipabx.formConfCompleted.validConfMsg");
                
                lblInvalidMsg.Visible = false;
                txtErrMsg.Visible = false;

                // Set explicitly in both branches, so the button state always matches the outcome
                // of this check.
                btnDownloadConf.Enabled = true;
            }
        }
        #endregion

    }
}
