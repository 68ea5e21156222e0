// Stand-in for the CsGL OpenGL binding: only the constants and functions that Telsavan calls,
// handed on to the machine's OpenGL (libGL.so.1, libGLU.so.1).
using System;
using System.Runtime.InteropServices;

namespace CsGL.OpenGL
{
    public class OpenGL
    {
        protected const string LibGL = "libGL.so.1";

        public const uint GL_DEPTH_BUFFER_BIT = 0x0100;
        public const uint GL_COLOR_BUFFER_BIT = 0x4000;
        public const uint GL_FRONT = 0x0404;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_POSITION = 0x1203;
        public const uint GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_LIGHT0 = 0x4000;

        [DllImport(LibGL)] public static extern void glClear(uint mask);
        [DllImport(LibGL)] public static extern void glFlush();
        [DllImport(LibGL)] public static extern void glEnable(uint cap);
        [DllImport(LibGL)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(LibGL)] public static extern void glViewport(int x, int y, int width, int height);
        [DllImport(LibGL)] public static extern void glMatrixMode(uint mode);
        [DllImport(LibGL)] public static extern void glLoadIdentity();
        [DllImport(LibGL)] public static extern void glFrustum(double left, double right, double bottom, double top, double zNear, double zFar);
        [DllImport(LibGL)] public static extern void glPushMatrix();
        [DllImport(LibGL)] public static extern void glPopMatrix();
        [DllImport(LibGL)] public static extern void glRotatef(float angle, float x, float y, float z);
        [DllImport(LibGL)] public static extern void glTranslatef(float x, float y, float z);
    }

    public class GL : OpenGL
    {
        [DllImport(LibGL)] public static extern void glLightfv(uint light, uint pname, float[] parameters);
        [DllImport(LibGL)] public static extern void glMaterialfv(uint face, uint pname, float[] parameters);
    }

    public class GLU
    {
        [DllImport("libGLU.so.1")]
        public static extern void gluLookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ, double upX, double upY, double upZ);

        [DllImport("libGLU.so.1")] internal static extern IntPtr gluNewQuadric();
        [DllImport("libGLU.so.1")] internal static extern void gluSphere(IntPtr quadric, double radius, int slices, int stacks);
    }

    public class GLUT
    {
        private static IntPtr s_quadric;

        /// <summary>
        /// Draws through GLU's quadric sphere, which needs no glutInit.
        /// </summary>
        public static void glutSolidSphere(double radius, int slices, int stacks)
        {
            if (s_quadric == IntPtr.Zero)
            {
                s_quadric = GLU.gluNewQuadric();
            }
            GLU.gluSphere(s_quadric, radius, slices, stacks);
        }
    }
}
