using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;

namespace calravia.ixnonix
{
    /// <summary>
    /// Used to manage a Tree of pages
    /// </summary>
    internal class PagesTreeManager
    {
        /// <summary>
        /// Page Type constant
        /// </summary>
        const int CPage = 0;

        /// <summary>
        /// Command Type Constant
        /// </summary>
        const int CCmd = 1;

        /// <summary>
        /// Link Type Constant
        /// </summary>
        const int CLnk = 2;

        /// <summary>
        /// Event that occurs when an actual Page Changes
        /// </summary>
        public event TreePageChanged TreePageChangedEvent;
        
        /// <summary>
        /// Event that occurs when a Full Path of an Item Changes
        /// </summary>
        public event FullPathChanged FullPathChangedEvent;
     
        /// <summary>
        /// Event that occurs when an Item Is Selected
        /// </summary>
        public event ItemSelectedChanged ItemSelectedChangedEvent;

        /// <summary>
        /// Used to set the tree of pages
        /// </summary>
        private TreeView pagesTree;

        /// <summary>
        /// Project to traverse
        /// </summary>
        private Project project;

        /// <summary>
        /// Hashtable where key is pageSessionID or pageSessionID_cid
        /// </summary>
        private Hashtable hNode;

        /// <summary>
        /// Current Page Node in use
        /// </summary>
        private ProjectTreeNode currentPageNode;

        /// <summary>
        /// Current Node in use
        /// </summary>
        private ProjectTreeNode currentNode;

        /// <summary>
        /// Default initializer
        /// </summary>
        public PagesTreeManager(TreeView tree)
        {
            // Only double clicks are hooked here; programmatic selection goes through SelectNode.
            this.pagesTree = tree;
            this.hNode = new Hashtable();
            this.pagesTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(pagesTree_NodeMouseDoubleClick);
        }

        /// <summary>
        /// pagesTree double click event handler
        /// </summary>
        void pagesTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.ItemSelectedChangedEvent != null)
            {
                // On a page node GuiObj is a PageInst, so the "as" cast yields null and listeners
                // receive a null item.
                this.ItemSelectedChangedEvent((e.Node as ProjectTreeNode).ParentPage, (e.Node as ProjectTreeNode).GuiObj as ItemInst);
            }
        }

        /// <summary>
        /// Used to update the current tree with a new <paramref name="project"/>
        /// </summary>
        public void UpdateProjectTree(Project project, bool commandVisible, bool linkVisible)
        {
            // The tree and the lookup table are cleared before the project is read, so a project
            // without pages leaves both empty and the current nodes unchanged.
            this.pagesTree.Nodes.Clear();
            this.project = project;
            this.hNode.Clear();
            PageInst rootPage;
            // An empty page list throws here and is turned into an early return.
            try { rootPage = project.Pages[0]; }
            catch (Exception) { return; }
            ProjectTreeNode root = new ProjectTreeNode(rootPage.Descr, ItemType.Page, rootPage, rootPage, CPage);
            this.hNode.Add(rootPage.SessionId, root);

            // The root page and its whole replica chain all hang their items directly on the root
            // node; only the first replica is stored in the table.
            AppendItem(root, rootPage, commandVisible, linkVisible);
            int count = 1;
            PageInst currPage = rootPage;
            while (currPage.NextReplica != null)
            {
                count++;
                currPage = currPage.NextReplica;
                this.AppendItem(root, currPage, commandVisible, linkVisible);
            }

            // This assumes the root replicas occupy the first count slots of the project; later
            // pages are visited in index order, so a father must come before its children to be
            // found.
            for (int i = count; i < project.PageCount; i++)
            {
                PageInst p = project[i];
                int fatherSessionId = (int)p.FatherPage;
                // Keys are boxed ints; a father missing from the table gives null and the page is
                // attached to the root instead.
                TreeNode fatherNode = (TreeNode)this.hNode[fatherSessionId];
                string text = p.Descr;

                if (p.IsInPageGroup)
                {
                    // Grouped pages show a one-based replica number, for example ReplicaId 0 gives
                    // "Descr - 1".
                    text = string.Format("{0} - {1}", text, p.ReplicaId + 1);
                }

                ProjectTreeNode node = new ProjectTreeNode(text, ItemType.Page, p, p, CPage);

                if (fatherNode != null) fatherNode.Nodes.Add(node);
                else root.Nodes.Add(node);

                this.AppendItem(node, p, commandVisible, linkVisible);

                // Where several pages share a session id, the first one added keeps the key.
                if (this.hNode[p.SessionId] == null)
                {
                    this.hNode.Add(p.SessionId, node);
                }
            }

            this.pagesTree.Nodes.Add(root);
            this.currentPageNode = root;
            this.currentNode = root;
        }

        /// <summary>
        /// Append all items of node to <paramref name="node" />
        /// </summary>
        private void AppendItem(ProjectTreeNode node, PageInst page, bool commandVisible, bool linkVisible)
        {
            List<ItemInst> itemList = page.GetItemsList();
            foreach (ItemInst item in itemList)
            {
                if (item.GUIObj is Command)
                {
                    if (commandVisible)
                    {
                        String text = item.Descr;
                        ProjectTreeNode itemNode = new ProjectTreeNode(text, ItemType.Command, item, page, CCmd);
                        node.Nodes.Add(itemNode);
                        // The key joins the session id and cid as a string, so session 1 with cid
                        // 23 and session 12 with cid 3 both give "123" and only the first is
                        // stored.
                        if (this.hNode[page.SessionId + "" + item.Cid] == null)
                        {
                            this.hNode.Add(page.SessionId + "" + item.Cid, itemNode);
                        }
                    }
                }
                else if (item.GUIObj is Link)
                {
                    if (linkVisible)
                    {
                        String text = item.Descr;
                        // For a link, the node's parent page is the linked target page, not the
                        // page that contains the link.
                        PageInst pageInst=  IXNONIXHelper.controller.GetProject().GetPageFromSessionID(item.LinkedPageID);
                        ProjectTreeNode itemNode = new ProjectTreeNode(text, ItemType.Link, item, pageInst, CLnk);
                        node.Nodes.Add(itemNode);
                        if (this.hNode[page.SessionId + "" + item.Cid] == null)
                        {
                            this.hNode.Add(page.SessionId + "" + item.Cid, itemNode);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Expand all nodes in tree
        /// </summary>
        public void ExpandTree()
        {
            this.pagesTree.ExpandAll();
        }

        /// <summary>
        /// Collapse all nodes in tree
        /// </summary>
        public void CollapseTree()
        {
            this.pagesTree.CollapseAll();
        }

        /// <summary>
        /// Select Node with key <paramref name="pageSessionID"/>
        /// </summary>
        public void SelectNode(int pageSessionID, bool callBack)
        {
            // Unknown ids are ignored, so selection and colouring stay as they were.
            if (this.hNode[pageSessionID] == null) { return; }
            this.SelectNode((TreeNode)this.hNode[pageSessionID], callBack);
        }

        /// <summary>
        /// Select a Node
        /// </summary>
        public void SelectNode(TreeNode n, bool callBack)
        {
            if (n == null) { return; }

            // The cast assumes every node in this tree is a ProjectTreeNode.
            ProjectTreeNode pn = (ProjectTreeNode)n;
            if (pn.Type == ItemType.Page)
            {
                this.PageSelected(pn, callBack);
            }
            else
            {
                this.ItemSelected(pn,callBack);
            }

            this.UpdateCurrentNodesColor();
        }

        /// <summary>
        /// Notify that when a page is selected, it is the new current page
        /// </summary>
        private void PageSelected(ProjectTreeNode node, bool callBack)
        {
            // Events fire only when the page really changes; callBack false suppresses only the
            // page event, while the full path event is always raised.
            if (this.currentPageNode != node)
            {
                PageInst pageInst = (PageInst)node.GuiObj;

                if (this.TreePageChangedEvent != null)
                {
                    if(callBack)
                        this.TreePageChangedEvent(pageInst);
                }

                if (this.FullPathChangedEvent != null)
                {
                    // The path is upper-cased before it is reported.
                    this.FullPathChangedEvent(node.FullPath.ToUpper());
                }

                this.currentPageNode = node;
            }

            this.currentNode = node;
        }

        /// <summary>
        /// Notify that an item is selected , update page as current page if needed
        /// </summary>
        private void ItemSelected(ProjectTreeNode node, bool callBack)
        {
            // The parent is read before the repeat check, so an item node without a parent throws
            // even when it is already current.
            ProjectTreeNode fatherNode = (ProjectTreeNode)node.Parent;
            PageInst fatherPageInst = (PageInst)fatherNode.GuiObj;

            if (node == this.currentNode)
            {
                return;
            }

            // Selecting an item on another page first makes that page current and raises its page
            // events.
            if (this.currentPageNode != fatherNode)
            {
                this.PageSelected(fatherNode,callBack);
            }

            ItemInst itemInst = (ItemInst)node.GuiObj;

            if (this.ItemSelectedChangedEvent != null)
            {
                if (callBack)
                    this.ItemSelectedChangedEvent(fatherPageInst, itemInst);
            }

            this.currentNode = node;
        }

        /// <summary>
        /// Update the color of current nodes (page and Item)
        /// </summary>
        private void UpdateCurrentNodesColor()
        {

            this.pagesTree.SelectedNode = this.currentNode;

            this.currentPageNode.Expand();
            this.currentPageNode.EnsureVisible();
            // Every node in the table is reset first; nodes kept out of the table because of
            // duplicate keys keep their old colours.
            foreach (Object o in this.hNode.Values)
            {
                ((ProjectTreeNode)o).BackColor = SystemColors.Control;
                ((ProjectTreeNode)o).ForeColor = Color.Black;
            }

            this.currentPageNode.BackColor = SystemColors.ActiveCaption;
            this.currentPageNode.ForeColor = Color.Yellow;
        }
    }
}
