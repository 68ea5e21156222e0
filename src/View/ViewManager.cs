/*
 * Implements IView by hosting an OpenGLView in a caller's control and driving it from a grid of
 * colour bytes. InitializeGraphics creates the view and installs a default 8x8x8 SolidData;
 * SetGraphStruct turns the grid's size and offset into a Scene of sphere positions fitted to
 * -4..4, then calls UpdateGraph, which copies each byte onto its sphere as colour and size and
 * hands the scene to the view. SetPoint, SetPointNot, GetPoint and ClrBuffer edit or read the byte
 * buffer directly and do not redraw, so callers follow them with UpdateGraph. The point methods
 * index with a fixed 8x8x8 layout.
 */
using System;
using System.Collections.Generic;
using CsGL.OpenGL;
using System.Windows.Forms;

namespace Telsavan.View
{
    public class ViewManager:IView
    {
        #region Classes: GraphData
        /// <summary>
        /// A box of bytes, one per cell, sized Long x Height x Width; the cell at steps (a, b, c)
        /// along those axes sits at a + b * Long + c * Long * Height.
        /// </summary>
        public class GraphData
        {
            int m_long;
            public int Long
            {
                get
                {
                    return m_long;
                }
            }

            int m_width;
            public int Width
            {
                get
                {
                    return m_width;
                }
            }

            int m_height;
            public int Height
            {
                get
                {
                    return m_height;
                }
            }

            byte[] m_buff;
            public byte[] Buff
            {
                get
                {
                    return m_buff;
                }
            }

            public GraphData()
            {
              
                ResetSize(8, 8, 8);
            }

            public GraphData(int length, int height, int width)
            {
               
                ResetSize(length, height, width);
            }

            /// <summary>
            /// Reallocates the buffer and keeps the cells inside both the old and new sizes;
            /// resizing 8x8x8 to 4x8x8 keeps cells whose first coordinate is below 4, and new cells
            /// start at 0. tl, th and tw are those overlap sizes, captured before the fields
            /// change.
            /// </summary>
            public void ResetSize(int length, int height, int width)
            {
                int tl = m_long > length ? length : m_long;
                int th = m_height > height ? height : m_height;
                int tw = m_width > width ? width : m_width;

                byte[] buff = m_buff;
                int tempLong = m_long;
                int tempLongHeight = m_height * m_long;

                m_long = length;
                m_width = width;
                m_height = height;
               
                m_buff = null;
                m_buff = new byte[m_long * m_width * m_height];

                // On the first call from a constructor the old sizes are 0 and the buffer is null,
                // so nothing is copied.
                if (tl * th * tw > 0 && buff != null)
                {
                    for (int z = 0; z < tl; z++)
                    {
                        for (int y = 0; y < th; y++)
                        {
                            for (int x = 0; x < tw; x++)
                            {
                                // The same cell, addressed with new strides on the left and old
                                // strides on the right.
                                m_buff[z + y * m_long + x * (m_long * m_height)] = buff[z + y * tempLong + x * tempLongHeight];
                            }
                        }
                    }
                }
           }

            public void Clear(byte color)
            {
                for (int p = 0; p < Buff.Length; p++)
                {
                    Buff[p] = color;
                }
            }

            /// <summary>
            /// Copies only when all three sizes match and otherwise does nothing. With a palette
            /// each byte is replaced by palette[byte], so the palette needs an entry for every
            /// value present.
            /// </summary>
            public void CopyTo(GraphData dat, byte[] palette = null)
            {
                if (m_long == dat.m_long
                    && m_height == dat.m_height
                    && m_width == dat.m_width)
                {
                    if (palette == null)
                    {
                        Array.Copy(m_buff, dat.m_buff, m_buff.Length);
                    }
                    else
                    {
                        for (int i = 0; i < m_buff.Length; i++)
                        {
                            dat.m_buff[i] = palette[m_buff[i]];
                        }
                    }
                }
            }
        }
        #endregion
        #region Classes: SolidData

        /// <summary>
        /// Adds an offset for the grid's origin, which SetGraphStruct adds to every sphere
        /// position.
        /// </summary>
        public class SolidData : GraphData
        {
            int m_x;
            public int X
            {
                get
                {
                    return m_x;
                }
            }

            int m_y;
            public int Y
            {
                get
                {
                    return m_y;
                }
            }

            int m_z;
            public int Z
            {
                get
                {
                    return m_z;
                }
            }

            /// <summary>
            /// The base default constructor has already made it 8x8x8; this places it at the
            /// origin.
            /// </summary>
            public SolidData()
            {
               
                ResetLocation(0, 0, 0);
            }

            public SolidData(int x, int y, int z, int length, int height, int width)
                : base(length, height, width)
            {         
                ResetLocation(x, y, z);
            }

            public void ResetLocation(int x, int y, int z)
            {
                m_x = x;
                m_y = y;
                m_z = z;
            }
        }

        #endregion

        private Control m_parentControl;
        private OpenGLView m_opengl;

        private OpenGLView.Scene m_scene;

        private ViewManager.SolidData m_data;

        /// <summary>
        /// Replaced by SetGraphStruct with 2 / largest extent.
        /// </summary>
        double m_sphereRadius = 0.2;

        /// <summary>
        /// World span for the points: -4 to 4 along the largest axis.
        /// </summary>
        const float m_width = 8f;
        const float m_start = -4f;

        /// <summary>
        /// Radius for empty cells, which are drawn as small dots.
        /// </summary>
        const double m_smallRadius = 0.05;

        int m_slices = 32;

        public bool InitializeGraphics(Control control)
        {
            m_parentControl = control;

            m_opengl = new OpenGLView();
            m_parentControl.Controls.Add(m_opengl);

            // Builds the scene for the default grid and draws it once.
            SetGraphStruct(new ViewManager.SolidData());

            return true;
        }

        public void SetPoint(int x, int y, int z, bool flag)
        {
            // Strides of 8 and 64 fit an 8x8x8 grid; (3, 2, 1) gives 64 + 16 + 3 = 83. Coordinates
            // outside the buffer throw IndexOutOfRangeException.
            int p = z * (8 * 8) + y * 8 + x;

            if (flag)
            {
                // 48 sets both red bits, which ByteToColorF draws as full red.
                m_data.Buff[p] = 48;
            }
            else
            {
                m_data.Buff[p] = 0;
            }
        }

        public void SetPointNot(int x, int y, int z)
        {
            int p = z * (8 * 8) + y * 8 + x;

            // 16 + 32 are the two red bits; a cell with any red is cleared, and any other cell,
            // including one with only green or blue bits, becomes 48.
            if ((m_data.Buff[p] & (16 + 32)) != 0)
            {
                m_data.Buff[p] = 0;
            }
            else
            {
                m_data.Buff[p] = 48;
            }
        }

        public bool GetPoint(int x, int y, int z)
        {
            int p = z * (8 * 8) + y * 8 + x;

            // Any nonzero byte counts as set, while SetPointNot looks at the red bits only.
            return (m_data.Buff[p] != 0);
        }

        public void ClrBuffer()
        {
            for (int i = 0; i < m_data.Buff.Length; i++)
            {
                m_data.Buff[i] = 0;
            }
        }

        /// <summary>
        /// The minimums start at 0, so the box spans from min(0, offset) to max(0, offset + size);
        /// an X offset of 2 with Long 4 gives minX 0, maxX 6 and length 6.
        /// </summary>
        public void SetGraphStruct(ViewManager.SolidData solid)
        {
            m_data = solid;


            int minX = 0;
            int minY = 0;
            int minZ = 0;

            int maxX = 0;
            int maxY = 0;
            int maxZ = 0;

            int maxWidth = 0;

            int x = m_data.X;
            if (minX > x)
            {
                minX = x;
            }

            int y = m_data.Y;
            if (minY > y)
            {
                minY = y;
            }

            int z = m_data.Z;
            if (minZ > z)
            {
                minZ = z;
            }

            x = m_data.X + m_data.Long;
            if (maxX < x)
            {
                maxX = x;
            }

            y = m_data.Y + m_data.Height;
            if (maxY < y)
            {
                maxY = y;
            }

            z = m_data.Z + m_data.Width;
            if (maxZ < z)
            {
                maxZ = z;
            }

            int length = maxX - minX;
            int height = maxY - minY;

            int width = maxZ - minZ;

            maxWidth = length > width ? length : width;
            maxWidth = height > maxWidth ? height : maxWidth;

            // maxWidth - 1 is a divisor below, so a single-cell extent or an empty axis leaves the
            // old scene in place.
            if (length > 0 && width > 0 && height > 0 && maxWidth > 1)
            {
                // For an 8-cube: radius 2 / 8 = 0.25 and 256 / 8 = 32 slices.
                m_sphereRadius = 2f / maxWidth;
                m_slices = 256 / maxWidth;

                m_scene = new OpenGLView.Scene();

                List<OpenGLView.Sphere> list = new List<OpenGLView.Sphere>();

                for (int zIndex = 0; zIndex < m_data.Width; zIndex++)
                {
                    for (int y0 = 0; y0 < m_data.Height; y0++)
                    {
                        for (int x0 = 0; x0 < m_data.Long; x0++)
                        {
                            OpenGLView.Sphere tmp = new OpenGLView.Sphere();

                            // Spacing is 8 / (maxWidth - 1), so the largest axis fills -4..4 and
                            // shorter axes are centred by (maxWidth - extent) / 2 whole cells. X
                            // is mirrored: in an 8-cube x0 = 0 lands at 4 and x0 = 7 at -4.
                            tmp.x = -m_start - m_width * (x0 + m_data.X + (maxWidth - length) / 2) / (maxWidth - 1);
                            tmp.y = m_start + m_width * (y0 + m_data.Y + (maxWidth - height) / 2) / (maxWidth - 1);
                            tmp.z = m_start + m_width * (zIndex + m_data.Z + (maxWidth - width) / 2) / (maxWidth - 1);

                            list.Add(tmp);
                        }
                    }
                }

                // Long runs fastest, then Height, then Width, matching the buffer layout, so
                // UpdateGraph can pair the two by index.
                m_scene.points = list.ToArray();
                m_scene.start = m_start;
                m_scene.width = m_width;

                m_scene.max_width = maxWidth;

                // Cell extents that Reshape uses to place the camera.
                m_scene.maxX = length;
                m_scene.maxY = height;
                m_scene.maxZ = width;

                m_scene.max = maxWidth;

                UpdateGraph();
            }
        }

        /// <summary>
        /// Walks the buffer in order and writes onto the sphere at the same index, so the point
        /// array must hold as many spheres as the buffer has bytes.
        /// </summary>
        public void UpdateGraph()
        {
            if (m_scene != null)
            {
                int index = 0;

                foreach (byte color in m_data.Buff)
                {
                    OpenGLView.Sphere tmp = m_scene.points[index];

                    // Only the six colour bits decide size: 48 gives a full-size red sphere, 0 a
                    // dot of radius 0.05 with 2 slices.
                    if ((color & 63) == 0)
                    {
                        tmp.radius = m_smallRadius;
                        tmp.slices = 2;
                    }
                    else
                    {
                        tmp.radius = m_sphereRadius;
                        tmp.slices = m_slices;
                    }

                    tmp.color = color;
                    index++;
                }

                // Passing the scene again also rebuilds the projection before the repaint.
                m_opengl.SetData(m_scene);
            }
        }
    }
}
