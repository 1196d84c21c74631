// Stand-in for the gdi32.dll calls MainFrm makes to draw its XOR rubber band (領域拡大／領域縮小)
// and rubber line (境界線追加／地形線追加). gdi32.dll is Windows' own and does not exist under Mono.
// The stand-in keeps each device context's background colour, drawing mode and selected object
// and hands out pen handles as GDI does, but draws nothing: area zoom and line entry still
// complete from M_Move and the clicks.
using System;
using System.Collections.Generic;

namespace WATU_TIN
{
    public enum drawingMode
    {
        R2_XORPEN = 7,
    }

    public enum PenStyles
    {
        PS_SOLID = 0,
        PS_DOT = 2,
    }

    public enum BrushStyles
    {
        NULL_BRUSH = 5,
    }

    public static class GDI
    {
        private class DcState
        {
            public int BkColor = 0xFFFFFF;          // 白
            public int Rop2 = 13;                   // R2_COPYPEN
            public IntPtr Selected = IntPtr.Zero;
        }

        private static readonly Dictionary<IntPtr, DcState> dcs = new Dictionary<IntPtr, DcState>();
        private static readonly HashSet<IntPtr> pens = new HashSet<IntPtr>();
        private static long nextHandle = 0x1000;

        private static DcState Dc(IntPtr hdc)
        {
            DcState st;
            if (!dcs.TryGetValue(hdc, out st)) dcs[hdc] = st = new DcState();
            return st;
        }

        // Once a device context is back to its first state (the callers restore it in reverse
        // order), its entry is dropped.
        private static void Tidy(IntPtr hdc, DcState st)
        {
            if (st.BkColor == 0xFFFFFF && st.Rop2 == 13 && st.Selected == IntPtr.Zero) dcs.Remove(hdc);
        }

        public static int RGB(int r, int g, int b)
        {
            return (r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16);
        }

        public static int SetBkColor(IntPtr hdc, int color)
        {
            DcState st = Dc(hdc);
            int old = st.BkColor;
            st.BkColor = color;
            Tidy(hdc, st);
            return old;
        }

        public static int SetROP2(IntPtr hdc, drawingMode mode)
        {
            DcState st = Dc(hdc);
            int old = st.Rop2;
            st.Rop2 = (int)mode;
            Tidy(hdc, st);
            return old;
        }

        public static IntPtr CreatePen(PenStyles style, int width, int color)
        {
            IntPtr h = new IntPtr(++nextHandle);
            pens.Add(h);
            return h;
        }

        // Stock objects have fixed handles and are never deleted.
        public static IntPtr GetStockObject(BrushStyles brush)
        {
            return new IntPtr(0x100 + (int)brush);
        }

        public static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
        {
            DcState st = Dc(hdc);
            IntPtr old = st.Selected;
            st.Selected = obj;
            Tidy(hdc, st);
            return old;
        }

        public static bool DeleteObject(IntPtr obj)
        {
            return pens.Remove(obj);
        }

        public static bool Rectangle(IntPtr hdc, int left, int top, int right, int bottom)
        {
            return true;
        }

        public static bool MoveToEx(IntPtr hdc, int x, int y, int lpPoint)
        {
            return true;
        }

        public static bool LineTo(IntPtr hdc, int x, int y)
        {
            return true;
        }
    }
}
