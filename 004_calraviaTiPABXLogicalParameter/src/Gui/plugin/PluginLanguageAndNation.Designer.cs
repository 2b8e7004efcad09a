namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginLanguageAndNation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginLanguageAndNation));
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
            this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
            this.grdEmrgNum = new Janus.Windows.GridEX.GridEX();
            this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.btnPlay = new Janus.Windows.EditControls.UIButton();
            this.btnImport = new Janus.Windows.EditControls.UIButton();
            this.btnRecord = new Janus.Windows.EditControls.UIButton();
            this.grdMessages = new Janus.Windows.GridEX.GridEX();
            this.openFileImportWav = new System.Windows.Forms.OpenFileDialog();
            this.timerMaxLength = new System.Windows.Forms.Timer(this.components);
            this.tableLPControllo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
            this.uiTab1.SuspendLayout();
            this.uiTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmrgNum)).BeginInit();
            this.uiTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLPControllo
            // 
            this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPControllo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLPControllo.BackgroundImage")));
            this.tableLPControllo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLPControllo.ColumnCount = 3;
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Location = new System.Drawing.Point(0, 412);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(634, 37);
            this.tableLPControllo.TabIndex = 4;
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(551, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 3;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(465, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 4;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiTab1
            // 
            this.uiTab1.Location = new System.Drawing.Point(12, 12);
            this.uiTab1.Name = "uiTab1";
            this.uiTab1.Size = new System.Drawing.Size(610, 394);
            this.uiTab1.TabIndex = 5;
            this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage2});
            // 
            // uiTabPage1
            // 
            this.uiTabPage1.Controls.Add(this.grdEmrgNum);
            this.uiTabPage1.Location = new System.Drawing.Point(1, 21);
            this.uiTabPage1.Name = "uiTabPage1";
            this.uiTabPage1.Size = new System.Drawing.Size(606, 370);
            this.uiTabPage1.TabStop = true;
            this.uiTabPage1.Text = "$Numeri di Emergenza";
            // 
            // grdEmrgNum
            // 
            this.grdEmrgNum.GroupByBoxVisible = false;
            this.grdEmrgNum.Location = new System.Drawing.Point(3, 3);
            this.grdEmrgNum.Name = "grdEmrgNum";
            this.grdEmrgNum.Size = new System.Drawing.Size(600, 364);
            this.grdEmrgNum.TabIndex = 5;
            this.grdEmrgNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdEmrgNum_KeyPress);
            // 
            // uiTabPage2
            // 
            this.uiTabPage2.Controls.Add(this.uiGroupBox1);
            this.uiTabPage2.Controls.Add(this.grdMessages);
            this.uiTabPage2.Location = new System.Drawing.Point(1, 21);
            this.uiTabPage2.Name = "uiTabPage2";
            this.uiTabPage2.Size = new System.Drawing.Size(606, 370);
            this.uiTabPage2.TabStop = true;
            this.uiTabPage2.Text = "$Messaggi";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ExplorerBarBackground;
            this.uiGroupBox1.Controls.Add(this.btnPlay);
            this.uiGroupBox1.Controls.Add(this.btnImport);
            this.uiGroupBox1.Controls.Add(this.btnRecord);
            this.uiGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(600, 45);
            this.uiGroupBox1.TabIndex = 5;
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(6, 14);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 23);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.Text = "$Ascolta";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(168, 14);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "$Importa";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnRecord
            // 
            this.btnRecord.Location = new System.Drawing.Point(87, 14);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(75, 23);
            this.btnRecord.TabIndex = 1;
            this.btnRecord.Text = "$Registra";
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // grdMessages
            // 
            this.grdMessages.GroupByBoxVisible = false;
            this.grdMessages.Location = new System.Drawing.Point(3, 54);
            this.grdMessages.Name = "grdMessages";
            this.grdMessages.Size = new System.Drawing.Size(600, 313);
            this.grdMessages.TabIndex = 0;
            // 
            // openFileImportWav
            // 
            this.openFileImportWav.Title = "$Seleziona il file audio da importare";
            // 
            // timerMaxLength
            // 
            this.timerMaxLength.Tick += new System.EventHandler(this.timerMaxLength_Tick);
            // 
            // PluginLanguageAndNation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(634, 449);
            this.ControlBox = false;
            this.Controls.Add(this.uiTab1);
            this.Controls.Add(this.tableLPControllo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginLanguageAndNation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Lingua e Nazioni";
            this.Load += new System.EventHandler(this.PluginLanguageAndNation_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PluginLanguageAndNation_FormClosed);
            this.tableLPControllo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
            this.uiTab1.ResumeLayout(false);
            this.uiTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmrgNum)).EndInit();
            this.uiTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMessages)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.UI.Tab.UITab uiTab1;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
        private Janus.Windows.GridEX.GridEX grdEmrgNum;
        private Janus.Windows.GridEX.GridEX grdMessages;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.EditControls.UIButton btnPlay;
        private Janus.Windows.EditControls.UIButton btnImport;
        private Janus.Windows.EditControls.UIButton btnRecord;
        private System.Windows.Forms.OpenFileDialog openFileImportWav;
        private System.Windows.Forms.Timer timerMaxLength;
    }
}
