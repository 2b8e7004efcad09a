/*
 * Janus button bar entry tied to a GUIObject, showing that object's description as its text and
 * its toolbox image as its picture.
 */
using Janus.Windows.ButtonBar;

namespace calravia.ixnonix.Entity2
{
    class BTButtonBarItem : ButtonBarItem
    {
        private GUIObject guiObj;
        public GUIObject GUIObj { get { return guiObj; } set { guiObj = value; } }

        public BTButtonBarItem(GUIObject guiObj)
            : base(guiObj.Description)
        {
            this.guiObj = guiObj;
            this.Image = guiObj.ToolboxlImage;
        }
    }
}
