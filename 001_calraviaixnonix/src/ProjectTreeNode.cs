using System.Windows.Forms;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;

namespace calravia.ixnonix
{
    /// <summary>
    /// Node of the project tree: a page, a command or a link of the project.
    /// </summary>
    internal class ProjectTreeNode : TreeNode
    {
        private ItemType _type;
        private GUIObjectInst _guiObj;
        private PageInst _parentPage;
        private int _kind;

        /// <summary>
        /// Costruttore del nodo
        /// </summary>
        /// <param name="text">testo del nodo</param>
        /// <param name="type">tipo dell'oggetto</param>
        /// <param name="guiObj">oggetto del progetto</param>
        /// <param name="parentPage">pagina di riferimento</param>
        /// <param name="kind">0 pagina, 1 comando, 2 link</param>
        public ProjectTreeNode(string text, ItemType type, GUIObjectInst guiObj, PageInst parentPage, int kind)
            : base(text)
        {
            _type = type;
            _guiObj = guiObj;
            _parentPage = parentPage;
            _kind = kind;
            this.ImageIndex = kind;
            this.SelectedImageIndex = kind;
        }

        public ItemType Type
        {
            get { return _type; }
        }

        public GUIObjectInst GuiObj
        {
            get { return _guiObj; }
        }

        public PageInst ParentPage
        {
            get { return _parentPage; }
        }
    }
}
