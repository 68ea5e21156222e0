using System;
using System.Drawing;
using System.Windows.Forms;
using Telsavan.View;

namespace Telsavan
{
    /// <summary>
    /// Plays a cartoon on the 3D view: frameCount frames, one every delay ms, loopCount times.
    /// </summary>
    public class FormDebug : Form
    {
        private FrameCartoon m_cartoon;
        private IView m_view = new ViewManager();
        private Timer m_timer = new Timer();

        private UInt32 m_frame = 0;
        private UInt32 m_loop = 1;

        public FormDebug(FrameCartoon cartoon)
        {
            m_cartoon = cartoon;
            Text = cartoon.Name;
            ClientSize = new Size(500, 500);
            StartPosition = FormStartPosition.CenterParent;

            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            m_view.InitializeGraphics(panel);

            m_timer.Interval = (int)cartoon.delay;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_timer.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The cartoon's elements hold no voxel data, so a frame draws only the cleared cube.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (m_cartoon.cleanDisplay)
            {
                m_view.ClrBuffer();
            }
            m_frame++;
            m_view.UpdateGraph();
            Text = string.Format("{0} {1}/{2} {3}/{4}", m_cartoon.Name, m_frame, m_cartoon.frameCount, m_loop, m_cartoon.loopCount);

            if (m_frame >= m_cartoon.frameCount)
            {
                if (m_loop >= m_cartoon.loopCount)
                {
                    m_timer.Stop();
                }
                else
                {
                    m_frame = 0;
                    m_loop++;
                }
            }
        }
    }
}
