/*
 * Shows a modal dialog for editing one scheduling profile: a name plus a daily program of time and
 * scenario rows bound to a grid. The constructor keeps a copy of the passed profile, and all edits
 * then go straight into the caller's object through the text box handler and the grid binding.
 * Cancel copies the saved values back into that object. OK closes the dialog only after the name,
 * its uniqueness, a non-empty program and distinct times all pass. Each time rows are added, the
 * grid is rebound and formatGrid reapplies the column setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalraVia.Core.Validation;
using calravia.TiPABX.Internationalization;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Parser;
using DevComponents.DotNetBar;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using LogParLocalize = calravia.TiPABX.LogicalParameter.Internationalization.Localize;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    public partial class PluginScenSchedProfile : Office2007Form, LocalizedObj
    {
        /// <summary>
        /// Copy of the profile taken in the constructor; Cancel restores it.
        /// </summary>
        private ProfileDataSource origProfile;
        /// <summary>
        /// The caller's own instance, changed in place while the dialog is open.
        /// </summary>
        private ProfileDataSource currentProfile;
        /// <summary>
        /// All known profiles; read only by ProfileExists to detect a duplicate name.
        /// </summary>
        private List<ProfileDataSource> definedProfiles;
        
        public PluginScenSchedProfile(ProfileDataSource selectedProfile, List<ProfileDataSource> pDefinedProfiles)
        {
            // Must come first, because InitializeTags and Localize use the controls it creates.
            InitializeComponent();
            InitializeTags();
            Localize();

            this.definedProfiles = pDefinedProfiles;
            this.currentProfile = selectedProfile;
            // Taken before Load runs, so it holds the values the profile had before any edit.
            this.origProfile = new ProfileDataSource(this.currentProfile);

            // Runs after InitializeTags, so the Tag strings are already set when the theme is
            // applied.
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
            this.tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
            this.uiGroupBoxProfile.Tag = "standardForm/groupBox";
        }

        public void Localize()
        {
            this.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.caption");
            this.labelProfileName.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.labelProfName");
            this.uiGroupBoxProfile.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.groupBox");
            this.btnAddTime.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.newItem");
            this.btnDelCurrent.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.remSel");
            this.btnDelAll.Text = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.remAll");
            this.uiButtonOK.Text = LogParLocalize.RM.GetString("gen.ok");
            this.uiButtonCancel.Text = LogParLocalize.RM.GetString("gen.annulla");
        }

        #region Form Events

        private void PluginScenSchedProfile_Load(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which writes the same name back into
            // currentProfile.
            this.txtProfileName.Text = this.currentProfile.ProfileName;
            this.formatGrid();
            this.txtProfileName.Focus();
        }

        /// <summary>
        /// Each keystroke updates currentProfile at once, so nothing needs copying on OK, and
        /// Cancel has to undo it.
        /// </summary>
        private void txtProfileName_TextChanged(object sender, EventArgs e)
        {
            this.currentProfile.ProfileName = this.txtProfileName.Text;
        }

        private void gridSchedulazione_UpdatingCell(object sender, UpdatingCellEventArgs e)
        {
            // A time that fails Validator.CheckTime is replaced by the cell's previous value after
            // the error message.
            if (e.Column.Key.Equals("Time") && !Validator.CheckTime(e.Value.ToString()))
            {
                MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.errMsg.invalidTimeFormat"),
                                this.Text,
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
                e.Value = e.InitialValue;
            }
            // An empty scenario choice is reverted with no message.
            if (e.Column.Key.Equals("ScenarioType") && e.Value.ToString().Equals(string.Empty))
            {
                e.Value = e.InitialValue;
            }
        }

        private void btnAddTime_Click(object sender, EventArgs e)
        {
            this.currentProfile.NewTime();
            this.gridSchedulazione.SetDataBinding(this.currentProfile.DailyProgram, string.Empty);
            this.gridSchedulazione.RetrieveStructure();
            this.formatGrid();
            this.gridSchedulazione.Focus();
            // Moves to the appended row; with 3 rows, Count - 1 selects index 2.
            this.gridSchedulazione.Row = this.currentProfile.DailyProgram.Count - 1;
        }

        private void btnDelCurrent_Click(object sender, EventArgs e)
        {
            // Deletion only runs when the grid has rows, and it acts on the rows currently
            // selected.
            GridEXRow[] rows = this.gridSchedulazione.GetRows();
            if (rows != null && rows.Length > 0)
            {
                DialogResult res = MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.qstMsg.delSel"),
                                                   this.Text,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    // Deleting is allowed only for this one call and is switched off straight
                    // after.
                    this.gridSchedulazione.AllowDelete = InheritableBoolean.True;
                    this.gridSchedulazione.Delete();
                    this.gridSchedulazione.AllowDelete = InheritableBoolean.False;
                }
            }
        }

        private void btnDelAll_Click(object sender, EventArgs e)
        {
            GridEXRow[] rows = this.gridSchedulazione.GetRows();
            if (rows != null && rows.Length > 0)
            {
                DialogResult res = MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.qstMsg.delAll"),
                                                   this.Text,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    // Selects every row index before the shared delete call; with 4 rows it adds 0
                    // to 3.
                    for (int i = 0; i < this.gridSchedulazione.GetRows().Length; i++)
                    {
                        this.gridSchedulazione.SelectedItems.Add(i); 
                    }
                    this.gridSchedulazione.AllowDelete = InheritableBoolean.True;
                    this.gridSchedulazione.Delete();
                    this.gridSchedulazione.AllowDelete = InheritableBoolean.False;
                }
            }
        }

        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as missing.
            if (this.txtProfileName.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.errMsg.profNameMissing"),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.txtProfileName.SelectAll();
                return; 
            }

            // ProfileExists needs two or more matches before it rejects, so one profile with this
            // name is tolerated; if the list holds this profile and another with the same name,
            // the count is 2. Matching is exact and case-sensitive.
            if (this.ProfileExists(this.txtProfileName.Text.Trim()))
            {
                MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.errMsg.profileExists"),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.txtProfileName.SelectAll();
                return;
            }

            // An empty program is not accepted. A default row is added and selected so the user
            // can fill it in, and the dialog stays open.
            if (this.currentProfile.DailyProgram.Count <= 0)
            {
                MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.errMsg.defTimeMissing"),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.currentProfile.NewTime();
                this.gridSchedulazione.SetDataBinding(this.currentProfile.DailyProgram, string.Empty);
                this.gridSchedulazione.RetrieveStructure();
                this.formatGrid();
                this.gridSchedulazione.Focus();
                this.gridSchedulazione.Row = 0;
                return;
            }

            // Rejects the program when any time appears more than once.
            if (!this.checkTimes())
            {
                MessageBox.Show(LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.errMsg.moreEqlTimes"),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // Setting DialogResult closes the modal dialog and reports success to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            // Writes the saved values back into the same object the caller holds, so its reference
            // sees the original state again; the dialog returns No, not Cancel.
            this.currentProfile.Copy(this.origProfile);
            this.DialogResult = DialogResult.No;
        }

        #endregion
        #region Format Methods

        private void formatGrid()
        {
            // RetrieveStructure rebuilds the columns from the bound rows, which drops earlier
            // column settings; that is why every rebind is followed by the setup below.
            this.gridSchedulazione.SetDataBinding(this.currentProfile.DailyProgram, string.Empty);
            this.gridSchedulazione.RetrieveStructure();

            // The scenario column becomes a drop-down. Each item stores the code, and its display
            // text comes from XMLConfigManager.
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].EditType = EditType.Combo;
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].HasValueList = true;
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].ValueList.Add(new GridEXValueListItem("00", XMLConfigManager.GetScenarioDescription("00")));
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].ValueList.Add(new GridEXValueListItem("11", XMLConfigManager.GetScenarioDescription("11")));
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].ValueList.Add(new GridEXValueListItem("22", XMLConfigManager.GetScenarioDescription("22")));

            this.gridSchedulazione.RootTable.Columns["Time"].Caption = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.timeCol");
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].Caption = LogParLocalize.RM.GetString("logPar.scenDom.plugin.profile.scenarioCol");

            this.gridSchedulazione.RootTable.Columns["Time"].HeaderAlignment = TextAlignment.Center;
            this.gridSchedulazione.RootTable.Columns["Time"].TextAlignment = TextAlignment.Center;
            this.gridSchedulazione.RootTable.Columns["Time"].Width = 100;
            // Fills the rest of the grid width; at the designer width of 453 this is 453 - 100 - 4
            // = 349.
            this.gridSchedulazione.RootTable.Columns["ScenarioType"].Width = this.gridSchedulazione.Width - 100 - 4;

        }

        #endregion        
        #region Auxiliary Methods

        /// <summary>
        /// Compares every row with the whole list and stops at the first repeated time; an empty
        /// program returns true.
        /// </summary>
        private bool checkTimes()
        {
            foreach (ProfileHourSched sched in this.currentProfile.DailyProgram)
            {
                if (this.GetSameTimes(sched.Time) > 1)
                {
                    return false;
                }
            }

            return true;
        }

        private int GetSameTimes(string time)
        {
            // Counts rows whose Time string equals the given one by ordinal comparison, so times
            // that differ only in format do not match; the row itself counts, so a unique time
            // gives 1.
            return this.currentProfile.DailyProgram.FindAll(delegate(ProfileHourSched p) { return p.Time == time; }).Count;
        }

        private bool ProfileExists(string name)
        {
            // Exact, case-sensitive name comparison over the whole list; a result of true needs at
            // least two matches.
            return this.definedProfiles.FindAll(delegate(ProfileDataSource p) { return p.ProfileName == name; }).Count > 1;
        }

        #endregion
    }
}
