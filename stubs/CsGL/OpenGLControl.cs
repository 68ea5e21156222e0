// Stand-in for the CsGL OpenGL binding's OpenGLControl: a UserControl that renders through GLX
// (libX11.so.6, libGL.so.1) into its own X window, which is Control.Handle under Mono.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CsGL.OpenGL
{
    public class OpenGLControl : UserControl
    {
        private const int GLX_RGBA = 4;
        private const int GLX_DOUBLEBUFFER = 5;
        private const int GLX_DEPTH_SIZE = 12;

        private static IntPtr s_display;
        private IntPtr m_context;

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XDefaultScreen(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
        [DllImport("libGL.so.1")] private static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
        [DllImport("libGL.so.1")] private static extern IntPtr glXCreateContext(IntPtr display, IntPtr visual, IntPtr share, bool direct);
        [DllImport("libGL.so.1")] private static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
        [DllImport("libGL.so.1")] private static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
        [DllImport("libGL.so.1")] private static extern void glXDestroyContext(IntPtr display, IntPtr context);

        public virtual void glDraw()
        {
        }

        protected virtual void InitGLContext()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (s_display == IntPtr.Zero)
            {
                s_display = XOpenDisplay(IntPtr.Zero);
            }
            bool created = m_context == IntPtr.Zero;
            if (created)
            {
                IntPtr visual = glXChooseVisual(s_display, XDefaultScreen(s_display), new int[] { GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE, 16, 0 });
                m_context = glXCreateContext(s_display, visual, IntPtr.Zero, true);
                XFree(visual);
            }
            glXMakeCurrent(s_display, Handle, m_context);
            if (created)
            {
                InitGLContext();
                // Size-dependent GL state set before the context existed was lost, so it is set again.
                OnSizeChanged(EventArgs.Empty);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            glXMakeCurrent(s_display, Handle, m_context);
            glDraw();
            glXSwapBuffers(s_display, Handle);
        }

        protected override void Dispose(bool disposing)
        {
            if (m_context != IntPtr.Zero)
            {
                glXMakeCurrent(s_display, IntPtr.Zero, IntPtr.Zero);
                glXDestroyContext(s_display, m_context);
                m_context = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
    }
}
