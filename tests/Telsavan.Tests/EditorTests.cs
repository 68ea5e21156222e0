using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telsavan;
using Telsavan.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a user does in the main window, driven as a user drives it: the tree's mouse and key
/// events, the tree's menu and the modal windows that it opens.
/// </summary>
public class EditorTests : IDisposable
{
    private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

    private FormMain m_form;
    private TreeView m_tree;
    private SourceList<FrameCartoon> m_list = AllResourceSet.Control.m_cartoon;

    public EditorTests()
    {
        AllResourceSet.Clear();
        Config.IsChanged = false;
        Clipboard.Clear();
        m_form = new FormMain();
        m_form.Show();
        m_tree = Find<TreeView>(m_form);
        Application.DoEvents();
    }

    public void Dispose()
    {
        m_form.Dispose();
    }

    private static T Find<T>(Control root) where T : Control
    {
        foreach (Control c in root.Controls)
        {
            T found = c as T ?? Find<T>(c);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static void Raise(object target, Type type, string method, EventArgs e)
    {
        type.GetMethod(method, Hidden).Invoke(target, new object[] { e });
        Application.DoEvents();
    }

    private ContextMenuStrip Menu
    {
        get
        {
            object manager = typeof(FormMain).GetField("m_cartoonManager", Hidden).GetValue(m_form);
            return (ContextMenuStrip)manager.GetType().GetField("m_menu", Hidden).GetValue(manager);
        }
    }

    /// <summary>
    /// Right-clicks a node (or the empty space under the nodes when null) and returns the menu.
    /// </summary>
    private ContextMenuStrip RightClick(TreeNode node)
    {
        Point p = node != null ? node.Bounds.Location + new Size(2, 2) : new Point(5, m_tree.ClientSize.Height - 5);
        Raise(m_tree, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
        return Menu;
    }

    private void Choose(TreeNode node, string item)
    {
        ContextMenuStrip menu = RightClick(node);
        ToolStripItem clicked = menu.Items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(item));
        Raise(menu, typeof(ToolStrip), "OnItemClicked", new ToolStripItemClickedEventArgs(clicked));
    }

    private void Key(Keys keys)
    {
        Raise(m_tree, typeof(Control), "OnKeyDown", new KeyEventArgs(keys));
    }

    /// <summary>
    /// Acts on the first open window that act accepts, such as a modal one that a menu item opens,
    /// then closes the newest window; gives up after ten seconds.
    /// </summary>
    private static void WhenOpen(Func<Form, bool> act)
    {
        Timer timer = new Timer();
        timer.Interval = 20;
        int ticks = 0;
        timer.Tick += delegate
        {
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            if (open.Any(act) || ++ticks > 500)
            {
                timer.Dispose();
                open.Last().Close();
            }
        };
        timer.Start();
    }

    private static void Answer(DialogResult answer)
    {
        WhenOpen(delegate(Form f)
        {
            if (f.Text != "Tip")
            {
                return false;
            }
            f.DialogResult = answer;
            return true;
        });
    }

    private string[] Nodes()
    {
        return m_tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    private string[] ListNames()
    {
        string[] names = new string[m_list.Count];
        for (int i = 0; i < m_list.Count; i++)
        {
            names[i] = m_list[i].Name;
        }
        return names;
    }

    private void AddCartoons(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Choose(null, "Add");
        }
    }

    [Fact]
    public void Start_ShowsTitleCheckBoxTreeAndEditor()
    {
        Assert.Equal("3D*8 Cube v3.0", m_form.Text);
        Assert.True(m_tree.CheckBoxes);
        Assert.NotNull(Find<ControlEdit>(m_form));
    }

    [Fact]
    public void Add_NamesCartoonsInListOrderAndMarksChanged()
    {
        Choose(null, "Add");
        Choose(m_tree.Nodes[0], "Add");
        Choose(null, "Add");

        Assert.Equal(new[] { "Cartoon", "Cartoon_1", "Cartoon_2" }, Nodes());
        Assert.Equal(Nodes(), ListNames());
        Assert.Equal("3D*8 Cube v3.0 *", m_form.Text);
    }

    [Fact]
    public void Delete_NoKeepsTheCartoon_YesRemovesItAndEmptiesTheEditor()
    {
        AddCartoons(2);
        m_tree.SelectedNode = m_tree.Nodes[0];
        Raise(m_tree, typeof(Control), "OnDoubleClick", EventArgs.Empty);
        Label name = Find<ControlEdit>(m_form).Controls.OfType<Label>().First(l => l.Text == "Cartoon");

        Answer(DialogResult.No);
        Choose(m_tree.Nodes[0], "Delete");
        Assert.Equal(new[] { "Cartoon", "Cartoon_1" }, ListNames());
        Assert.True(name.Visible);

        Answer(DialogResult.Yes);
        Choose(m_tree.Nodes[0], "Delete");
        Assert.Equal(new[] { "Cartoon_1" }, ListNames());
        Assert.Equal(ListNames(), Nodes());
        Assert.False(name.Visible);
    }

    private void Rename(TreeNode node, string name)
    {
        WhenOpen(delegate(Form f)
        {
            if (!(f is FormRename))
            {
                return false;
            }
            Find<TextBox>(f).Text = name;
            f.DialogResult = DialogResult.OK;
            return true;
        });
        Choose(node, "Rename");
    }

    [Fact]
    public void Rename_TakenOrReservedNamesChangeNothing_AFreeNameRenamesNodeAndEditor()
    {
        AddCartoons(2);
        m_tree.SelectedNode = m_tree.Nodes[1];
        Raise(m_tree, typeof(Control), "OnDoubleClick", EventArgs.Empty);

        Rename(m_tree.Nodes[1], "Cartoon");
        Rename(m_tree.Nodes[1], "a{b}");
        Assert.Equal(new[] { "Cartoon", "Cartoon_1" }, Nodes());

        Rename(m_tree.Nodes[1], "Intro");
        Assert.Equal(new[] { "Cartoon", "Intro" }, Nodes());
        Assert.Equal(Nodes(), ListNames());
        Assert.Contains(Find<ControlEdit>(m_form).Controls.OfType<Label>(), l => l.Text == "Intro");
    }

    [Fact]
    public void CopyPaste_AddsACopyWithTheSameSettingsUnderAFreeName()
    {
        AddCartoons(1);
        Assert.False(RightClick(null).Items[4].Enabled);

        m_list[0].delay = 250;
        m_list[0].isEnabled = true;
        m_tree.SelectedNode = m_tree.Nodes[0];
        Key(Keys.Control | Keys.C);
        Assert.True(RightClick(null).Items[4].Enabled);
        Key(Keys.Control | Keys.V);
        Choose(null, "Paste");

        Assert.Equal(new[] { "Cartoon", "Cartoon_1", "Cartoon_2" }, Nodes());
        Assert.Equal(250u, m_list[2].delay);
        Assert.True(m_tree.Nodes[2].Checked);
        Assert.NotSame(m_list[0], m_list[1]);
    }

    [Fact]
    public void MoveUpDown_SwapsWithTheNeighbourAndStopsAtTheEnds()
    {
        AddCartoons(3);
        m_tree.SelectedNode = m_tree.Nodes[2];
        Key(Keys.U);
        Assert.Equal(new[] { "Cartoon", "Cartoon_2", "Cartoon_1" }, Nodes());
        Choose(m_tree.Nodes[1], "Move Up");
        Choose(m_tree.Nodes[0], "Move Up");
        Assert.Equal(new[] { "Cartoon_2", "Cartoon", "Cartoon_1" }, Nodes());

        m_tree.SelectedNode = m_tree.Nodes[1];
        Key(Keys.D);
        Key(Keys.D);
        Key(Keys.Shift | Keys.U);
        Assert.Equal(new[] { "Cartoon_2", "Cartoon_1", "Cartoon" }, Nodes());
        Assert.Equal(Nodes(), ListNames());
        Assert.Same(m_tree.Nodes[2], m_tree.SelectedNode);
    }

    [Fact]
    public void Check_FollowsIntoIsEnabledAndMarksChanged()
    {
        AddCartoons(2);
        Config.IsChanged = false;

        m_tree.Nodes[1].Checked = true;

        Assert.True(m_list[1].isEnabled);
        Assert.False(m_list[0].isEnabled);
        Assert.True(Config.IsChanged);
    }

    [Fact]
    public void Edit_ShowsTheSettingsAndWritesEditsIntoTheCartoon()
    {
        AddCartoons(2);
        m_list[1].loopCount = 3;
        Config.IsChanged = false;
        m_tree.SelectedNode = m_tree.Nodes[1];
        Raise(m_tree, typeof(Control), "OnDoubleClick", EventArgs.Empty);

        ControlEdit editor = Find<ControlEdit>(m_form);
        NumericUpDown[] numbers = editor.Controls.OfType<NumericUpDown>().ToArray();
        Assert.Equal(new decimal[] { 100, 100, 3 }, numbers.Select(n => n.Value));
        Assert.False(Config.IsChanged);

        numbers[1].Value = 40;
        editor.Controls.OfType<CheckBox>().Single().Checked = false;

        Assert.Equal(40u, m_list[1].delay);
        Assert.False(m_list[1].cleanDisplay);
        Assert.Equal(100u, m_list[0].delay);
        Assert.True(Config.IsChanged);
    }

    [Fact]
    public void Debug_PlaysEveryFrameOfEveryLoop()
    {
        AddCartoons(1);
        m_list[0].frameCount = 5;
        m_list[0].delay = 10;
        m_list[0].loopCount = 2;
        string title = null;

        WhenOpen(delegate(Form f)
        {
            title = f.Text;
            return f is FormDebug && f.Text == "Cartoon 5/5 2/2";
        });
        Choose(m_tree.Nodes[0], "Debug");

        Assert.Equal("Cartoon 5/5 2/2", title);
    }

    [Fact]
    public void View_SetsTogglesReadsAndClearsVoxels()
    {
        Panel panel = new Panel();
        IView view = new ViewManager();
        Assert.True(view.InitializeGraphics(panel));

        view.SetPoint(0, 0, 0, true);
        view.SetPoint(7, 7, 7, true);
        view.SetPointNot(7, 7, 7);
        view.SetPointNot(1, 2, 3);
        view.UpdateGraph();

        Assert.True(view.GetPoint(0, 0, 0));
        Assert.False(view.GetPoint(7, 7, 7));
        Assert.True(view.GetPoint(1, 2, 3));
        Assert.False(view.GetPoint(3, 2, 1));
        view.ClrBuffer();
        Assert.False(view.GetPoint(0, 0, 0));
        panel.Dispose();
    }

    [Fact]
    public void View_ShadesALitVoxelInItsColour()
    {
        Form form = new Form();
        form.ClientSize = new Size(300, 300);
        IView view = new ViewManager();
        view.InitializeGraphics(form);
        view.SetPoint(0, 0, 0, true);
        form.Show();
        view.UpdateGraph();
        Application.DoEvents();

        Bitmap shot = new Bitmap(300, 300);
        Graphics.FromImage(shot).CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, shot.Size);
        form.Dispose();
        var red = Enumerable.Range(0, 300 * 300).Select(i => shot.GetPixel(i % 300, i / 300)).Where(c => c.R > c.G + 20).ToArray();

        Assert.NotEmpty(red);
        Assert.True(red.Max(c => c.R) > 200 && red.Max(c => c.G) < 20, "lit in its own colour");
        Assert.True(red.Max(c => c.R) - red.Min(c => c.R) > 60, "brighter facing the light than at the rim");
    }

    [Fact]
    public void ByteToColorF_SplitsTheLowSixBitsIntoRedGreenBlue()
    {
        Assert.Equal(new[] { 1f, 0f, 0f, 1f }, OpenGLView.ByteToColorF(48));
        Assert.Equal(new[] { 0f, 1f / 3, 2f / 3, 1f }, OpenGLView.ByteToColorF(4 + 2 + 128));
    }

    [Fact]
    public void New_EmptiesTheProjectInPlaceAndTakesTheMarkAway()
    {
        AddCartoons(2);
        Assert.EndsWith(" *", m_form.Text);

        ToolStripMenuItem file = (ToolStripMenuItem)Find<MenuStrip>(m_form).Items[0];
        file.DropDownItems[0].PerformClick();

        Assert.Empty(Nodes());
        Assert.Same(m_list, AllResourceSet.Control.m_cartoon);
        Assert.Equal(0, m_list.Count);
        Assert.Equal("3D*8 Cube v3.0", m_form.Text);
        Config.FileChange();
        Assert.Equal("3D*8 Cube v3.0 *", m_form.Text);
    }
}
