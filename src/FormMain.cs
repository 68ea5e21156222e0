using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telsavan
{
    /// <summary>
    /// Main window: the cartoon tree beside the cartoon editor, and File > New.
    /// </summary>
    public class FormMain : Form
    {
        private TreeView m_tree = new TreeView();
        private ControlEdit m_editor = new ControlEdit();
        private CartoonManager m_cartoonManager;

        public FormMain()
        {
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(Language.文件);
            file.DropDownItems.Add(Language.新建, null, new EventHandler(New_Click));
            menu.Items.Add(file);

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            m_tree.Dock = DockStyle.Fill;
            m_tree.CheckBoxes = true;
            m_editor.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(m_tree);
            split.Panel2.Controls.Add(m_editor);

            // The menu is added last so that it docks above the split.
            Controls.Add(split);
            Controls.Add(menu);
            MainMenuStrip = menu;
            ClientSize = new Size(700, 450);

            m_cartoonManager = new CartoonManager(m_tree, m_editor);
            Config.Changed += new EventHandler(Config_Changed);
            Config_Changed(null, EventArgs.Empty);
        }

        private void Config_Changed(object sender, EventArgs e)
        {
            Text = Language.窗口标题 + (Config.IsChanged ? " *" : "");
        }

        private void New_Click(object sender, EventArgs e)
        {
            AllResourceSet.Clear();
            m_cartoonManager.Reset();
            m_editor.ShowEditor(null);
            Config.IsChanged = false;
            Config_Changed(null, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            Config.Changed -= new EventHandler(Config_Changed);
            base.Dispose(disposing);
        }
    }
}
