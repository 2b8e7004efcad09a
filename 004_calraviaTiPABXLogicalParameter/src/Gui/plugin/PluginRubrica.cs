using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calravia.TiPABX.Internationalization;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Service;
using DevComponents.DotNetBar;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// The address-book editor: the items of a copy of the address book in a grid, narrowed by a
    /// filter (RubricaFilter.Select). OK needs every valid item to pass RubricaItem's validation.
    /// </summary>
    public partial class PluginRubrica : Office2007Form, LocalizedObj
    {
        private const int allValues = -1;

        private Rubrica rubrica;
        private Rubrica workingCopy;

        public PluginRubrica()
        {
            InitializeComponent();
            InitializeTags();
            Localize();
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// The setter takes the model and edits a copy of it; the getter writes the copy into the
        /// model, so it is read only after OK.
        /// </summary>
        public Rubrica Rubrica
        {
            get
            {
                workingCopy.Copy(ref rubrica);
                return rubrica;
            }
            set
            {
                rubrica = value;
                workingCopy = value.Clone();
                ApplyFilter();
            }
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
            tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
            uiGroupBoxFilter.Tag = "standardForm/groupBox";
        }

        public void Localize()
        {
            this.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.caption");
            uiGroupBoxFilter.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.filter");
            labelValid.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.valid");
            labelType.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.type");
            labelName.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.name");
            labelNumber.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.number");
            labelEmail.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.email");
            labelGroup.Text = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.group");

            colValid.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.valid");
            colId.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.id");
            colType.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.type");
            colName.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.name");
            colNumber.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.number");
            colEmail.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.email");
            colRingtone.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.ringtone");
            colGroup.HeaderText = Internationalization.Localize.RM.GetString("logPar.rubric.plugin.col.group");

            // Value allValues stands for no filter; the valid filter takes 1 (valid) and 0 (not
            // valid), the type filter the RubricaItem types.
            List<KeyValuePair<int, string>> validValues = new List<KeyValuePair<int, string>>();
            validValues.Add(new KeyValuePair<int, string>(allValues, Internationalization.Localize.RM.GetString("logPar.rubric.plugin.all")));
            validValues.Add(new KeyValuePair<int, string>(1, Internationalization.Localize.RM.GetString("logPar.rubric.plugin.valid")));
            validValues.Add(new KeyValuePair<int, string>(0, Internationalization.Localize.RM.GetString("logPar.rubric.plugin.notValid")));
            SetValueList(comboValid, validValues);

            List<KeyValuePair<int, string>> typeValues = GetTypeValues();
            colType.DataSource = typeValues;
            colType.ValueMember = "Key";
            colType.DisplayMember = "Value";
            typeValues = new List<KeyValuePair<int, string>>(typeValues);
            typeValues.Insert(0, new KeyValuePair<int, string>(allValues, Internationalization.Localize.RM.GetString("logPar.rubric.plugin.all")));
            SetValueList(comboType, typeValues);

            uiButtonOK.Text = Internationalization.Localize.RM.GetString("gen.ok");
            uiButtonCancel.Text = Internationalization.Localize.RM.GetString("gen.annulla");
        }

        private static List<KeyValuePair<int, string>> GetTypeValues()
        {
            List<KeyValuePair<int, string>> values = new List<KeyValuePair<int, string>>();
            for (int type = RubricaItem.AddressBookItemType_Tel; type <= RubricaItem.AddressBookItemType_Centr; type++)
                values.Add(new KeyValuePair<int, string>(type, Internationalization.Localize.RM.GetString("logPar.rubric.plugin.type" + type)));
            return values;
        }

        /// <summary>
        /// Fills a filter combo and keeps its selection, the first entry when there was none.
        /// </summary>
        private void SetValueList(ComboBox combo, List<KeyValuePair<int, string>> values)
        {
            int selected = combo.SelectedIndex;
            combo.SelectedIndexChanged -= new EventHandler(filter_Changed);
            combo.DataSource = values;
            combo.ValueMember = "Key";
            combo.DisplayMember = "Value";
            combo.SelectedIndex = selected >= 0 ? selected : 0;
            combo.SelectedIndexChanged += new EventHandler(filter_Changed);
        }

        private void filter_Changed(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Shows the items of the copy that match the filter; group 0 means every group.
        /// </summary>
        private void ApplyFilter()
        {
            if (workingCopy == null)
                return;

            gridRubrica.DataSource = RubricaFilter.Select(workingCopy.Items,
                (int)comboValid.SelectedValue,
                (int)numGroup.Value,
                (int)comboType.SelectedValue,
                txtName.Text, txtNumber.Text, txtEmail.Text);
        }

        /// <summary>
        /// An edited row shows what its validation finds wrong.
        /// </summary>
        private void gridRubrica_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridRubrica.Rows.Count)
                return;
            RubricaItem item = gridRubrica.Rows[e.RowIndex].DataBoundItem as RubricaItem;
            if (item == null)
                return;
            item.ValidateItem();
            gridRubrica.Rows[e.RowIndex].ErrorText = item.Status == RubricaItem.AddressBookItemStatus_Valid ? string.Empty :
                Internationalization.Localize.RM.GetString("logPar.rubric.plugin.err.invalidItem", new string[] { item.ID.ToString() });
        }

        private void gridRubrica_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// The first item that fails its validation is reported and keeps the dialog open.
        /// </summary>
        private void uiButtonOK_Click(object sender, EventArgs e)
        {
            gridRubrica.EndEdit();
            foreach (RubricaItem item in workingCopy.Items)
            {
                item.ValidateItem();
                if (item.Status != RubricaItem.AddressBookItemStatus_Valid)
                {
                    MessageBox.Show(Internationalization.Localize.RM.GetString("logPar.rubric.plugin.err.invalidItem", new string[] { item.ID.ToString() }),
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
