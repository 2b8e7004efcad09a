/*
 * Panel for one Command, sized to its CGrid, whose cell panels GUIPanelCreator adds; callers can
 * update a text or image cell by its numeric id.
 */
using calravia.ixnonix.Entity2;
using System.Windows.Forms;

namespace calravia.ixnonix
{
    internal class PanelCommand : PanelItem
    {
        public Command Cmd
        {
            get
            {
                return (Command)this.item;
            }
        }

        public PanelCommand(Command cmd)
            : base(cmd)
        {
            this.Width = cmd.CGrid.Width;
            this.Height = cmd.CGrid.Heigth;
        }

        internal string SetTextValue(string txtId, string value)
        {
            string ret = value;
            foreach (Control c in this.Controls)
            {
                // txtId is parsed for each child checked; only the first PanelCBoxText with a
                // matching id is updated, and with no match the input value is returned unchanged.
                if (c is PanelCBoxText && (c as PanelCBoxText).GetTextId() == short.Parse(txtId))
                {
                    ret = (c as PanelCBoxText).SetText(ret, true);
                    break;
                }
            }
            
            return ret;
        }

        internal void SetImageValue(string imgId, string imgName)
        {
 	        foreach (Control c in this.Controls)
            {
                // Unlike the text case, there is no break, so every image selector with a matching
                // id is updated.
                if (c is PanelCBoxImageSelector && (c as PanelCBoxImageSelector).GetImageId() == short.Parse(imgId))
                {
                    (c as PanelCBoxImageSelector).SetImage(imgName);
                }
            }
        }
    }
}
