/*
 * Edits a list of emergency numbers and a set of voice message WAV files in a dialog, using
 * Windows MCI through winmm to play, record and measure audio. On load the folder holding the
 * message files is copied into a temporary folder. Play, record and import all work on that copy,
 * naming each file after the selected message row's id as "<id>.wav". OK copies the folder back
 * and rebuilds the emergency number list from the grid, and closing deletes the temporary files.
 * Every MCI command uses the one alias AudioFile, so currMediaOper allows only one playback or
 * recording at a time.
 */
using System;
using System.Text;
using System.Windows.Forms;
using calravia.TiPABX.Internationalization;
using DevComponents.DotNetBar;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    public partial class PluginLanguageAndNation : Office2007Form, LocalizedObj
    {
        /// <summary>
        /// Tracks which MCI operation currently owns the shared alias, so that the Play and Record
        /// buttons act as start/stop toggles and cannot overlap.
        /// </summary>
        private enum MediaOperationType
        {
            None,
            Play,
            Record
        }

        /// <summary>
        /// Serialises StopRecording, which can be reached from both the Stop button and the
        /// max-length timer.
        /// </summary>
        private readonly object objLock = new object();

        /// <summary>
        /// All MCI command strings below share this alias, so opening a second device before the
        /// first is closed would clash; the currMediaOper checks prevent that.
        /// </summary>
        private const string mediaAlias = "AudioFile";
        private const string startPrepareRecordMessage = "open new Type waveaudio Alias " + mediaAlias;
        private const string recordMessage = "record " + mediaAlias;
        private const string saveRecordedMessage = "save " + mediaAlias + " ";
        private const string finishRecordMessage = "close " + mediaAlias;
        private const string openMessage = "open \"{0}\" type mpegvideo alias " + mediaAlias;
        private const string playMessage = "play " + mediaAlias + " notify";
        private const string finishPlayMessage = "close " + mediaAlias;
        /// <summary>
        /// Windows message an MCI device posts to the callback window when a command sent with
        /// "notify" completes; WndProc treats it as the end of playback.
        /// </summary>
        private const int MM_MCINOTIFY = 0x03B9;

        /// <summary>
        /// Set in the Load handler: the directory of the nation-language messages XML file, where
        /// the WAV files live and where OK copies them back.
        /// </summary>
        private string messagesWavFolder;
        /// <summary>
        /// Working copy of messagesWavFolder, under the caller's temporary folder plus "wav"; every
        /// play, record and import path is combined with it.
        /// </summary>
        private string temporaryFolder;
        private string messagesXmlFile;
        
        //this is the structure where the current values are saved
        private TiPABX.LogicalParameter.Model.LanguagesAndNations languagesAndNations;
        /// <summary>
        /// Recording state: the start time and minimum length in seconds are taken from the
        /// selected row when recording starts, and msgWavFile holds the target file name chosen at
        /// that moment.
        /// </summary>
        private MediaOperationType currMediaOper;
        private DateTime dtStartRecording;
        private int msgMinLength;
        private string msgWavFile;

        /// <summary>
        /// Localize must run after InitializeComponent because it writes into the created controls;
        /// the import dialog is limited to existing .wav files.
        /// </summary>
        public PluginLanguageAndNation(string tmpFolder)
        {
            InitializeComponent();
            InitializeTags();

            Localize();
            temporaryFolder = System.IO.Path.Combine(tmpFolder, "wav");
            languagesAndNations = new TiPABX.LogicalParameter.Model.LanguagesAndNations();
            currMediaOper = MediaOperationType.None;
            openFileImportWav.CheckFileExists = true;
            openFileImportWav.Filter = "wav files (*.wav)|*.wav";
            openFileImportWav.InitialDirectory = @"C:\";
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// ANSI entry point of the Windows MCI string interface; it returns 0 on success and an MCI
        /// error code otherwise, and when the callback handle is a window, "notify" commands post
        /// MM_MCINOTIFY to it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "mciSendStringA")]
        private static extern int mciSendString(string lpstrCommand,System.Text.StringBuilder lpstrReturnString,int uReturnLength,IntPtr hwndCallback);

        /// <summary>
        /// The getter returns a new container filled entry by entry from the internal lists, so
        /// callers get their own list objects rather than the grid-bound ones.
        /// </summary>
        public TiPABX.LogicalParameter.Model.LanguagesAndNations LanguagesNations
        {
            get
            {
                TiPABX.LogicalParameter.Model.LanguagesAndNations lan = new TiPABX.LogicalParameter.Model.LanguagesAndNations();
                foreach (TiPABX.LogicalParameter.Model.EmergencyNumber en in languagesAndNations.EmergencyNumberList.EmergencyNumberList)
                {
                    lan.EmergencyNumberList.AddEmergencyNumber(en.ID,en.Descr,en.Number);
                }

                foreach (TiPABX.LogicalParameter.Model.Message m in languagesAndNations.WavMessagesList.WavMessageList)
                {
                    lan.WavMessagesList.AddMessages(m.ID,m.Meaning,m.Text,m.MinLength,m.MaxLength);
                }
                
                return lan;
            }
            // The setter appends to the current lists without clearing them; to replace the
            // contents, call ClearLanguagesAndNations first.
            set
            {
                foreach (TiPABX.LogicalParameter.Model.EmergencyNumber en in value.EmergencyNumberList.EmergencyNumberList)
                {
                    languagesAndNations.EmergencyNumberList.AddEmergencyNumber(en.ID, en.Descr, en.Number);
                }

                foreach (TiPABX.LogicalParameter.Model.Message m in value.WavMessagesList.WavMessageList)
                {
                    languagesAndNations.WavMessagesList.AddMessages(m.ID, m.Meaning, m.Text, m.MinLength, m.MaxLength);
                }
            }
        }

        /// <summary>
        /// Empties both internal lists so that a following LanguagesNations set replaces rather
        /// than adds.
        /// </summary>
        public void ClearLanguagesAndNations()
        {
            languagesAndNations.EmergencyNumberList.EmergencyNumberList.Clear();
            languagesAndNations.WavMessagesList.WavMessageList.Clear();        
        }

        /// <summary>
        /// Fills every visible caption from the resource manager, including the OK and Cancel
        /// buttons through the shared "gen." keys.
        /// </summary>
        public void Localize()
        {
            this.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.caption");
            this.uiTabPage1.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.tabEmerNum");
            this.uiTabPage2.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.tabWavMsg");
            this.btnPlay.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnPlay");
            this.btnRecord.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnRecord");
            this.btnImport.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnImport");
            this.openFileImportWav.Title = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.opnFileDlg");
            this.uiButtonOK.Text = Internationalization.Localize.RM.GetString("gen.ok");
            this.uiButtonCancel.Text = Internationalization.Localize.RM.GetString("gen.annulla");
        }

        #region EVENTS
        
        /// <summary>
        /// Re-enables the media buttons, then prepares the working copy before any grid is bound.
        /// </summary>
        private void PluginLanguageAndNation_Load(object sender, EventArgs e)
        {
            btnPlay.Enabled=true;
            btnRecord.Enabled = true;
            btnImport.Enabled = true;

            // The XML file name is "<nation language>_messages.xml" inside the wav subfolder of
            // the system folder; only its directory is used further on.
            messagesXmlFile = System.IO.Path.Combine(Managers.AppFolderManager.GetFolder(Managers.FolderType.systemFolder),
                            @"wav\" + GenericUtility.GetNationLanguage(Managers.AppFolderManager.GetFolder(Managers.FolderType.systemFolder), AppAttributes.currPABXNation) + "_messages.xml");
            messagesWavFolder = System.IO.Path.GetDirectoryName(messagesXmlFile);

            // Copies the stored messages into the temporary folder so that edits stay there until
            // OK; if the copy throws, the error is shown and the grids are left unbound.
            try
            {
                CalraVia.Core.Utils.BTUtil.copyDirectory(messagesWavFolder, temporaryFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Internationalization.Localize.RM.GetString("err.exception"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            formatEmergencyNumbersGrid();
            formatMessagesGrid();
        }

        /// <summary>
        /// Restricts typing in the Number column to numeric characters plus backspace;
        /// Char.IsNumber also accepts non-ASCII numeric characters.
        /// </summary>
        private void grdEmrgNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (grdEmrgNum.CurrentColumn.Key.Equals("Number") && !Char.IsNumber(e.KeyChar))
            {
                if (!e.KeyChar.ToString().Equals("\b"))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Toggles playback: from None it starts playing the selected row's file, and from Play it
        /// stops; during recording it does nothing.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (currMediaOper == MediaOperationType.None)
            {
                // Empty when no message row is selected, in which case nothing starts.
                string tmp = getWavFileFullPath();
                if (!tmp.Trim().Equals(string.Empty))
                {
                    this.btnPlay.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnStop");
                    
                    // Every other action is disabled so that no other command can use the alias
                    // until StopPlaying runs.
                    btnImport.Enabled = false;
                    btnRecord.Enabled = false;
                    uiButtonOK.Enabled = false;
                    uiButtonCancel.Enabled = false;
                    currMediaOper = MediaOperationType.Play;

                    // Opens the working copy of the file under the shared alias (as type
                    // mpegvideo), passing this form's handle as the callback window.
                    mciSendString(string.Format(openMessage, System.IO.Path.Combine(this.temporaryFolder, tmp)), null, 0, this.Handle);
                    // The "notify" flag makes MCI post MM_MCINOTIFY to this form when playback
                    // ends, which WndProc turns into StopPlaying.
                    mciSendString(playMessage, null, 0, this.Handle);
                }
            }
            else if(currMediaOper == MediaOperationType.Play)
            {
                StopPlaying();
            }
        }

        /// <summary>
        /// Toggles recording: from None it starts a new recording for the selected row, and from
        /// Record it stops and saves only if the minimum length was reached.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            if (currMediaOper == MediaOperationType.None)
            {
                btnPlay.Enabled = false;
                btnImport.Enabled = false;
                this.btnRecord.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnStop");

                uiButtonOK.Enabled = false;
                uiButtonCancel.Enabled = false;
                currMediaOper = MediaOperationType.Record;
                // The file is taken from the row selected now, so the recording is saved over
                // that row's prompt even if another row is selected before the stop.
                msgWavFile = getWavFileFullPath();

                // The length limits are read from the selected row; for example, MaxLength 30 sets
                // the timer to 30000 ms, after which the tick stops and saves the recording.
                RecordAudio();
                dtStartRecording = System.DateTime.Now;
                msgMinLength = Convert.ToInt32(grdMessages.GetValue("MinLength"));
                this.timerMaxLength.Interval = Convert.ToInt32(grdMessages.GetValue("MaxLength")) * 1000;
                timerMaxLength.Start();
            }
            else if(currMediaOper == MediaOperationType.Record)
            {
                // Elapsed time is measured with the wall clock; for example, with MinLength 3,
                // stopping after 2.4 s calls StopRecording(false), so no file is written and the
                // warning is shown.
                DateTime dtEnd = System.DateTime.Now;
                TimeSpan ts = new TimeSpan(dtEnd.Ticks - this.dtStartRecording.Ticks);
                StopRecording(ts.TotalSeconds >= msgMinLength);
                if (ts.TotalSeconds < msgMinLength)
                {
                    MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.minLenNotReached", msgMinLength), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Any MM_MCINOTIFY ends playback; recording commands are sent without a callback window,
        /// so they post none here.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == MM_MCINOTIFY)
            {
                StopPlaying();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Replaces the selected row's file with a chosen WAV file, but only while no playback or
        /// recording is running and a row is selected.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (currMediaOper == MediaOperationType.None)
            {
                string tmp = getWavFileFullPath();
                if (!tmp.Trim().Equals(string.Empty))
                {
                    if (this.openFileImportWav.ShowDialog() == DialogResult.OK)
                    {
                        // Check for required lenght
                        int minLength = Convert.ToInt32(grdMessages.GetValue("MinLength").ToString());
                        // Bounds are inclusive: a file whose length equals MinLength or MaxLength
                        // is accepted, and anything outside them is rejected without copying.
                        int maxLength = Convert.ToInt32(grdMessages.GetValue("MaxLength").ToString());
                        // Measured in seconds by GetSoundLength, which returns 0 if MCI reports no
                        // length, so such a file fails any positive minimum.
                        double soundLength=GetSoundLength(openFileImportWav.FileName);
                        if (soundLength < minLength)
                        {
                            MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.minLenNotReached",minLength), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        else if (soundLength > maxLength)
                        {
                            MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.maxLenExceededNoTrunc", maxLength), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Overwrites "<id>.wav" in the working folder only; the stored folder
                        // changes only when OK is pressed.
                        System.IO.File.Copy(openFileImportWav.FileName, System.IO.Path.Combine(temporaryFolder, tmp), true);
                    }
                }
            }
        }

        /// <summary>
        /// Fires once MaxLength seconds have passed; StopRecording stops the timer, so the tick
        /// does not repeat, and the recording so far is saved.
        /// </summary>
        private void timerMaxLength_Tick(object sender, EventArgs e)
        {
            StopRecording(true);
            MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.maxLenExceeded"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Saving needs both steps to succeed: the WAV folder copy back, then the rebuild of the
        /// emergency numbers; the dialog closes with OK only after both.
        /// </summary>
        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            DialogResult rslt=DialogResult.Yes;
            // A row with a description but no number fails the check, and the user is asked
            // whether to continue anyway.
            if (!checkEmergencyNumbers())
            {
                rslt=MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.err.emptyNumbers"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }

            if (rslt == DialogResult.Yes)
            {
                try
                {
                    // Copies the working folder back over the stored one; on failure the dialog
                    // stays open and the emergency number list is left as it was.
                    CalraVia.Core.Utils.BTUtil.copyDirectory(temporaryFolder, messagesWavFolder);
                }
                catch
                {
                    MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.err.savingWavFile"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Rows whose Number is blank are dropped here, so a Yes answer above discards the
                // described rows that have no number.
                buildEmergencyNumbers();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes with Cancel; the stored WAV folder is not touched, and FormClosed deletes the
        /// working files.
        /// </summary>
        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Deletes only the files in the working folder, whichever button closed the dialog; any
        /// error is ignored so closing always completes.
        /// </summary>
        private void PluginLanguageAndNation_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (System.IO.Directory.Exists(temporaryFolder))
                {
                    CalraVia.Core.Utils.BTUtil.ClearFolder(temporaryFolder, CalraVia.Core.Utils.BTUtil.DeleteOptions.Files);
                }
            }
            catch { }
        }

        #endregion
        
        #region PRIVATE METHODS

        /// <summary>
        /// Tags read by the theme parser applied in the constructor to choose the styles for the
        /// form and the button panel.
        /// </summary>
        private void InitializeTags()
        {
            this.Tag = @"standardForm/mainOffice2007Form";
            tableLPControllo.Tag = @"plugInForm/tableLayoutPanel";
        }

        /// <summary>
        /// Pads the emergency number list to at least ten rows, so the grid always offers blank
        /// lines to fill, then binds and captions the grid.
        /// </summary>
        private void formatEmergencyNumbersGrid()
        {            
            // Ids continue from GetNewId and count up; for example, with 7 entries and GetNewId
            // returning "8", rows 8, 9 and 10 are added. The id must be numeric for
            // Convert.ToInt32.
            if (languagesAndNations.EmergencyNumberList.EmergencyNumberList.Count < 10)
            {
                string newId=languagesAndNations.EmergencyNumberList.GetNewId();
                int counter=Convert.ToInt32(newId);
                for (int i = languagesAndNations.EmergencyNumberList.EmergencyNumberList.Count; i < 10; i++)
                {
                    languagesAndNations.EmergencyNumberList.AddEmergencyNumber(newId, string.Empty, string.Empty);
                    counter++;
                    newId=counter.ToString();
                }
            }

            // Binding to the list and then calling RetrieveStructure creates one column per public
            // property, which the lines below hide or caption by name.
            grdEmrgNum.ColumnAutoResize = true;
            grdEmrgNum.SetDataBinding(languagesAndNations.EmergencyNumberList.EmergencyNumberList, string.Empty);
            grdEmrgNum.RetrieveStructure();
            grdEmrgNum.RootTable.Columns["id"].Visible = false;
            grdEmrgNum.RootTable.Columns["Descr"].Caption = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.grdEmerNum.col.descr");
            grdEmrgNum.RootTable.Columns["Number"].Caption = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.grdEmerNum.col.num");
        }

        /// <summary>
        /// Binds the message list and shows only Meaning (read-only) and Text; the length limits
        /// stay hidden but can still be read from the selected row.
        /// </summary>
        private void formatMessagesGrid()
        {
            grdMessages.ColumnAutoResize = true;
            grdMessages.SetDataBinding(languagesAndNations.WavMessagesList.WavMessageList, string.Empty);
            grdMessages.RetrieveStructure();
            grdMessages.RootTable.Columns["id"].Visible = false;

            grdMessages.RootTable.Columns["Meaning"].AllowSort = false;
            grdMessages.RootTable.Columns["Meaning"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
            grdMessages.RootTable.Columns["Meaning"].Caption = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.grdMsg.colMean");
            grdMessages.RootTable.Columns["Text"].AllowSort = false;
            grdMessages.RootTable.Columns["Text"].Caption = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.grdMsg.colText");
            grdMessages.RootTable.Columns["MinLength"].Visible = false;
            grdMessages.RootTable.Columns["MaxLength"].Visible = false;

            // Meaning is shown from the resources through a key built from the row id, e.g. id 5
            // looks up "logPar.langAndNat.plugin.message5".
            foreach (Janus.Windows.GridEX.GridEXRow row in grdMessages.GetRows())
            {
                row.Cells["Meaning"].Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.message" + row.Cells["id"].Text);
            }
        }

        /// <summary>
        /// Returns only the file name "&lt;id&gt;.wav" of the selected message row, which callers
        /// combine with the working folder, or an empty string when nothing is selected.
        /// </summary>
        private string getWavFileFullPath()
        {
            if (grdMessages.SelectedItems.Count > 0)
            {
                return grdMessages.GetValue("id").ToString() + ".wav";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns false as soon as one row has text in Descr but a blank Number; rows with both
        /// blank, including padding rows, pass.
        /// </summary>
        private bool checkEmergencyNumbers()
        {
            foreach (Janus.Windows.GridEX.GridEXRow row in grdEmrgNum.GetRows())
            {
                if (row.Cells["Number"].Text.Trim().Equals(string.Empty) && !row.Cells["Descr"].Text.Trim().Equals(string.Empty))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the list from the grid rows instead of the bound objects, keeping each row's id
        /// and keeping only rows with a non-blank Number.
        /// </summary>
        private void buildEmergencyNumbers()
        {
            languagesAndNations.EmergencyNumberList.EmergencyNumberList.Clear();
            foreach (Janus.Windows.GridEX.GridEXRow row in grdEmrgNum.GetRows())
            {
                if (!row.Cells["Number"].Text.Trim().Equals(string.Empty))
                {
                    languagesAndNations.EmergencyNumberList.AddEmergencyNumber(row.Cells["id"].Text,row.Cells["Descr"].Text,row.Cells["Number"].Text);
                }
            }
        }

        private void buildMessages()
        {
            languagesAndNations.WavMessagesList.WavMessageList.Clear();
            Console.WriteLine("--- start buildMessages ---");
            foreach (Janus.Windows.GridEX.GridEXRow row in grdMessages.GetRows())
            {
                Console.WriteLine("id={0}, Meaning={1}, Text={2}, MinLength={3}, MaxLength={4}",
                    row.Cells["id"].Text, row.Cells["Meaning"].Text, row.Cells["Text"].Text,                    
                    row.Cells["MinLength"].Value.ToString(), row.Cells["MaxLength"].Value.ToString());
                languagesAndNations.WavMessagesList.AddMessages(row.Cells["id"].Text, row.Cells["Meaning"].Text, 
                    row.Cells["Text"].Text, Convert.ToInt32(row.Cells["MinLength"].Value), Convert.ToInt32(row.Cells["MaxLength"].Value));
            }
            Console.WriteLine("--- end buildMessages ---");
        }

        /// <summary>
        /// Opens a new waveaudio device, sets 16-bit stereo PCM at 22050 Hz and starts recording;
        /// each MCI return code is logged rather than checked.
        /// </summary>
        private void RecordAudio()
        {
            int bitsPerSample = 16;
            int channels = 2;
            int sampleRate = 22050;
            string bitrateStr;

            // 16 × 2 × 22050 / 8 = 88200 bytes per second, and a block alignment of 16 × 2 / 8 = 4
            // bytes per sample frame.
            long bytesPerSecond = (bitsPerSample * channels * sampleRate) / 8;
            int alignment = (bitsPerSample * channels) / 8;

            int rVal1 = mciSendString(startPrepareRecordMessage, null, 0, IntPtr.Zero);
            calravia.TiPABX.Utility.AppHelper.MyLogger.Log("[RecordAudio][open wav result {0}]", rVal1.ToString());
            // The "wait" flag makes MCI apply the format before the call returns, so the record
            // command that follows uses it.
            bitrateStr = "set " + mediaAlias + " bitspersample " + bitsPerSample + " channels " + channels + " alignment " + alignment + " samplespersec " + sampleRate +
                    " bytespersec " + bytesPerSecond + " format tag pcm wait";

            rVal1 = mciSendString(bitrateStr, null, 0, IntPtr.Zero);
            calravia.TiPABX.Utility.AppHelper.MyLogger.Log("[RecordAudio][set wav result {0}]", rVal1.ToString());
            rVal1 = mciSendString(recordMessage, null, 0, IntPtr.Zero);
            calravia.TiPABX.Utility.AppHelper.MyLogger.Log("[RecordAudio][record wav result {0}]", rVal1.ToString());
        }

        /// <summary>
        /// Does nothing unless a recording is running, so a second call, for example a timer tick
        /// after a manual stop, has no effect.
        /// </summary>
        private void StopRecording(bool SaveFile)
        {
            lock (objLock)
            {
                if (currMediaOper == MediaOperationType.Record)
                {
                    timerMaxLength.Stop();
                    // When saving, any existing file is deleted first and the recording is written
                    // to the file name captured when recording started.
                    if (SaveFile)
                    {
                        string tmp = msgWavFile;
                        if (!tmp.Trim().Equals(string.Empty))
                        {
                            string pathFile = System.IO.Path.Combine(this.temporaryFolder, tmp);
                            if (System.IO.File.Exists(pathFile))
                            {
                                System.IO.File.Delete(pathFile);
                            }
                            // The path is quoted because the temporary folder may contain spaces,
                            // which would otherwise split the MCI command.
                            mciSendString(@"save " + mediaAlias + " " + "\"" + pathFile + "\"", null, 0, IntPtr.Zero);
                        }
                    }

                    // Closing the device frees the alias for the next play, record or length
                    // check, whether or not the recording was saved.
                    mciSendString(finishRecordMessage, null, 0, IntPtr.Zero);
                    currMediaOper = MediaOperationType.None;

                    btnPlay.Enabled = true;
                    btnImport.Enabled = true;
                    this.btnRecord.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnRecord");

                    uiButtonOK.Enabled = true;
                    uiButtonCancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Closes the playback device and restores the buttons; it is called both from the Stop
        /// button and from WndProc when MCI reports the end.
        /// </summary>
        private void StopPlaying()
        {
            
            mciSendString(finishPlayMessage, null, 0, IntPtr.Zero);
            currMediaOper = MediaOperationType.None;

            this.btnPlay.Text = Internationalization.Localize.RM.GetString("logPar.langAndNat.plugin.btnPlay");

            btnImport.Enabled = true;
            btnRecord.Enabled = true;
            uiButtonOK.Enabled = true;
            uiButtonCancel.Enabled = true;
        }

        /// <summary>
        /// Opens the file as waveaudio under the shared alias, reads its length and closes the
        /// alias again; it is only called while no other operation holds the alias.
        /// </summary>
        private double GetSoundLength(string fileName)
        {
            System.Text.StringBuilder lengthBuf = new System.Text.StringBuilder(32);
            double retValue = 0;

            mciSendString(string.Format(@"open ""{0}"" type waveaudio alias " + mediaAlias, fileName), null, 0, IntPtr.Zero);
            // With the default time format of waveaudio, the status length is returned as text in
            // milliseconds into the 32-character buffer.
            mciSendString(@"status " + mediaAlias + " length", lengthBuf, lengthBuf.Capacity, IntPtr.Zero);
            mciSendString(finishPlayMessage, null, 0, IntPtr.Zero);

            // If the text cannot be parsed, TryParse leaves 0, so the method returns 0 seconds.
            double.TryParse(lengthBuf.ToString(), out retValue);

            // Converts milliseconds to seconds, e.g. "4500" becomes 4.5, to compare with the row's
            // MinLength and MaxLength.
            return retValue / 1000;
        }
        #endregion
    }
}
