namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginRubrica
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox uiGroupBoxFilter;
        private System.Windows.Forms.Label labelValid;
        private System.Windows.Forms.ComboBox comboValid;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.NumericUpDown numGroup;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colValid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRingtone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        private System.Windows.Forms.DataGridView gridRubrica;
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;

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
            this.uiGroupBoxFilter = new System.Windows.Forms.GroupBox();
            this.labelValid = new System.Windows.Forms.Label();
            this.comboValid = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labelNumber = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.labelGroup = new System.Windows.Forms.Label();
            this.numGroup = new System.Windows.Forms.NumericUpDown();
            this.colValid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRingtone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridRubrica = new System.Windows.Forms.DataGridView();
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBoxFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRubrica)).BeginInit();
            this.tableLPControllo.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGroupBoxFilter
            // 
            this.uiGroupBoxFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiGroupBoxFilter.Name = "uiGroupBoxFilter";
            this.uiGroupBoxFilter.Size = new System.Drawing.Size(820, 84);
            this.uiGroupBoxFilter.TabIndex = 0;
            this.uiGroupBoxFilter.TabStop = false;
            this.uiGroupBoxFilter.Text = "$Filtro";
            // 
            // labelValid
            // 
            this.labelValid.Location = new System.Drawing.Point(10, 23);
            this.labelValid.Name = "labelValid";
            this.labelValid.Size = new System.Drawing.Size(90, 20);
            // 
            // comboValid
            // 
            this.comboValid.Location = new System.Drawing.Point(105, 20);
            this.comboValid.Name = "comboValid";
            this.comboValid.Size = new System.Drawing.Size(160, 20);
            this.comboValid.TabIndex = 0;
            this.comboValid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiGroupBoxFilter.Controls.Add(this.labelValid);
            this.uiGroupBoxFilter.Controls.Add(this.comboValid);
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(280, 23);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(90, 20);
            // 
            // comboType
            // 
            this.comboType.Location = new System.Drawing.Point(375, 20);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(160, 20);
            this.comboType.TabIndex = 1;
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiGroupBoxFilter.Controls.Add(this.labelType);
            this.uiGroupBoxFilter.Controls.Add(this.comboType);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(550, 23);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(90, 20);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(645, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.filter_Changed);
            this.uiGroupBoxFilter.Controls.Add(this.labelName);
            this.uiGroupBoxFilter.Controls.Add(this.txtName);
            // 
            // labelNumber
            // 
            this.labelNumber.Location = new System.Drawing.Point(10, 51);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(90, 20);
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(105, 48);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(160, 20);
            this.txtNumber.TabIndex = 3;
            this.txtNumber.TextChanged += new System.EventHandler(this.filter_Changed);
            this.uiGroupBoxFilter.Controls.Add(this.labelNumber);
            this.uiGroupBoxFilter.Controls.Add(this.txtNumber);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(280, 51);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(90, 20);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(375, 48);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(160, 20);
            this.txtEmail.TabIndex = 4;
            this.txtEmail.TextChanged += new System.EventHandler(this.filter_Changed);
            this.uiGroupBoxFilter.Controls.Add(this.labelEmail);
            this.uiGroupBoxFilter.Controls.Add(this.txtEmail);
            // 
            // labelGroup
            // 
            this.labelGroup.Location = new System.Drawing.Point(550, 51);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(90, 20);
            // 
            // numGroup
            // 
            this.numGroup.Location = new System.Drawing.Point(645, 48);
            this.numGroup.Name = "numGroup";
            this.numGroup.Size = new System.Drawing.Size(160, 20);
            this.numGroup.TabIndex = 5;
            this.numGroup.Maximum = 200;
            this.numGroup.ValueChanged += new System.EventHandler(this.filter_Changed);
            this.uiGroupBoxFilter.Controls.Add(this.labelGroup);
            this.uiGroupBoxFilter.Controls.Add(this.numGroup);
            // 
            // colValid
            // 
            this.colValid.DataPropertyName = "IsValid";
            this.colValid.Name = "colValid";
            this.colValid.Width = 50;
            // 
            // colId
            // 
            this.colId.DataPropertyName = "ID";
            this.colId.Name = "colId";
            this.colId.Width = 40;
            this.colId.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "Type";
            this.colType.Name = "colType";
            this.colType.Width = 90;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Nome";
            this.colName.Name = "colName";
            this.colName.Width = 140;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "Numero";
            this.colNumber.Name = "colNumber";
            this.colNumber.Width = 130;
            // 
            // colEmail
            // 
            this.colEmail.DataPropertyName = "EMail";
            this.colEmail.Name = "colEmail";
            this.colEmail.Width = 150;
            // 
            // colRingtone
            // 
            this.colRingtone.DataPropertyName = "Ringtone";
            this.colRingtone.Name = "colRingtone";
            this.colRingtone.Width = 60;
            // 
            // colGroup
            // 
            this.colGroup.DataPropertyName = "UID";
            this.colGroup.Name = "colGroup";
            this.colGroup.Width = 60;
            // 
            // gridRubrica
            // 
            this.gridRubrica.AllowUserToAddRows = false;
            this.gridRubrica.AllowUserToDeleteRows = false;
            this.gridRubrica.AutoGenerateColumns = false;
            this.gridRubrica.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colValid,
            this.colId,
            this.colType,
            this.colName,
            this.colNumber,
            this.colEmail,
            this.colRingtone,
            this.colGroup});
            this.gridRubrica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRubrica.Name = "gridRubrica";
            this.gridRubrica.TabIndex = 1;
            this.gridRubrica.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRubrica_RowValidated);
            this.gridRubrica.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridRubrica_DataError);
            // 
            // tableLPControllo
            // 
            this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPControllo.ColumnCount = 3;
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(820, 37);
            this.tableLPControllo.TabIndex = 2;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 3;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 4;
            this.uiButtonCancel.Text = "$Annulla";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // PluginRubrica
            // 
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.ControlBox = false;
            this.Controls.Add(this.gridRubrica);
            this.Controls.Add(this.uiGroupBoxFilter);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginRubrica";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Rubrica";
            this.uiGroupBoxFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRubrica)).EndInit();
            this.tableLPControllo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
