/*
 * Shows a weekly grid that assigns one scenario profile to each weekday, and converts it to and
 * from a ScenarioScheduling model. The caller sets Scheduling before the form loads; Load turns
 * the model into two working lists, profilesDS (every profile with its timed actions) and
 * weekSchedDS (one grid row per profile with seven day flags), and binds the grid to the latter.
 * The add, edit and delete buttons change those lists, and the cell handler keeps each day claimed
 * by at most one row. Reading Scheduling writes the lists back into the same model object, so
 * reads after OK return the edited schedule.
 */
#region Using

using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Janus.Windows.GridEX;
using calravia.TiPABX.LogicalParameter.Model;

#endregion

using calravia.TiPABX.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    public partial class PluginScenarioScheduling : DevComponents.DotNetBar.Office2007Form, LocalizedObj
    {
        /// <summary>
        /// The model passed in through Scheduling; it is edited in place when the property is read,
        /// not copied.
        /// </summary>
        private ScenarioScheduling schedScen = null;
        /// <summary>
        /// Holds the grid rows, one DaySchedDataSource per profile; rebuilt by fromModelToGrid and
        /// replaced by btnDelAll_Click.
        /// </summary>
        private WeekSchedDataSource weekSchedDS = null;
        /// <summary>
        /// All profiles known to the form, including ones whose row was deleted; fromGridToModel
        /// skips those without a row in weekSchedDS.
        /// </summary>
        private List<ProfileDataSource> profilesDS = null;
        #region Constructors

        /// <summary>
        /// Costruttore.
        /// </summary>
        public PluginScenarioScheduling()
        {
            InitializeComponent();

            // Tags are assigned and strings localized before ApplyTheme is called.
            InitializeTags();
            Localize();

            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
            tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
            uiGroupBoxWeekLySched.Tag = "standardForm/groupBox";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Restituisce la schedulazione degli scenari definita.
        /// </summary>
        public ScenarioScheduling Scheduling
        {
            // Each read rebuilds schedScen.Profiles and rewrites schedScen.Week from the grid
            // lists, so it must come after Load has built them.
            get 
            {
                fromGridToModel();
                return this.schedScen;
            }
            set
            {
                // Must be set before the form loads: fromModelToGrid iterates schedScen.Profiles,
                // which throws NullReferenceException if this is null.
                this.schedScen = value;
            }
        }
        #endregion

        #region Methods
        #region Localize
        /// <summary>
        /// Localizza tutte le stringhe del form
        /// </summary>
        public void Localize()
        {
            this.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.caption");
            uiGroupBoxWeekLySched.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.groupBox");
            btnAddProfile.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.newItem");
            btnUpdProfile.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.updItem");
            btnDelCurrent.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.remSel");
            btnDelAll.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.remAll");

            uiButtonOK.Text = Internationalization.Localize.RM.GetString("gen.ok");
            uiButtonCancel.Text = Internationalization.Localize.RM.GetString("gen.annulla");
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the working lists from the model, then binds and formats the grid; the grid has
        /// no data before this runs.
        /// </summary>
        private void PluginScenarioScheduling_Load(object sender, EventArgs e)
        {
            fromModelToGrid();
            formatGrid();
        }

        /// <summary>
        /// Keeps a weekday exclusive to one profile: when a day box is checked, the same column is
        /// cleared in every other row. For example, if row A has Monday checked and the user checks
        /// Monday on row B, A's Monday becomes false.
        /// </summary>
        private void gridSchedulazione_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            if ((e.Column.Key.Equals("ActiveOnMonday"))
                || (e.Column.Key.Equals("ActiveOnTuesday"))
                || (e.Column.Key.Equals("ActiveOnWednesday"))
                || (e.Column.Key.Equals("ActiveOnThursday"))
                || (e.Column.Key.Equals("ActiveOnFriday"))
                || (e.Column.Key.Equals("ActiveOnSaturday"))
                || (e.Column.Key.Equals("ActiveOnSunday")))
            {
                // Only a change to true triggers the clearing; unchecking a day leaves other rows
                // alone, so a day can end up with no profile.
                if (Convert.ToBoolean(gridSchedulazione.GetValue(e.Column)))
                {
                    // The handler detaches itself while it writes cells, so the writes below do
                    // not re-enter it; it is reattached after Refresh.
                    gridSchedulazione.CellValueChanged -= new ColumnActionEventHandler(gridSchedulazione_CellValueChanged);

                    GridEXRow changedRow = gridSchedulazione.GetRow();

                    foreach (GridEXRow currRow in gridSchedulazione.GetRows())
                    {
                        // Rows are matched by their bound DataRow object, which identifies the
                        // edited row regardless of sort order.
                        if(!ReferenceEquals(currRow.DataRow, changedRow.DataRow))
                        {
                            currRow.BeginEdit();
                            currRow.Cells[e.Column].Value = false;
                            currRow.EndEdit();
                        }
                    }
                    gridSchedulazione.Refresh();
                    gridSchedulazione.CellValueChanged += new ColumnActionEventHandler(gridSchedulazione_CellValueChanged);
                }
            }
        }

        /// <summary>
        /// Adds a profile through the profile dialog and, on OK, a matching unchecked grid row.
        /// </summary>
        private void btnAddProfile_Click(object sender, EventArgs e)
        {
            ProfileDataSource newDS = new ProfileDataSource();
            // The new id is one more than the largest existing id, so it cannot collide with a
            // profile in profilesDS.
            newDS.ProfileId = newProfileId();
            
            // Added before the dialog opens so the dialog receives a list that already contains
            // it; it is taken out again if the dialog is not confirmed.
            profilesDS.Add(newDS);
            
            PluginScenSchedProfile dlg = new PluginScenSchedProfile(newDS, profilesDS);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DaySchedDataSource newDaySched = new DaySchedDataSource();
                // The new row starts with all seven day flags at their defaults and takes the id
                // and name set in the dialog.
                newDaySched.ProfileId = newDS.ProfileId;
                newDaySched.ProfileName = newDS.ProfileName;
                weekSchedDS.WeekSchedule.Add(newDaySched);
                
                gridSchedulazione.SetDataBinding(weekSchedDS.WeekSchedule, string.Empty);
                gridSchedulazione.RetrieveStructure();
                formatGrid();
            }
            else
                profilesDS.Remove(newDS);
        }

        /// <summary>
        /// Edits the profile behind the current grid row; the dialog changes profDS in place, and
        /// only its name is copied back to the row on OK.
        /// </summary>
        private void btnUpdProfile_Click(object sender, EventArgs e)
        {
            GridEXRow row = gridSchedulazione.GetRow();
            if (row != null)
            {
                // The row's DataRow is the bound DaySchedDataSource, whose ProfileId links it to
                // its entry in profilesDS.
                DaySchedDataSource daySchedDS = (DaySchedDataSource)row.DataRow;
                ProfileDataSource profDS = FindProfile(daySchedDS.ProfileId);
                
                PluginScenSchedProfile dlg = new PluginScenSchedProfile(profDS, profilesDS);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    daySchedDS.ProfileName = profDS.ProfileName;
                    gridSchedulazione.Refresh();
                }
            }
        }

        /// <summary>
        /// Removes the current grid row after confirmation; the profile stays in profilesDS but is
        /// dropped from the model by fromGridToModel because it no longer has a row.
        /// </summary>
        private void btnDelCurrent_Click(object sender, EventArgs e)
        {
            GridEXRow[] rows = gridSchedulazione.GetRows();
            if ((rows != null) && (rows.Length > 0))
            {
                DialogResult res = MessageBox.Show(
                    Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.qstMsg.delSel"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (res == DialogResult.Yes)
                {
                    // Deletion is enabled only around this call, so users cannot delete rows from
                    // the grid by other means.
                    gridSchedulazione.AllowDelete = InheritableBoolean.True;
                    gridSchedulazione.Delete();
                    gridSchedulazione.AllowDelete = InheritableBoolean.False;
                }
            }
        }

        /// <summary>
        /// After confirmation, replaces both working lists with empty ones and rebinds the grid,
        /// leaving no profiles and no day assignments.
        /// </summary>
        private void btnDelAll_Click(object sender, EventArgs e)
        {
            GridEXRow[] rows = gridSchedulazione.GetRows();
            if ((rows != null) && (rows.Length > 0))
            {
                DialogResult res = MessageBox.Show(
                    Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.qstMsg.delAll"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (res == DialogResult.Yes)
                {
                    gridSchedulazione.ClearStructure();
                    weekSchedDS.WeekSchedule = new List<DaySchedDataSource>();
                    profilesDS = new List<ProfileDataSource>();
                    gridSchedulazione.SetDataBinding(weekSchedDS.WeekSchedule, string.Empty);
                    gridSchedulazione.RetrieveStructure();
                    formatGrid();
                }
            }
        }

        /// <summary>
        /// The dialog closes with OK only when every weekday is assigned to some profile; otherwise
        /// an error is shown and the form stays open.
        /// </summary>
        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            if (!checkWeekScheduling())
            {
                MessageBox.Show(
                   Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.errMsg.notAllDaySched"),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancelling returns DialogResult.No, not Cancel, so callers must test for OK rather
            // than for Cancel.
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Rebinds the grid to weekSchedDS.WeekSchedule and reapplies column settings, which
        /// RetrieveStructure resets; callers that replace the list call this afterwards.
        /// </summary>
        private void formatGrid()
        {
            gridSchedulazione.SetDataBinding(weekSchedDS.WeekSchedule, string.Empty);
            gridSchedulazione.RetrieveStructure();
            
            // The profile name is read-only in the grid; it changes only through the profile
            // dialog.
            gridSchedulazione.RootTable.Columns["ProfileName"].EditType = EditType.NoEdit;
            gridSchedulazione.RootTable.Columns["ProfileId"].Visible = false;
            // Rows are sorted by profile name, so row order need not match the order of
            // WeekSchedule.
            gridSchedulazione.RootTable.SortKeys.Add(new GridEXSortKey(gridSchedulazione.RootTable.Columns["ProfileName"]));

            gridSchedulazione.RootTable.Columns["ProfileName"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.profileCol");
            gridSchedulazione.RootTable.Columns["activeOnMonday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.MonCol");
            gridSchedulazione.RootTable.Columns["activeOnTuesday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.TueCol");
            gridSchedulazione.RootTable.Columns["activeOnWednesday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.WedCol");
            gridSchedulazione.RootTable.Columns["activeOnThursday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.ThuCol");
            gridSchedulazione.RootTable.Columns["activeOnFriday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.FriCol");
            gridSchedulazione.RootTable.Columns["activeOnSaturday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.SatCol");
            gridSchedulazione.RootTable.Columns["activeOnSunday"].Caption = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.schedScen.SunCol");

            gridSchedulazione.RootTable.Columns["activeOnMonday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnTuesday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnWednesday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnThursday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnFriday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnSaturday"].HeaderAlignment = TextAlignment.Center;
            gridSchedulazione.RootTable.Columns["activeOnSunday"].HeaderAlignment = TextAlignment.Center;

            gridSchedulazione.RootTable.Columns["activeOnMonday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnTuesday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnWednesday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnThursday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnFriday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnSaturday"].Width = 50;
            gridSchedulazione.RootTable.Columns["activeOnSunday"].Width = 50;

            // The name column takes the width left by the seven 50-pixel day columns plus a
            // 4-pixel margin; with the 567-pixel grid that is 567 - 350 - 4 = 213.
            gridSchedulazione.RootTable.Columns["ProfileName"].Width = gridSchedulazione.Width - (7*50) - 4;
        }

        /// <summary>
        /// Rebuilds both working lists from schedScen: one profile entry and one grid row per model
        /// profile, then the day flags from schedScen.Week.
        /// </summary>
        private void fromModelToGrid()
        {
            this.weekSchedDS = new WeekSchedDataSource();
            this.profilesDS = new List<ProfileDataSource>();
            
            DaySchedDataSource newDaySched;
            ProfileDataSource newDS;
            ProfileHourSched profHourSched;
            foreach (Profile curr in schedScen.Profiles)
            {
                newDS = new ProfileDataSource();
                newDS.ProfileId = curr.ID;
                newDS.ProfileName = curr.Descr;

                foreach (ProfileAction currAction in curr.Actions)
                {
                    profHourSched = new ProfileHourSched();
                    // Action times are shown with ':' in place of '/', so "08/30" becomes "08:30";
                    // fromGridToModel reverses this.
                    profHourSched.Time = currAction.Time.Replace("/", ":");
                    profHourSched.ScenarioType = currAction.Command;
                    newDS.AddTime(profHourSched);
                }
                
                profilesDS.Add(newDS);

                newDaySched = new DaySchedDataSource();
                newDaySched.ProfileId = curr.ID;
                newDaySched.ProfileName = curr.Descr;
                weekSchedDS.WeekSchedule.Add(newDaySched);
            }

            foreach (DaySchedule currDSched in schedScen.Week)
            {
                // A week entry whose profile has no row yet gets a new row, named from
                // schedScen.Find.
                newDaySched = weekSchedDS.FindProfileEntry(currDSched.ProfileId);
                if (newDaySched == null)
                {
                    newDaySched = new DaySchedDataSource();
                    newDaySched.ProfileId = currDSched.ProfileId;
                    newDaySched.ProfileName = schedScen.Find(currDSched.ProfileId).Descr;
                    weekSchedDS.WeekSchedule.Add(newDaySched);
                }

                // Each week entry switches on its day in the row of its profile.
                newDaySched.SetDayActivation(currDSched.Day);
            }
        }

        /// <summary>
        /// Writes the working lists back into schedScen: profiles are replaced wholesale, and each
        /// day in Week takes the id of the row that has that day checked.
        /// </summary>
        private void fromGridToModel()
        {
            schedScen.Profiles.Clear();
            foreach (ProfileDataSource curr in profilesDS)
            {
                // Only profiles that still have a grid row are written, so deleted rows drop their
                // profiles from the model.
                if (weekSchedDS.FindProfileEntry(curr.ProfileId) != null)
                {
                    /* Converte da DataSource a Model */
                    Profile newProf = new Profile();
                    newProf.ID = curr.ProfileId;
                    newProf.Descr = curr.ProfileName;

                    foreach (ProfileHourSched currPSched in curr.DailyProgram)
                    {
                        // Times go back to the model's '/' separator, e.g. "08:30" becomes
                        // "08/30".
                        newProf.AddAction(currPSched.Time.Replace(":", "/"), currPSched.ScenarioType);
                    }

                    schedScen.AddProfile(newProf);
                }
            }

            // Week is indexed 0 for Sunday through 6 for Saturday. A day no row claims keeps its
            // previous ProfileId, and if two rows claimed the same day the later row in the list
            // would win.
            foreach (DaySchedDataSource currWSched in weekSchedDS.WeekSchedule)
            {
                if (currWSched.ActiveOnSunday)
                    schedScen.Week[0].ProfileId = currWSched.ProfileId;

                if (currWSched.ActiveOnMonday)
                    schedScen.Week[1].ProfileId = currWSched.ProfileId;
                
                if (currWSched.ActiveOnTuesday)
                    schedScen.Week[2].ProfileId = currWSched.ProfileId;
                
                if (currWSched.ActiveOnWednesday)
                    schedScen.Week[3].ProfileId = currWSched.ProfileId;
                
                if (currWSched.ActiveOnThursday)
                    schedScen.Week[4].ProfileId = currWSched.ProfileId;
                
                if (currWSched.ActiveOnFriday)
                    schedScen.Week[5].ProfileId = currWSched.ProfileId;
                
                if (currWSched.ActiveOnSaturday)
                    schedScen.Week[6].ProfileId = currWSched.ProfileId;
            }
        }

        /// <summary>
        /// Returns the profile with the given id, or null when none matches, as List.Find returns
        /// the default value.
        /// </summary>
        private ProfileDataSource FindProfile(int profId)
        {
            return profilesDS.Find(
                delegate(ProfileDataSource p)
                {
                    return (p.ProfileId == profId); 
                });
        }

        /// <summary>
        /// One more than the highest id in profilesDS: ids {1, 4} give 5, and an empty list gives
        /// 1.
        /// </summary>
        private int newProfileId()
        {
            int maxId = 0;
            foreach (ProfileDataSource curr in profilesDS)
            {
                if (curr.ProfileId > maxId)
                    maxId = curr.ProfileId;
            }
            return ++maxId;
        }

        private bool checkWeekScheduling()
        {
            // Reads every grid row and ORs each day flag across them, so a day counts as covered
            // if any row has it checked.
            GridEXRow[] lRows = gridSchedulazione.GetRows();
            bool lActiveOnMonday = false;
            bool lActiveOnTuesday = false;   
            bool lActiveOnWednesday = false;   
            bool lActiveOnThursday = false;   
            bool lActiveOnFriday = false;   
            bool lActiveOnSaturday = false;   
            bool lActiveOnSunday = false;
                 
            foreach(GridEXRow currRow in lRows)
            {
                lActiveOnMonday = lActiveOnMonday || Convert.ToBoolean(currRow.Cells["ActiveOnMonday"].Value);
                lActiveOnTuesday = lActiveOnTuesday || Convert.ToBoolean(currRow.Cells["ActiveOnTuesday"].Value);
                lActiveOnWednesday = lActiveOnWednesday || Convert.ToBoolean(currRow.Cells["ActiveOnWednesday"].Value);
                lActiveOnThursday = lActiveOnThursday || Convert.ToBoolean(currRow.Cells["ActiveOnThursday"].Value);
                lActiveOnFriday = lActiveOnFriday || Convert.ToBoolean(currRow.Cells["ActiveOnFriday"].Value);
                lActiveOnSaturday = lActiveOnSaturday|| Convert.ToBoolean(currRow.Cells["ActiveOnSaturday"].Value);
                lActiveOnSunday = lActiveOnSunday || Convert.ToBoolean(currRow.Cells["ActiveOnSunday"].Value);
            }

            // True only when all seven days are covered; an empty grid or any uncovered day yields
            // false.
            if (lActiveOnMonday)
                if (lActiveOnTuesday)
                    if (lActiveOnWednesday)
                        if (lActiveOnThursday)
                            if (lActiveOnFriday)
                                if (lActiveOnSaturday)
                                    return lActiveOnSunday;

            return false;
        }
        #endregion
        #endregion
    }
}
