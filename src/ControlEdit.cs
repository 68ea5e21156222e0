using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telsavan
{
    /// <summary>
    /// Editor of one cartoon's settings; every edit is written into the cartoon at once.
    /// </summary>
    public class ControlEdit : UserControl
    {
        private FrameCartoon m_obj;

        private Label m_name = new Label();
        private NumericUpDown m_frameCount = NewNumber();
        private NumericUpDown m_delay = NewNumber();
        private NumericUpDown m_loopCount = NewNumber();
        private CheckBox m_cleanDisplay = new CheckBox();

        public ControlEdit()
        {
            AddRow(0, Language.名称, m_name);
            AddRow(1, Language.帧数, m_frameCount);
            AddRow(2, Language.帧间隔, m_delay);
            AddRow(3, Language.循环次数, m_loopCount);
            AddRow(2, Language.帧间隔时长, null).Left = 230;
            AddRow(4, null, m_cleanDisplay);
            m_name.AutoSize = true;
            m_cleanDisplay.Text = Language.换帧时清除显示缓存;
            m_cleanDisplay.AutoSize = true;

            m_frameCount.ValueChanged += new EventHandler(Edited);
            m_delay.ValueChanged += new EventHandler(Edited);
            m_loopCount.ValueChanged += new EventHandler(Edited);
            m_cleanDisplay.CheckedChanged += new EventHandler(Edited);

            ShowEditor(null);
        }

        /// <summary>
        /// Ranges the Debug window can play: a timer interval and counts of at least 1.
        /// </summary>
        private static NumericUpDown NewNumber()
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = 1;
            number.Maximum = 65535;
            number.Width = 120;
            return number;
        }

        private Label AddRow(int row, string text, Control control)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(10, 13 + row * 30);
            Controls.Add(label);
            if (control != null)
            {
                control.Location = new Point(100, 10 + row * 30);
                Controls.Add(control);
            }
            return label;
        }

        /// <summary>
        /// Shows the cartoon's settings, or empties the editor when obj is null.
        /// </summary>
        public void ShowEditor(FrameCartoon obj)
        {
            // Cleared while the fields are filled, so filling them writes and marks nothing.
            m_obj = null;
            if (obj != null)
            {
                m_name.Text = obj.Name;
                m_frameCount.Value = obj.frameCount;
                m_delay.Value = obj.delay;
                m_loopCount.Value = obj.loopCount;
                m_cleanDisplay.Checked = obj.cleanDisplay;
            }
            foreach (Control control in Controls)
            {
                control.Visible = obj != null;
            }
            m_obj = obj;
        }

        public void DeleteObj(FrameCartoon obj)
        {
            if (obj == m_obj)
            {
                ShowEditor(null);
            }
        }

        public void ChangeName(FrameCartoon obj, string name)
        {
            if (obj != null && obj == m_obj)
            {
                m_name.Text = name;
            }
        }

        private void Edited(object sender, EventArgs e)
        {
            if (m_obj != null)
            {
                m_obj.frameCount = (UInt32)m_frameCount.Value;
                m_obj.delay = (UInt32)m_delay.Value;
                m_obj.loopCount = (UInt32)m_loopCount.Value;
                m_obj.cleanDisplay = m_cleanDisplay.Checked;
                Config.FileChange();
            }
        }
    }
}
