/*
 * Renders a scene of spheres with OpenGL inside a Windows Forms control. A caller hands over a
 * Scene through SetData, which stores it, rebuilds projection and camera in Reshape, then requests
 * a repaint; glDraw clears the frame and draws each sphere at its own position, colour, radius and
 * slice count. Dragging with the left button accumulates two rotation values clamped to -1..1.
 * RenderSphere turns every sphere about the origin by up to 80 degrees from them, and Reshape uses
 * them to pull the camera back. Reshape also runs on each resize but does nothing until a scene
 * has been set.
 */
using System;
using CsGL.OpenGL;
using System.Windows.Forms;
using System.Drawing;

namespace Telsavan.View
{
    public partial class OpenGLView : CsGL.OpenGL.OpenGLControl
    {
        /// <summary>
        /// One sphere to draw: its centre, a colour byte decoded by ByteToColorF, its radius, and
        /// the count used for both slices and stacks of glutSolidSphere.
        /// </summary>
        public class Sphere
        {
            public float x;
            public float y;
            public float z;

            public byte color;
            public double radius;
            public int slices;
        }

        /// <summary>
        /// Points plus the extents Reshape needs: maxX, maxY and maxZ are the grid extent along
        /// each axis in cells, max is the largest of them, and start and width give the world span
        /// the points occupy.
        /// </summary>
        public class Scene
        {
            public Sphere[] points;

            public float maxX;
            public float maxY;
            public float maxZ;

            public float max;
            public float width;

            public float max_width;

            public float start;
        }

        /// <summary>
        /// Stays null until SetData, which keeps Reshape and drawing idle before then.
        /// </summary>
        Scene m_scene = null;

        public OpenGLView()
        {
            this.Dock = DockStyle.Fill;
            this.Visible = true;
        }

        /// <summary>
        /// Reshape does nothing while m_scene is null, so the data must be stored before the
        /// projection is rebuilt.
        /// </summary>
        public void SetData(Scene scene)
        {
            m_scene = scene;
            Reshape();
            UpdateData();
        }

        /// <summary>
        /// Only invalidates, so changes made in place to the scene's spheres appear on the next
        /// paint.
        /// </summary>
        public void UpdateData()
        {
            Invalidate();
        }
        void DrawAllSphere()
        {
            if (m_scene != null && m_scene.points != null && m_scene.points.Length > 0)
            {
                foreach (Sphere p in m_scene.points)
                {
                    RenderSphere(p.x, p.y, p.z, p.color, p.radius, p.slices);
                }
            }
        }
        /// <summary>
        /// Depth must be cleared along with colour, because depth testing is on and leftover depth
        /// values would hide spheres in the new frame.
        /// </summary>
        public override void glDraw()
        {
           
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);

            DrawAllSphere();

            OpenGL.glFlush();
        }

        //重定义初始化图形上下文
        protected override void InitGLContext()
        {
            //颜色设定

            float[] light_diffuse = { 1.0f, 1.0f, 1.0f, 1.0f };
            // A w of 1 makes LIGHT0 a positional light rather than a directional one.
            float[] light_position = { 0.0f, 0.0f, 0.0f, 1.0f };

            //1 光照
            GL.glLightfv(OpenGL.GL_LIGHT0, OpenGL.GL_DIFFUSE, light_diffuse);
            GL.glLightfv(OpenGL.GL_LIGHT0, OpenGL.GL_POSITION, light_position);

            OpenGL.glEnable(OpenGL.GL_LIGHT0);
            OpenGL.glEnable(OpenGL.GL_LIGHTING);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);

            OpenGL.glClearColor(0.5f, 0.5f, 0.5f, 1.0f);

            // Mouse handlers are attached once the GL context exists, so dragging has no effect
            // before that.
            this.MouseMove += new MouseEventHandler(OpenGLView_MouseMove);
            this.MouseDown += new MouseEventHandler(OpenGLView_MouseDown);
            this.MouseUp += new MouseEventHandler(OpenGLView_MouseUp);
        }

        void OpenGLView_MouseUp(object sender, MouseEventArgs e)
        {
            m_isButtonDown = false;
        }

        void OpenGLView_MouseDown(object sender, MouseEventArgs e)
        {
            // Storing the press position makes the first move measure its delta from where the
            // button went down.
            m_lastPoint = e.Location;
            m_isButtonDown = true;
        }

        /// <summary>
        /// MaxMouseMove / 80f is 1, so each drag value is clamped to -1..1; RenderSphere multiplies
        /// by 80, giving at most 80 degrees of rotation.
        /// </summary>
        const int MaxMouseMove = 80;

        float m_moveValueX;
        float m_moveValueY;

        Point m_lastPoint;
        bool m_isButtonDown;

        void OpenGLView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_isButtonDown && e.Button==MouseButtons.Left)
            {
                // 200 pixels of drag add 1; for example 50 pixels to the right adds 0.25, which is
                // 20 degrees about the vertical axis.
                m_moveValueX += (e.Location.X - m_lastPoint.X) / 200.0f;
                if (m_moveValueX < -MaxMouseMove / 80.0f)
                {
                    m_moveValueX = -MaxMouseMove / 80.0f;
                }
                else if (m_moveValueX > MaxMouseMove / 80.0f)
                {
                    m_moveValueX = MaxMouseMove / 80.0f;
                }

                m_moveValueY += (e.Location.Y - m_lastPoint.Y) / 200.0f;
                if (m_moveValueY < -MaxMouseMove / 80.0f)
                {
                    m_moveValueY = -MaxMouseMove / 80.0f;
                }
                else if (m_moveValueY > MaxMouseMove / 80.0f)
                {
                    m_moveValueY = MaxMouseMove / 80.0f;
                }

                // Moving the reference point means each event adds only the movement since the
                // previous event.
                m_lastPoint = e.Location;
                // The camera distance depends on the rotation, so the projection is rebuilt before
                // repainting.
                Reshape();

                this.Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Reshape();
        }

        void Reshape()
        {
            Reshape(this.Width, this.Height);
        }

        void Reshape(int width, int height)
        {
            if (m_scene != null)
            {
                OpenGL.glViewport(0, 0, width, height);

                OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
                OpenGL.glLoadIdentity();

                double left = m_scene.start;
                double right = (m_scene.start + m_scene.width);
                // The frustum starts square with the same range on both axes; with start -4 and
                // width 8 that is -4..4.
                double bottom = left;
                double top = right;

                // Widens the range along the longer window side so cells stay square; in a 400 by
                // 800 window bottom and top become -8 and 8.
                if (width <= height)
                {
                    bottom = bottom * height / width;
                    top = top * height / width;
                }
                else
                {
                    left = left * width / height;
                    right = right * width / height;
                }
                
                // Divided by 4 with a near plane of 1, a square window sees -1..1 at the near
                // plane, a 90-degree field of view.
                OpenGL.glFrustum(left / 4, right / 4, bottom / 4, top / 4, 1.0, 100.0);

                OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
                OpenGL.glLoadIdentity();

                // Starts 5 units out plus half the world width scaled by the depth share; for a
                // cube maxZ equals max, so this is 5 + 4 = 9.
                double distance = 5.0 + m_scene.maxZ / m_scene.max * m_scene.width / 2;

                double dxx = 0;
                double dyy = 0;

                // Each term is the slack along one screen axis, and subtracting the smaller lets
                // the camera approach only as far as the tighter axis allows. For an 8-cube in an
                // 800 by 400 window: dxx = 4 * (1 * 2 - 1) = 4, dyy = 0, so nothing is subtracted.
                if (width > height)
                {
                    // For a cube whose extents are all equal and a square window, both terms are
                    // 0, so distance stays at 9.
                    dxx = m_scene.width / 2f * (m_scene.max / m_scene.maxX * width / height - 1);
                    dyy = m_scene.width / 2f * (1 - m_scene.maxY / m_scene.max);
                }
                else
                {
                    dyy = m_scene.width / 2f * (m_scene.max / m_scene.maxY * height / width - 1);
                    dxx = m_scene.width / 2f * (1 - m_scene.maxX / m_scene.max);
                }

                distance -= Math.Min(dxx, dyy);

                // Moves the camera back as the cube turns so the diagonal stays in view. At full
                // rotation on an 8-cube: (sqrt(128) - 8) / 8 * 4 ≈ 1.66, so distance ≈ 10.66.
                dxx = Math.Abs(m_moveValueX) * (Math.Sqrt((m_scene.maxX) * (m_scene.maxX) + (m_scene.maxZ) * (m_scene.maxZ)) - (m_scene.maxZ)) / (m_scene.max) * (m_scene.width) / 2;
                dyy = Math.Abs(m_moveValueY) * (Math.Sqrt((m_scene.maxY) * (m_scene.maxY) + (m_scene.maxZ) * (m_scene.maxZ)) - (m_scene.maxZ)) / (m_scene.max) * (m_scene.width) / 2;

                // The larger of the two tilts decides how far the camera backs off.
                distance += Math.Max(dxx, dyy);

                // The camera sits on the negative z axis looking at the origin, with y up.
                GLU.gluLookAt(0.0, 0.0, -distance,
                  0, 0, 0,
                  0.0, 1, 0.0);
            }
        }

        /// <summary>
        /// RGBA for glMaterialfv from a voxel byte: bits 4-5 red, 2-3 green, 0-1 blue, each level
        /// 0..3 scaled to 0..1; so 48 is full red.
        /// </summary>
        public static float[] ByteToColorF(byte color)
        {
            return new float[] { ((color >> 4) & 3) / 3f, ((color >> 2) & 3) / 3f, (color & 3) / 3f, 1f };
        }

        /// <summary>
        /// Push and pop give every sphere a fresh copy of the camera matrix set by Reshape, so
        /// transforms never pile up across spheres.
        /// </summary>
        void RenderSphere(float x, float y, float z, byte color, double radius, int slices)
        {
            OpenGL.glPushMatrix();

            // Rotating before translating turns the sphere's position about the origin, so the
            // whole grid rotates around its centre rather than each sphere spinning in place.
            OpenGL.glRotatef(MaxMouseMove * m_moveValueX, 0, 1, 0);
            OpenGL.glRotatef(MaxMouseMove * m_moveValueY, -1, 0, 0);

            OpenGL.glTranslatef(x, y, z);

            GL.glMaterialfv(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, ByteToColorF(color));
            
            // The same count serves as slices and stacks.
            GLUT.glutSolidSphere(radius, slices, slices);

            OpenGL.glPopMatrix();
        }
    }
}
