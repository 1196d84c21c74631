// Stand-in for OpenTK.GLControl, the WinForms control of the OpenTK.GLControl package, which is
// not served here (OpenTK 2.0.0 itself has no WinForms control). Only what FrmView calls: a
// control that owns an OpenGL context on its own X11 window under Mono's WinForms, MakeCurrent
// and SwapBuffers.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private IWindowInfo _windowInfo;
        private GraphicsContext _context;

        public GLControl()
        {
            // The whole client area is drawn by OpenGL; WinForms paints no background over it.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Mono's X11 driver keeps the display connection, root window and screen it opened.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            IntPtr display = (IntPtr)xplat.GetField("DisplayHandle", flags).GetValue(null);
            IntPtr root = (IntPtr)xplat.GetField("RootWindow", flags).GetValue(null);
            int screen = (int)xplat.GetField("ScreenNo", flags).GetValue(null);

            _windowInfo = Utilities.CreateX11WindowInfo(display, screen, Handle, root, IntPtr.Zero);
            _context = new GraphicsContext(GraphicsMode.Default, _windowInfo);
            _context.MakeCurrent(_windowInfo);
            _context.LoadAll();
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }
            base.OnHandleDestroyed(e);
        }

        public void MakeCurrent()
        {
            _context.MakeCurrent(_windowInfo);
        }

        public void SwapBuffers()
        {
            _context.SwapBuffers();
        }
    }
}
