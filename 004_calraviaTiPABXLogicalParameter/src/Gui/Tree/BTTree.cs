/*
 * Tree view that styles itself on construction and then applies the theme. On demand, it
 * relocalizes node text by walking the first root node and all its descendants depth-first.
 * Disposing the tree also hands its image list to the shared disposal helper.
 */
using System.Drawing;
using System.Windows.Forms;
using static calravia.TiPABX.GenericUtility;

namespace calravia.TiPABX.LogicalParameter.Gui.Tree
{
    class BTTree : TreeView
    {
        public BTTree(ImageList imgList)
        {
            if (imgList != null)
            {
                ImageList = imgList;
            }

            BackColor = Color.OldLace;
            ForeColor = Color.Black;
            LineColor = Color.SteelBlue;
            ShowRootLines = false;
            Tag = "treeView";
            Indent = 19;
            // ApplyTheme runs after the fixed colours and indent are set, so any of these it
            // assigns take precedence.
            ThemeParser.ApplyTheme(this);
        }

        public void Localize()
        {
            if (Nodes.Count > 0)
            {
                // Only the first root and its subtree are walked. Every node reached must be a
                // BTTreeNode, or the cast here or in the loop throws.
                Localize((BTTreeNode)Nodes[0]);
            }
        }

        /// <summary>
        /// Localize all the nodes
        /// </summary>
        private void Localize(BTTreeNode node)
        {
            if (node == null)
                return;

            node.Localize();
            foreach (BTTreeNode n in node.Nodes)
                Localize(n);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The image list is passed to DisposeImageList on every call, including calls where
            // disposing is false.
            GenericUtility.DisposeImageList(ImageList);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.Maroon;
            this.Indent = 19;
            LineColor = Color.Black;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
