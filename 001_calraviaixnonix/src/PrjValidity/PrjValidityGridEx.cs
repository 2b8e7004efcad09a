using System;
using System.Drawing;
using Janus.Windows.GridEX;

using calravia.ixnonix.Utility;
using CalraVia.Core.Validation.NodeListValidation;
using CalraVia.GUI.CommonComponents.Grids;
using CalraVia.GUI.CommonComponents.Grids.GridEXes;
using calravia.ixnonix.PropertyGrids;

namespace calravia.ixnonix.PrjValidity
{
    public class PrjValidityGridEx : BTGridEx
    {
        public PrjValidityGridEx()
        {
            if (GenericUtility.ThemeParser != null)
                GenericUtility.ThemeParser.ApplyTheme(this);
        }

        public PrjValidityGridEx(string nodeName,
                    System.Windows.Forms.ImageList imageList)
            : base(String.Empty, null)
        {
            if (GenericUtility.ThemeParser != null)
                GenericUtility.ThemeParser.ApplyTheme(this);
        }

        #region Metodi

        bool _lockDraw = false;

        [ Obsolete()]
        public sealed override bool CheckValidity()
        {
            return true;
        }

        public override void SetData(object data)
        { }

        public override void Draw(string nodeLabel)
        { }

        public override bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus)
        {
            nodeStatus = new NodeStatus();  
            return true;
        }

        #endregion
       
     	protected override void OnFormattingRow(RowLoadEventArgs e)
        {
            if (_lockDraw)
                return;

            base.OnFormattingRow(e);

            GridEXFormatStyle gridStyle = new GridEXFormatStyle();
            gridStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Near;
            e.Row.Cells["Type"].FormatStyle = gridStyle;

            switch ((e.Row.DataRow as GridMessage).MsgType)
            {
                case MessageType.Error:
                    e.Row.Cells["Type"].Image = Images.error;
                    break;
                case MessageType.Warning:
                    e.Row.Cells["Type"].Image = Images.sign_warning;
                    break;
            }
        }

        public void FormatGrid()
        {
            this.ColumnAutoResize = true;
            this.AlternatingColors = true;
            this.GroupByBoxVisible = false;
            this.Font = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point, 0);

            //Inserimento icona messaggio
            GridEXColumn column = new GridEXColumn("Type");
            this.RootTable.Columns.Insert(0, column);
            column.Caption = string.Empty;
            column.EditType = EditType.NoEdit;
            column.HeaderAlignment = TextAlignment.Center;
            column.TextAlignment = TextAlignment.Near;
            column.Width = 25;
            column.Visible = true;
            column.AllowSort = false;
            column.AllowSize = false;
  
            this.RootTable.Columns["MsgType"].Visible = false;
            this.RootTable.Columns["EntytyRef"].Visible = false;
            this.RootTable.Columns["Desc"].Visible = true;
            this.RootTable.Columns["Desc"].Caption = GenericUtility.RM.GetString("gui.prjValidityManager.grid.colCaption.Desc");
            this.RootTable.Columns["Desc"].EditType = EditType.NoEdit;
            this.RootTable.Columns["Desc"].HeaderAlignment = TextAlignment.Center;
            this.RootTable.Columns["Desc"].TextAlignment = TextAlignment.Near;
            this.RootTable.Columns["Desc"].WordWrap = true; 
            this.RootTable.Columns["Desc"].MaxLines = 5;   
            this.RootTable.Columns["Desc"].AllowSort = false;  
            
        }

        internal void LockDraw()
        {
           _lockDraw = true;
        }
        internal void UnlockDraw()
        {
            _lockDraw = false;
        }

    }
}
