using System.Collections.Generic;
using System.Windows.Forms;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.Internationalization;
using Janus.Windows.GridEX;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    public partial class PluginAreaCodes : DevComponents.DotNetBar.Office2007Form, LocalizedObj
    {
        /**
        * Atributo per la gestione dei prefissi
        */

        AreaCodes areaCodes;
        List<AreaCodesDataSource> blockedAreaCodes;
        List<AreaCodesDataSource> notBlockedAreaCodes;

        /**
        * Costruttore
        */

        public PluginAreaCodes()
        {
            InitializeComponent();
            InitializeTags();
            Localize();

            // The lists are created once and reused, since fromModelToGrid clears them rather than
            // replacing them.
            this.blockedAreaCodes=new List<AreaCodesDataSource>();
            this.notBlockedAreaCodes = new List<AreaCodesDataSource>();

            // The theme is applied after InitializeTags, since it works from the Tag values set
            // there.
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
            tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
            uiGroupBoxBlockedAreaCodes.Tag = "standardForm/groupBox";
            uiGroupBoxNotBlockedAreaCodes.Tag = "standardForm/groupBox";
        }
        /**
        * Proprietà per il dialog dei prefissi
        */

        public AreaCodes AreaCodes
        {
            // Every read of this property rewrites the model from the grid lists, so it should be
            // read only after the form has loaded; before Load the lists are empty and the model
            // is left untouched.
            get
            {
                // riconverto il modello
                fromGridToModel();
                return areaCodes;
            }
            set
            {
                areaCodes = value;
            }
        }

        /**
        * Localizzazione dei controlli
        */

        public void Localize()
        {
            this.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.blocks.plugin.areaCodes.caption");
            uiGroupBoxBlockedAreaCodes.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.blocks.plugin.areaCodes.grBlkArCod");
            uiGroupBoxNotBlockedAreaCodes.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.blocks.plugin.areaCodes.grNotBlkArCod");

            uiButtonOK.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("gen.ok");
            uiButtonCancel.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("gen.annulla");
        }

        /**
        * Load di del form. Conversione e formattazione delle grid
        */

        private void PluginAreaCodes_Load(object sender, System.EventArgs e)
        {
            // The lists must be filled before formatGrid binds them, because RetrieveStructure
            // reads the columns from the bound source.
            fromModelToGrid();
            formatGrid(gridNotBlockedAreaCodes,false);
            formatGrid(gridBlockedAreaCodes,true);
            this.gridBlockedAreaCodes.Focus();
        }

        /**
        * Gestisco l'evento per l'inserimento nella grid
        */

        private void gridBlockedAreaCodes_KeyPress(object sender, KeyPressEventArgs e)
        {
            char pressedchar = e.KeyChar;

            // se il carattere premuto non è un numero non lo accetto
            if (!(char.IsNumber(e.KeyChar)))
            {
                // Backspace must pass even though it is not a digit, otherwise a wrong code could
                // not be corrected from the keyboard.
                if (!(pressedchar.ToString().Equals("\b")))
                {
                    e.Handled = true;
                    return;
                }
            }
            

            // se ho già inserito 4 caratteri non me ne accetta altri
            if ((gridBlockedAreaCodes.GetValue("AreaCode").ToString()).Length == 4)
                if (!(e.KeyChar.ToString().Equals("\b")))
                    e.Handled = true;
        }

        private void gridNotBlockedAreaCodes_KeyPress(object sender, KeyPressEventArgs e)
        {
            char pressedchar = e.KeyChar;

            // se il carattere premuto non è un numero non lo accetto
            if (!(char.IsNumber(e.KeyChar)))
            {
                if (!(pressedchar.ToString().Equals("\b")))
                {
                    e.Handled = true;
                    return;
                }
            }

            // se ho già inserito 4 caratteri non me ne accetta altri
            if ((gridNotBlockedAreaCodes.GetValue("AreaCode").ToString()).Length == 4)
                if (!(e.KeyChar.ToString().Equals("\b")))
                    e.Handled = true;
        }

        /**
        * Gestione pulsante OK
        */

        private void uiButtonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /**
        * Gestione pulsante Cancel
        */

        private void uiButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel returns No, not Cancel, so callers must test for OK instead of for Cancel.
            this.DialogResult = DialogResult.No;
        }

        /**
        * Formattazione delle colonne della grid
        */

        private void formatGrid(GridEX grid, bool blocked)
        {

            //configuro la grid
            List<AreaCodesDataSource> source;
            string caption;

            if (blocked)
            {
                source = blockedAreaCodes;
                caption= calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.blocks.plugin.areaCodes.gridBlkArCod.colCaption");
            }
            else
            {
                source = notBlockedAreaCodes;
                caption = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.blocks.plugin.areaCodes.gridNotBlkArCod.colCaption");
            }

            // RetrieveStructure rebuilds the columns, so the caption, width and edit settings
            // below must follow it or they would be lost.
            grid.SetDataBinding(source, string.Empty);
            grid.RetrieveStructure();
            // The ordinal is only a row number and cannot be edited; only AreaCode goes back to
            // the model.
            grid.RootTable.Columns["Ordinal"].EditType = EditType.NoEdit;
            grid.RootTable.Columns["Ordinal"].TextAlignment = TextAlignment.Center;
            grid.RootTable.Columns["Ordinal"].Caption = string.Empty;
            grid.RootTable.Columns["AreaCode"].Caption = caption;
            grid.RootTable.Columns["Ordinal"].Width = 100;
            // The code column takes the width left over after the 100-pixel ordinal column and a
            // 4-pixel margin. Example: 300 - 100 - 4 = 196.
            grid.RootTable.Columns["AreaCode"].Width = grid.Width - 100 - 4;
        }


        /*
        * Conversione dal modello
        */

        private void fromModelToGrid()
        {
            AreaCodesDataSource ds;
            int i = 1;

            // carico l'elenco dei prefissi bloccati
            blockedAreaCodes.Clear();
            if (areaCodes.BlockedAreaCodes!=null && areaCodes.BlockedAreaCodes.Count>0)
            {
                foreach (string areaCode in areaCodes.BlockedAreaCodes)
                {
                    ds = new AreaCodesDataSource(i++, areaCode);
                    blockedAreaCodes.Add(ds);
                }
            }
            // Pads the list to rows numbered up to 8, so the grid always shows at least eight
            // rows. Example: 3 stored codes take ordinals 1 to 3 and the loop adds empty rows 4 to
            // 8. With 7 codes, i is 8 and the loop adds the single empty row 8; with 8 or more
            // codes, no padding is added.
            for (int j = i; j <= 8; j++)
            {
                ds = new AreaCodesDataSource(j, string.Empty);
                blockedAreaCodes.Add(ds);
            }

            // carico l'elenco dei prefissi non bloccati
            i = 1;
            notBlockedAreaCodes.Clear();
            if (areaCodes.NotBlockedAreaCodes!=null && areaCodes.NotBlockedAreaCodes.Count>0)
            {
                foreach (string areaCode in areaCodes.NotBlockedAreaCodes)
                {
                    ds = new AreaCodesDataSource(i++, areaCode);
                    notBlockedAreaCodes.Add(ds);
                }
            }
            // Same padding as the blocked list: a list with fewer than eight codes gets empty rows
            // up to ordinal 8.
            for (int j=i;j<=8;j++)
            {
                ds = new AreaCodesDataSource(j, string.Empty);
                notBlockedAreaCodes.Add(ds);
            }
        }

        /**
        * Conversione nel modello
        */

        private void fromGridToModel()
        {
            // An empty row list means the grid was never filled, and the model's list is then kept
            // as it was instead of being cleared.
            if (blockedAreaCodes!=null && blockedAreaCodes.Count > 0)
            {
                // carico l'elenco dei prefissi bloccati
                areaCodes.BlockedAreaCodes.Clear();
                foreach (AreaCodesDataSource ds in blockedAreaCodes)
                {
                    // Blank or whitespace-only rows are padding and are dropped, so the model
                    // holds only real codes. Their order follows the grid rows.
                    if (!(ds.AreaCode.Trim().Equals(string.Empty)))
                        areaCodes.AddBlockedArea(ds.AreaCode);
                }
            }

            // carico l'elenco dei prefissi non bloccati
            if ((notBlockedAreaCodes!=null) && notBlockedAreaCodes.Count>0)
            {
                areaCodes.NotBlockedAreaCodes.Clear();
                foreach (AreaCodesDataSource ds in notBlockedAreaCodes)
                {
                    if (!(ds.AreaCode.Trim().Equals(string.Empty)))
                        areaCodes.AddNotBlockedArea(ds.AreaCode);
                }
            }
        }
    }
}
