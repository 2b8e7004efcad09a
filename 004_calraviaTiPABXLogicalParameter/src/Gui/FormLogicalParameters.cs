/*
 * Hosts a wizard component in a fixed dialog and drives its navigation from the Back and Next
 * buttons at the bottom. The constructor builds the controls, sets theme tags, stores the node
 * key, localizes the texts and applies the theme. The caller must then pass the component through
 * AddComponentToPanel, because the Back and Next handlers call straight into it. The component
 * reports each step change through an event that switches the two buttons on or off, while OK and
 * Cancel only set DialogResult.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using calravia.TiPABX.Utility;
using calravia.TiPABX.LogicalParameter.Service;

namespace calravia.TiPABX.LogicalParameter.Gui
{
    public partial class FormLogicalParameters : DevComponents.DotNetBar.Office2007Form
    {
        LogicalParameterScenariComponent logParScenariComponent;
        string selectedNodeOnLoad = string.Empty;
        public FormLogicalParameters(string nodeKey)
        {
            InitializeComponent();
            InitializeTags();
            selectedNodeOnLoad = nodeKey;
            // Localize runs after InitializeComponent so the resource strings replace the
            // designer's placeholder texts that start with "$".
            Localize();
            GenericUtility.ThemeParser.ApplyTheme(this);
        }
        private void InitializeTags()
        {
            this.Tag                 = "standardForm/mainOffice2007Form";
            tableLPControllo.Tag    = "plugInForm/tableLayoutPanel";
        }
        public void AddComponentToPanel(Control control)
        {
            // The cast throws if the control is not a LogicalParameterScenariComponent, so only
            // that component type can be hosted here.
            logParScenariComponent = (LogicalParameterScenariComponent)control;
            logParScenariComponent.LogParStepChanged += new LogParStepChangedEventHandler(logParScenariComponent_LogParStepChanged);
            pnlLogPar.Controls.Add(control);
        }

        void logParScenariComponent_LogParStepChanged(LogParWizardStep currentStep)
        {
            // Setup is treated as the first step, so only Next is enabled, and Nazioni as the
            // last, so only Back is enabled; every other step enables both.
            switch (currentStep)
            {
                case LogParWizardStep.Setup:
                    uiButtonPrev.Enabled = false;
                    uiButtonNext.Enabled = true;
                    break;
                case LogParWizardStep.Nazioni:
                    uiButtonPrev.Enabled = true;
                    uiButtonNext.Enabled = false;
                    break;
                default:
                    uiButtonPrev.Enabled = true;
                    uiButtonNext.Enabled = true;
                    break;
            }
        }
        #region EVENT HANDLERS
        private void FormLogicalParameters_Load(object sender, EventArgs e)
        {
            // In Configuration mode, Back and Next are hidden and only OK and Cancel stay visible.
            if(AppAttributes.visualizationType == VisualizationTypes.Configuration)
            {
                uiButtonPrev.Visible = false;
                uiButtonNext.Visible = false;
            }
            // Selection waits until Load rather than the constructor and uses the key given by the
            // caller.
            AppHelper.LPScenariManager.SelectNode(this.selectedNodeOnLoad);
        }
        private void uiButtonPrev_Click(object sender, EventArgs e)
        {
            logParScenariComponent.Navigate(NavigationDirection.Back);
        }
        private void uiButtonNext_Click(object sender, EventArgs e)
        {
            logParScenariComponent.Navigate(NavigationDirection.Forward);
        }
        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // this value to the caller.
            this.DialogResult = DialogResult.OK;
        }
        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        private void Localize()
        {
            this.Text = GenericUtility.RM.GetString("logiclPar.scenDom.frmLogPar.caption");
            this.uiButtonOK.Text = GenericUtility.RM.GetString("gen.ok");
            this.uiButtonCancel.Text = GenericUtility.RM.GetString("gen.annulla");
            this.uiButtonPrev.Text = GenericUtility.RM.GetString("lblPreviousStep");
            this.uiButtonNext.Text = GenericUtility.RM.GetString("lblNextStep");
        }
    }
    /// <summary>
    /// Gives each node kind a name for a consecutive integer index from 0 to 24.
    /// </summary>
    class ImageIndex
    {
        public static int TiPABX                    = 0;
        public static int Setup                     = 1;
        public static int ParametriGenerali         = 2;
        public static int Orologio                  = 3;
        public static int ConnessioniDiRete         = 4;
        public static int Ethernet                  = 5;
        public static int Sicurezza                 = 6;
        public static int Autenticazione            = 7;
        public static int AbilitazioneIndirizziIP   = 8;
        public static int AccessoRemoto             = 9;
        public static int BlocchiOpen               = 10;
        public static int Dispositivo               = 11;
        public static int Scenario                  = 12;
        public static int ListaDerivati             = 13;
        public static int Derivato                  = 14;
        public static int ListaLinee                = 15;
        public static int LineaUrbana               = 16;
        public static int SchedScenari              = 17;
        public static int Rubrica                   = 18;
        public static int ComandiTelefonici         = 19;
        public static int PostiInterni              = 20;
        public static int BlocchiTelefonici         = 21;
        public static int Prefissi                  = 22;
        public static int Gestori                   = 23;
        public static int LinguaENazioni            = 24;
    }
}
