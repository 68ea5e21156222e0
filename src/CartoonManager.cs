/*
 * Binds a TreeView to the shared cartoon list in AllResourceSet.Control and shows one checkable
 * node per cartoon, with the cartoon's name as the node text. Mouse, keyboard and context-menu
 * input all lead to DoMenuFunction. It changes the list first, then mirrors the change on the tree
 * nodes and the ControlEdit editor, and reports it through Config.FileChange. Nodes are matched to
 * cartoons only by name and by position, so the tree must keep the list's names in the list's
 * order. Reset re-reads the list reference and rebuilds the tree from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telsavan
{
    public class CartoonManager
    {
        private TreeView m_tree;
        private ControlEdit m_editControl;
        /// <summary>
        /// This is the same object as AllResourceSet.Control.m_cartoon, read here and again in
        /// Reset. Names in it are unique, which lets a node's text find its cartoon.
        /// </summary>
        private SourceList<FrameCartoon> m_list;

        /// <summary>
        /// Items are looked up by position, both in GetMenuItem and in m_menu_ItemClicked.
        /// </summary>
        private ContextMenuStrip m_menu = new ContextMenuStrip();

        public CartoonManager(TreeView tree, ControlEdit edit)
        {
            m_tree = tree;
            m_editControl = edit;
            m_list = AllResourceSet.Control.m_cartoon;
            m_tree.MouseDown += new MouseEventHandler(m_tree_MouseDown);
            m_tree.DoubleClick += new EventHandler(m_tree_DoubleClick);
            m_tree.AfterCheck += new TreeViewEventHandler(m_tree_AfterCheck);
            m_tree.KeyDown += new KeyEventHandler(m_tree_KeyDown);

            // The add order must match MenuType: Add, Delete, Rename, Copy, Paste, Debug, Move Up,
            // Move Down. The shortcut hints only label the keys that m_tree_KeyDown handles.
            m_menu.Items.Add(Language.添加);
            m_menu.Items.Add(Language.删除);
            m_menu.Items.Add(Language.重命名);
            m_menu.Items.Add(Language.复制 + " (Ctrl+C)");
            m_menu.Items.Add(Language.粘贴 + " (Ctrl+V)");
            m_menu.Items.Add(Language.调试);
            m_menu.Items.Add(Language.上移 + " (U)");
            m_menu.Items.Add(Language.下移 + " (D)");


            m_menu.ItemClicked += new ToolStripItemClickedEventHandler(m_menu_ItemClicked);
        }

        /// <summary>
        /// Ctrl+C copies and Ctrl+V pastes, while plain U and D move the selected node. Any press
        /// with Alt or Shift is ignored, so Shift+U, for example, does nothing.
        /// </summary>
        private void m_tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt || e.Shift)
            {
                return;
            }
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    DoMenuFunction(MenuType.Copy);
                }
                else if (e.KeyCode == Keys.V)
                {
                    DoMenuFunction(MenuType.Paste);
                }
            }
            else
            {
                if (e.KeyCode == Keys.U)
                {
                    DoMenuFunction(MenuType.MoveUp);
                }
                else if (e.KeyCode == Keys.D)
                {
                    DoMenuFunction(MenuType.MoveDown);
                }
            }
        }

        /// <summary>
        /// Writes the checkbox state back to the cartoon with the node's name and reports the
        /// change.
        /// </summary>
        private void m_tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            m_list.Find(node.Text).isEnabled = node.Checked;
            Config.FileChange();
        }

        /// <summary>
        /// Adds one node per cartoon in list order, so a node's index equals its cartoon's list
        /// index, which MoveUp and MoveDown rely on.
        /// </summary>
        public void Reset()
        {
            m_list = AllResourceSet.Control.m_cartoon;
            m_tree.Nodes.Clear();
            // Setting Checked below raises AfterCheck. Detaching the handler first keeps the
            // rebuild from writing back to the list and calling Config.FileChange.
            m_tree.AfterCheck -= m_tree_AfterCheck;
            foreach (var item in m_list)
            {
                m_tree.Nodes.Add(item.Name).Checked = item.isEnabled;
            }
            m_tree.AfterCheck += m_tree_AfterCheck;
        }

        /// <summary>
        /// Indexes by enum value. For example, MenuType.Paste (4) gives the fifth item added in the
        /// constructor.
        /// </summary>
        private ToolStripItem GetMenuItem(MenuType t)
        {
            return m_menu.Items[(int)t];
        }

        /// <summary>
        /// Opens the selected cartoon in the editor, and does nothing when no node is selected.
        /// </summary>
        private void m_tree_DoubleClick(object sender, EventArgs e)
        {
            TreeNode select = m_tree.SelectedNode;

            if (select != null)
            {
                m_editControl.ShowEditor(m_list.Find(select.Text));
            }
        }

        private void m_tree_MouseDown(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null over empty space, so the assignment below then clears the
            // selection.
            TreeNode item = m_tree.GetNodeAt(e.X, e.Y);

            // Any button selects first, so the menu and the shortcuts act on the node that was
            // clicked.
            m_tree.SelectedNode = item;

            // Actions that need a node are enabled only when one was hit. Add stays enabled either
            // way.
            if (e.Button == MouseButtons.Right)
            {
                if (item != null)
                {
                    GetMenuItem(MenuType.Delete).Enabled = true;
                    GetMenuItem(MenuType.Rename).Enabled = true;
                    GetMenuItem(MenuType.Copy).Enabled = true;
                    GetMenuItem(MenuType.MoveUp).Enabled = true;
                    GetMenuItem(MenuType.MoveDown).Enabled = true;
                    GetMenuItem(MenuType.Debug).Enabled = true;
                }
                else
                {
                    GetMenuItem(MenuType.Delete).Enabled = false;
                    GetMenuItem(MenuType.Rename).Enabled = false;
                    GetMenuItem(MenuType.Copy).Enabled = false;
                    GetMenuItem(MenuType.MoveUp).Enabled = false;
                    GetMenuItem(MenuType.MoveDown).Enabled = false;
                    GetMenuItem(MenuType.Debug).Enabled = false;
                }

                // Paste is offered only when the clipboard holds data in the format that Copy
                // writes.
                if (Clipboard.GetData(Config.CartoonCopyString) != null)
                {
                    GetMenuItem(MenuType.Paste).Enabled = true;
                }
                else
                {
                    GetMenuItem(MenuType.Paste).Enabled = false;
                }

                m_menu.Show(m_tree.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Compares the clicked item with the first MenuType.All items and casts the matching
        /// position back to MenuType.
        /// </summary>
        private void m_menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            for (int i = 0; i < (int)MenuType.All; i++)
            {
                if (e.ClickedItem.Equals(m_menu.Items[i]))
                {
                    m_menu.Hide();
                    DoMenuFunction((MenuType)i);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs one action on the selected node. An exception from any action is caught and shown
        /// rather than leaving the event handler.
        /// </summary>
        private void DoMenuFunction(MenuType t)
        {
            TreeNode select = m_tree.SelectedNode;

            try
            {
                switch (t)
                {
                    case MenuType.Add:
                        {
                            // NewObject names the cartoon from DefaultName and adds a suffix on a
                            // clash, so the node shows the final name; a second new cartoon gets
                            // Cartoon_1, for example.
                            FrameCartoon obj = m_list.NewObject();
                            m_tree.Nodes.Add(obj.Name).Checked = obj.isEnabled;
                            Config.FileChange();
                            break;
                        }
                    // All only counts the menu items and has no action.
                    case MenuType.All:
                        break;
                    case MenuType.Delete:
                        if (select != null)
                        {
                            if (MessageBox.Show(string.Format(Language.询问_确认是否删除, select.Text), Language.提示, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The editor is told before the cartoon leaves the list, because
                                // Find by the node text needs it still present.
                                m_editControl.DeleteObj(m_list.Find(select.Text));
                                m_list.Delete(select.Text);
                                m_tree.Nodes.Remove(select);
                                Config.FileChange();
                            }
                        }
                        break;
                    case MenuType.Rename:
                        if (select != null)
                        {
                            FormRename form = new FormRename();
                            form.name = select.Text;
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                string newname = form.name;
                                // Rename fails on a name that is taken or contains $, { or }. In
                                // that case the node and the editor keep the old name.
                                if (m_list.Rename(select.Text, newname))
                                {
                                    select.Text = newname;
                                    m_editControl.ChangeName(m_list.Find(newname), newname);
                                    Config.FileChange();
                                }
                            }
                        }
                        break;
                    case MenuType.Copy:
                        if (select != null)
                        {
                            FrameCartoon obj = m_list.Find(select.Text);

                            // Stored under Config.CartoonCopyString, the same format that Paste
                            // and the right-click check read.
                            Clipboard.SetData(Config.CartoonCopyString, obj);
                        }
                        break;
                    case MenuType.Paste:
                        {
                            FrameCartoon obj = Clipboard.GetData(Config.CartoonCopyString) as FrameCartoon;

                            // AddObject may change the name, so the node is created from obj.Name
                            // after the call.
                            if (obj != null && m_list.AddObject(obj))
                            {
                                m_tree.Nodes.Add(obj.Name).Checked = obj.isEnabled;
                                Config.FileChange();
                            }
                        }
                        break;
                    case MenuType.MoveUp:
                        if (select != null)
                        {
                            // MoveUp returns the position before the move, or -1 at the top or
                            // when the name is not found. For example, 2 removes node 2 and
                            // reinserts it at 1, matching the list.
                            int index = m_list.MoveUp(select.Text);
                            if (index >= 0)
                            {
                                m_tree.Nodes.RemoveAt(index);
                                m_tree.Nodes.Insert(index - 1, select);
                                // Reselects the moved node so that further U or D presses keep
                                // acting on it.
                                m_tree.SelectedNode = select;
                                Config.FileChange();
                            }
                        }
                        break;
                    case MenuType.MoveDown:
                        if (select != null)
                        {
                            // Returns -1 for the last item. For example, 0 removes node 0 and
                            // reinserts it at 1.
                            int index = m_list.MoveDown(select.Text);
                            if (index >= 0)
                            {
                                m_tree.Nodes.RemoveAt(index);
                                m_tree.Nodes.Insert(index + 1, select);
                                m_tree.SelectedNode = select;
                                Config.FileChange();
                            }
                        }
                        break;
                    case MenuType.Debug:
                        if (select != null)
                        {
                            // Opens the debug form for the selected cartoon and waits until it
                            // closes.
                            FormDebug form = new FormDebug(m_list.Find(select.Text));
                            form.ShowDialog();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // ToString includes the exception type, message and stack trace.
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// The values double as menu item positions. All must stay last, because it is the item
        /// count used in m_menu_ItemClicked.
        /// </summary>
        private enum MenuType
        {
            Add,
            Delete,
            Rename,
            Copy,
            Paste,
            Debug,
            MoveUp,
            MoveDown,
            All,
        }

    }
}
