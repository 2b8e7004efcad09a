using System;
using System.Windows.Forms;
using calravia.TiPABX.Internationalization;
using calravia.TiPABX.LogicalParameter.Parser;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    public partial class PluginLineeUrbane : DevComponents.DotNetBar.Office2007Form, LocalizedObj
    {
        private string xmlConf;
        private string[,] linee;

        ///.ctor
        public PluginLineeUrbane()
        {
            InitializeComponent();
            InitializeTags();
            //applica lo stile del tema caricato
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        ///.ctor
        public PluginLineeUrbane(string xmlConf)
        {
            // Kept so InitSelection can reload the same file later; with the parameterless
            // constructor it stays null.
            this.xmlConf = xmlConf;
            InitializeComponent();
            InitializeTags();

            //Lettura di tutte le linee urbane dal file XML
            LoadData(xmlConf);

            // Runs after LoadData because it needs linee to rebuild the rows with localized texts.
            Localize();

            //applica lo stile del tema caricato
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// Tags are set before the theme is applied so the theme can look up the style for each
        /// tagged control.
        /// </summary>
        private void InitializeTags()
        {
            // standard
            this.Tag = "standardForm/mainOffice2007Form";
            // general
            tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
        }

        ///<summary>
        /// Caricamento delle linee urbane presenti nel file xml
        ///</summary>
        private void LoadData(string xmlConf)
        {
            //Lettura di tutte le linee urbane dal file XML
            try
            {
                linee = XMLConfigManager.LoadLineeUrbane(xmlConf);
            }
            catch (Exception e1)
            {
                // On a load failure the error is shown and linee keeps its previous value, which
                // is null on first load, so the form still opens with an empty list.
                MessageBox.Show(e1.Message, Internationalization.Localize.RM.GetString("err.exception"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Length of a 2-D array counts every cell, so with two columns per row Length / 2 is
            // the row count, e.g. 6 lines give Length 12 and i runs 0..5. Column 0 is the line ID,
            // column 1 a resource key.
            for (Int32 i = 0; i < linee.Length / 2; i++)
            {
                ListViewItem item = new ListViewItem();
                item.ImageIndex = 0;
                item.Text = linee[i, 0];
                //La descrizione delle linee verrà tarata
                //dalla configurazione dell'impianto
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.description")));
                // The second column from the file is used as a resource key, so its localized text
                // is shown, not the raw value.
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Internationalization.Localize.RM.GetString(linee[i, 1])));
                listLU.Items.Add(item);
            }
        }

        ///<summary>
        ///pulsante uscita
        ///</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel reports No rather than Cancel, so callers must test for OK to know the user
            // confirmed.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        ///<summary>
        ///Deseleziono tutte le linee
        ///</summary>
        public void ResetSelection()
        {
            foreach (ListViewItem item in this.listLU.Items)
            {
                item.Checked = false;
            }
        }

        ///<summary>
        ///Seleziono tutte le linee
        ///</summary>
        public void SelectAll()
        {
            foreach (ListViewItem item in this.listLU.Items)
            {
                item.Checked = true;
            }
        }

        ///<summary>
        ///inizializzo il form settando le linee selezionate
        ///passate in input col seguene formato: 
        ///"L1|L4|L7|..."
        ///NOTA: il numero della linee parte da 1 (non da 0)
        ///</summary>
        public void InitSelection(string idList)
        {
            // Reloads the file and rebuilds the rows on every call, so each init starts from the
            // current configuration; Localize then clears and refills the same rows, leaving one
            // copy of each line.
            LoadData(xmlConf);
            Localize();
            ResetSelection();
            if (idList == null)
            {
                return;
            }
            string[] lineeSel = idList.Split('|');

            for (int i = 0; i < lineeSel.Length; i++)
            {
                foreach (ListViewItem item in this.listLU.Items)
                {
                    // Only the item text is trimmed, not the requested ID, so " L4" in idList
                    // never matches; an ID that matches no line is silently ignored.
                    if (item.Text.Trim().Equals(lineeSel[i]))
                    {
                        item.Checked = true;
                    }
                }
            }
        }

        ///<summary>
        ///Restituisce le linee selezionate
        ///ritorna una stringa nel sequente formato: 
        ///"L1|L4|L7|..." (se non è stato selezionato nulla stringa vuota)
        ///NOTA: il numero della linee parte da 1 (non da 0)
        ///</summary>
        public string GetSelection()
        {
            // Empty string, not null, when nothing is checked; InitSelection with "" splits to one
            // empty ID that matches no line.
            string idList = "";
            bool isFirst = true;
            foreach (ListViewItem item in this.listLU.Items)
            {
                if (item.Checked == true)
                {
                    if (!isFirst)
                    {
                        idList += "|";
                    }
                    // Returns the untrimmed item text, while InitSelection compares trimmed text,
                    // so round-tripping only matches when the configured IDs carry no surrounding
                    // spaces.
                    idList += item.Text;
                    isFirst = false;
                }
            }
            return idList;
        }

        ///<summary>
        ///Conferma della selezione
        ///</summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #region LocalizedObj Membri di

        public void Localize()
        {
            // FORM
            this.Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.caption");
            //tabelLPControllo
            this.uiButtonOK.Text = Internationalization.Localize.RM.GetString("gen.ok");
            this.uiButtonCancel.Text = Internationalization.Localize.RM.GetString("gen.annulla");

            // Column order must match the designer's AddRange order: line, description, selection
            // mode.
            this.listLU.Columns[0].Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.idLinea");
            this.listLU.Columns[1].Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.descrLinea");
            this.listLU.Columns[2].Text = Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.modSel");


            // Testi dinamici della tabella
            listLU.Items.Clear();
            // Items were just cleared, so when loading failed the list stays empty instead of
            // keeping stale rows.
            if (linee == null)
            {
                return;
            }
            for (Int32 i = 0; i < linee.Length / 2; i++)
            {
                ListViewItem item = new ListViewItem();
                item.ImageIndex = 0;
                item.Text = linee[i, 0];
                // La descrizione delle linee verrà tarata
                // dalla configurazione dell'impianto
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.linUrbSel.description")));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Internationalization.Localize.RM.GetString(linee[i, 1])));
                listLU.Items.Add(item);
            }
        }

        #endregion
    }
}
