using System.Windows.Forms;

namespace calravia.TiPABX.LogicalParameter.Gui.Tree
{
    /// <summary>
    /// A tree node whose text is a string-table key until Localize, and which carries the key of
    /// its property grid in the PropGridMap.
    /// </summary>
    class BTTreeNode : TreeNode
    {
        private string textKey;

        public string AttributesKey { get; private set; }

        /// <summary>
        /// When set, the text ends with the number of direct children, e.g. "Derivati(4)".
        /// </summary>
        public bool ShowChildNumber { get; private set; }

        public BTTreeNode(string textKey, string attributesKey, int imageIndex, int selectedImageIndex, bool showChildNumber)
            : base(textKey, imageIndex, selectedImageIndex)
        {
            this.textKey = textKey;
            AttributesKey = attributesKey;
            ShowChildNumber = showChildNumber;
        }

        public void Localize()
        {
            Text = Internationalization.Localize.RM.GetString(textKey);
            if (ShowChildNumber)
                Text += "(" + GetNodeCount(false) + ")";
        }
    }
}
